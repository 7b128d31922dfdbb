// The server stand-in's player's info: the symbol.
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void RegisterPlayerRoutes()
        {
        }
    }
}
