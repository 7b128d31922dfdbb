// The server stand-in's heroes' training.
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void RegisterTrainingRoutes()
        {
        }
    }
}
