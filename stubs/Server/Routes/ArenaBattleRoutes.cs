// The server stand-in's arena battles: the player's arena team, the opponents, the battle played
// from both teams' heroes, and the history with its replays.
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void RegisterArenaBattleRoutes()
        {
        }
    }
}
