// The server stand-in's mailbox and coupons.
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void RegisterMailRoutes()
        {
        }
    }
}
