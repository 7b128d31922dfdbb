/*
 * Drives the game through Game's boot, sign-in and typed lines, then reads the outcome from the
 * TheLog_DataManager singleton, the screen dump and direct server requests. Open gives all five
 * traderates rows the same delaysec before the scenes boot, so both client and server read the
 * changed table. Rows are found on screen by path, and labels are read back by parsing the dump.
 * The tests cover a full trade and its skip, the bound on the skip's price, a trade refused when
 * the server's cost rose, and a team member refused by both the screen and the server.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Log_ProtoBuf_Data;
using TheLogData;
using Xunit;

// The hero trade on the hero tab's upgrade page: three heroes out of any team go for one new hero
// after a wait that gold can skip, and the timeline tells of the new hero.
public class HeroTradeTests
{
    /// <summary>
    /// Path of the first row in the upgrade list; later rows carry a "#" suffix, built by Row.
    /// </summary>
    const string Rows = "HeroManager/svList2/ui_herolist_upgrade/parentTable/itemPrefab(Clone)";

    static UserInfo Me
    {
        get { return Singleton<TheLog_DataManager>.instance.Data_UserInfo; }
    }

    // the heroes in the order the list shows them
    static List<Hero> Heroes
    {
        get { return Singleton<TheLog_DataManager>.instance.Data_HeroList.HeroDic.Values.ToList(); }
    }

    static List<Client_Trade> Trades
    {
        get { return Singleton<TheLog_DataManager>.instance.Data_Trade.tradeList; }
    }

    static string Row(int n)
    {
        // The screen numbers repeated rows from 2, so Row(1) is Rows + "#2" and Row(2) is Rows +
        // "#3".
        return n == 0 ? Rows : Rows + "#" + (n + 1);
    }

    // a new account (four heroes) on the upgrade page; every tier's trade takes that many seconds
    static void Open(int delay = 300)
    {
        // Game.Boot invokes prepare before the scenes register, so the client never sees the
        // unchanged delays.
        Game.Boot(prepare: s =>
        {
            for (int i = 0; i < 5; i++)
                s.data.Set("traderates/" + i + "/delaysec", (double)delay);
        });
        Game.SignIn();
        Game.FinishTutorial();
        Game.Do("tap GameProc/bottomMenuButtons1", "wait 1", "tap HeroManager/topMenuButtons2", "wait 1");
    }

    // the player picks the first three heroes of the list and trades them
    static void TradeFirstThree()
    {
        Game.Do("tap " + Row(0), "tap " + Row(1), "tap " + Row(2), "wait 1", "tap TradeSelectView/btnTrade", "click PopUpDialogue.OnClickYes", "wait 1");
    }

    static long Shown(string label)
    {
        // Captures the quoted text after the label; if the label is missing the group is empty and
        // the parse below throws.
        Match m = Regex.Match(Game.Screen(), Regex.Escape("TradeSelectView/" + label) + ": \"([^\"]*)\"");
        // Thousands separators are accepted under the invariant culture, so "1,500" reads as 1500.
        return long.Parse(m.Groups[1].Value, NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
    }

    // what the server answers to a request the client sends
    static Int32Value Send(Action<Action<Int32Value>> request)
    {
        Int32Value reply = null;
        // The request gets a callback that stores the reply; Until then runs the player loop until
        // it arrives or 60 seconds pass.
        request(r => reply = r);
        Game.Until(() => reply != null);
        return reply;
    }

    static double SecondsLeft(Client_Trade trade)
    {
        // Converts the tick difference to seconds, e.g. 25,000,000 ticks left is 2.5; the value
        // goes negative once the finish time has passed.
        return (trade.finishtime.Value - DateTime.UtcNow.Ticks) / (double)TimeSpan.TicksPerSecond;
    }

    [Fact]
    public void ThreeHeroesAreTradedForANewOneThatTheTimelineTellsOf()
    {
        Open(delay: 3);
        List<int> before = Heroes.Select(h => h.UID.Value).ToList();
        Game.Do("tap " + Row(0), "tap " + Row(1), "tap " + Row(2), "wait 1");
        Assert.Contains("TradeSelectView/hsp2/lbl_name: \"" + Heroes[2].name.Value + "\"", Game.Screen());
        Assert.Contains("TradeSelectView/lbl_timer: \"Takes 0h 0m 9s\"", Game.Screen());
        // The cost is read before the trade so that the drop in gold can be checked against it
        // exactly.
        long gold = Me.gold.Value, cost = Shown("lbl_cost");

        Game.Do("tap TradeSelectView/btnTrade", "wait 1");
        Assert.Contains("Trade the selected heroes?", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickYes", "wait 1");
        Assert.Equal(gold - cost, Me.gold.Value);
        Assert.Contains("TradeSelectView/lbl_btnTitle: \"Skip\"", Game.Screen());
        Assert.Matches("TradeSelectView/lbl_timer: \"0h 0m \\ds\"", Game.Screen());

        // the player pays to skip the wait: the three go, one new hero comes
        Game.Do("tap TradeSelectView/btnTrade", "click PopUpDialogue.OnClickYes", "wait 3");
        Assert.Contains("TradeSelectView/lbl_timer: \"Choose heroes to trade\"", Game.Screen());
        // Of the four starting heroes, only the fourth may remain after the three are traded.
        Assert.Equal(new[] { before[3] }, Heroes.Select(h => h.UID.Value).Intersect(before));
        Hero hero = Heroes.Single(h => !before.Contains(h.UID.Value));
        Assert.Contains(Row(Heroes.IndexOf(hero)) + "/lblName: \"" + hero.name.Value + "\"", Game.Screen());

        Game.Do("tap GameProc/bottomMenuButtons0", "wait 1");
        string entry = "TimeLineManager/TimeLine_Local/TLLM_Local/table/itemPrefab(Clone)/tlobj_basicinfo/";
        Assert.Contains(entry + "lbl_sender: \"Hero Trade\"", Game.Screen());
        // The entry shows one star for each tier of the new hero.
        Assert.Contains(entry + "lbl_desc: \"" + hero.subname.Value + " " + hero.name.Value + " " + new string('★', hero.tier.Value) + " came from the hero trade!", Game.Screen());
    }

    [Fact]
    public void TheSkipCostsTwiceTheSquareOfTheSecondsLeftAndTheResultWaitsForTheTime()
    {
        Open(delay: 10);
        TradeFirstThree();
        Client_Trade trade = Trades.Single();
        // Asking for the result before the wait is over returns -3.
        Assert.Equal(-3, Send(r => LogNetworkController.instance.TradeResult(trade.id, r)).response.result);

        long gold = Me.gold.Value;
        double before = SecondsLeft(trade);
        Game.Do("tap TradeSelectView/btnTrade", "click PopUpDialogue.OnClickYes", "wait 2");
        double after = SecondsLeft(trade);
        // The price is 2 × seconds² at some moment between the two readings, e.g. 8.5 s before and
        // 7.2 s after bound it to 103…144.
        Assert.InRange(gold - Me.gold.Value, (long)(2 * after * after), (long)(2 * before * before));
        Assert.Empty(Trades);
    }

    [Fact]
    public void ATradeTheGoldDoesNotCoverIsRefused()
    {
        Open();
        // the server's price has risen since the client read the table
        for (int i = 0; i < 5; i++)
            Game.server.data.Set("traderates/" + i + "/cost", 1000000.0);
        long gold = Me.gold.Value;
        TradeFirstThree();
        Assert.Contains("Not enough gold. Go to the gold shop?", Game.Screen());

        // Both lists are fetched again from the server, so an empty trade list and unchanged gold
        // show the server kept nothing.
        Singleton<TheLog_DataManager>.instance.Request_GetTradeList();
        Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData();
        Game.Do("wait 1");
        Assert.Empty(Trades);
        Assert.Equal(gold, Me.gold.Value);
    }

    [Fact]
    public void AHeroInATeamCannotBeTraded()
    {
        Open();
        int member = Heroes.OrderBy(h => h.cost.Value).First().UID.Value;
        Game.Do("tap GameProc/bottomMenuButtons2", "wait 1", "tap TeamManager/list_battle/parentOpenTable/slot0", "wait 1");
        Game.Do("click PopUpTeamDetail.OnSelectHero " + member, "wait 1", "click PopUpTeamDetail.RequestDialog_Close", "wait 1");
        Game.Do("tap GameProc/bottomMenuButtons1", "wait 1", "tap HeroManager/topMenuButtons2", "wait 1");
        Game.Do("tap " + Row(Heroes.FindIndex(h => h.UID.Value == member)), "wait 1");
        Assert.Contains("This hero cannot be traded.", Game.Screen());
        Assert.DoesNotContain("TradeSelectView/hsp0/lbl_name", Game.Screen());

        // nor does the server take one
        List<int> three = Heroes.Select(h => h.UID.Value).OrderBy(id => id != member).Take(3).ToList();
        // Sorting on id != member puts the member first (false sorts before true), so the three
        // sent include it; the server answers -1.
        Assert.Equal(-1, Send(r => LogNetworkController.instance.Trade(three, r)).response.result);
    }
}
