// The server stand-in's ships: the dock, scrapping and building.
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void RegisterShipRoutes()
        {
        }
    }
}
