// The server stand-in's battle dungeon.
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void StartBattle(Account a, Dungeon d)
        {
            d.shown.data.battle = new AdventureBattleData();
        }

        AdventureResult RollBattle(Account a, Dungeon d, AdventureRoll roll)
        {
            return Fail(new AdventureResult(), -1);
        }
    }
}
