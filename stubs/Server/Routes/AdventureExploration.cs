// The server stand-in's exploration dungeon.
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void StartExploration(Account a, Dungeon d)
        {
            d.shown.data.exploration = new AdventureExplorationData();
        }

        AdventureResult RollExploration(Account a, Dungeon d, AdventureRoll roll)
        {
            return Fail(new AdventureResult(), -1);
        }
    }
}
