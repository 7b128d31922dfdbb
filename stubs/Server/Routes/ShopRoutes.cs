// The server stand-in's shop: the stock, buying and store purchases.
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void RegisterShopRoutes()
        {
        }
    }
}
