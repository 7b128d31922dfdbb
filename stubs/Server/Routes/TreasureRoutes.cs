// The server stand-in's treasure auction: the artifact seasons and bids.
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void RegisterTreasureRoutes()
        {
        }
    }
}
