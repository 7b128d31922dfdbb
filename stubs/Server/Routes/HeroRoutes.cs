// The server stand-in's hero roster and the hero slots.
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void RegisterHeroRoutes()
        {
        }
    }
}
