// The server stand-in's hero trades.
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void RegisterHeroTradeRoutes()
        {
        }
    }
}
