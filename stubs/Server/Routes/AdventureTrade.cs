// The server stand-in's trade dungeon.
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        void StartTrade(Account a, Dungeon d)
        {
            d.shown.data.trade = new AdventureTradeData();
        }

        AdventureResult RollTrade(Account a, Dungeon d, AdventureRoll roll)
        {
            return Fail(new AdventureResult(), -1);
        }
    }
}
