// The server stand-in's recruiting.
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void RegisterRecruitRoutes()
        {
        }
    }
}
