using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using GameServerStandin;
using TheLogData;
using Xunit;

// The team tab: a team's heroes, ship and name, a new team slot, sailing out and back with the
// team's haul, repairs, and what sailing needs.
public class TeamTests
{
    /// <summary>
    /// Screen path of the battle list's first open slot; assertions append child element paths to
    /// it.
    /// </summary>
    const string Battle = "TeamManager/list_battle/parentOpenTable/slot0";

    static UserInfo Me
    {
        get { return Singleton<TheLog_DataManager>.instance.Data_UserInfo; }
    }

    static int[] Cheapest
    {
        // Hero UIDs sorted by ascending cost, so index 0 and 1 are the two cheapest heroes the
        // player owns.
        get { return Singleton<TheLog_DataManager>.instance.Data_HeroList.HeroDic.Values.OrderBy(h => h.cost.Value).Select(h => h.UID.Value).ToArray(); }
    }

    // a run whose first ship sails (and comes back) in a second
    static void SignedIn(Action<GameServer> prepare = null)
    {
        // The speed is set before the caller's prepare runs, so a prepare that also sets
        // ship/0/speed overrides it.
        Game.SignedIn(prepare: s => { s.data.Set("ship/0/speed", 1.0); prepare?.Invoke(s); });
    }

    // the team tab, and the detail of the first team of that list
    static void OpenTeam(string list = "battle")
    {
        // Top menu button 0 is the battle list and 1 the trade list; any value other than "battle"
        // selects the trade list.
        Game.Do("tap GameProc/bottomMenuButtons2", "wait 1", "tap TeamManager/topMenuButtons" + (list == "battle" ? 0 : 1), "wait 1",
            "tap TeamManager/list_" + list + "/parentOpenTable/slot0", "wait 1");
    }

    // the cheapest hero joins the open team, which sets sail
    static void SetSail()
    {
        OpenTeam();
        // The two-second wait after Yes gives the sail request time to come back before the next
        // step.
        Game.Do("click PopUpTeamDetail.OnSelectHero " + Cheapest[0], "wait 1", "click PopUpTeamDetail.OnClickBtnFunction", "wait 1", "click PopUpDialogue.OnClickYes", "wait 2");
    }

    static void Refresh()
    {
        // Goes to the first bottom tab and asks the timeline for its newest entries; the tests use
        // this to bring voyage events and returns onto the screen.
        Game.Do("tap GameProc/bottomMenuButtons0", "wait 1", "click TimeLineManager.doAction Top", "wait 1");
    }

    [Fact]
    public void ATeamTakesHeroesAShipAndANameAndANewSlotOpens()
    {
        SignedIn();
        OpenTeam();
        // With two heroes selected, the second one fills heroProfile1, which the next assertion
        // looks for.
        Game.Do("click PopUpTeamDetail.OnSelectHero " + Cheapest[0], "wait 1", "click PopUpTeamDetail.OnSelectHero " + Cheapest[1], "wait 1");
        Assert.Contains(Battle + "/heroProfile1/lbl_name", Game.Screen());
        // a second tap takes the hero out again
        Game.Do("click PopUpTeamDetail.OnSelectHero " + Cheapest[1], "wait 1");
        Assert.DoesNotContain(Battle + "/heroProfile1/lbl_name", Game.Screen());
        Game.Do("click PopUpTeamDetail.OnClickShipnameChange", "type PopUpNickEditor.input_nick Sea Wolves", "click PopUpNickEditor.OnClick_Confirm", "wait 1");
        Assert.Contains(Battle + "/lblTeamName: \"Sea Wolves\"", Game.Screen());

        // the ship goes over to the trade team
        int ship = Singleton<TheLog_DataManager>.instance.Data_Ship.dicShips.Keys.Single();
        Game.Do("click PopUpTeamDetail.Request_Close", "wait 1");
        OpenTeam("trade");
        // Giving the ship to the trade team takes it from the battle team, which the server later
        // reports as a shipid of -1.
        Game.Do("click PopUpTeamDetail.SelectShip " + ship, "wait 2", "click PopUpTeamDetail.Request_Close", "wait 1");
        Assert.Contains("TeamManager/list_trade/parentOpenTable/slot0/sprShipIcon [icon_ship_01]", Game.Screen());

        // a locked slot shows its price, not an open team's button
        Assert.DoesNotMatch("TeamManager/list_trade/parentLockTable/slot1/.*btnFunction", Game.Screen());
        Game.Do("tap TeamManager/list_trade/parentLockTable/slot1", "wait 1");
        Assert.Contains("Open a new team slot?", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickYes", "wait 2");
        // The starting 100000 gold minus the 18000 slot price leaves 82000.
        Assert.Equal(100000 - 18000, Me.gold.Value);
        Assert.Equal(2, Singleton<TheLog_DataManager>.instance.Data_TeamTrade.TeamDic.Count);

        // the server keeps it all
        Game.Boot(sameServer: true);
        Game.SignIn();
        Assert.Equal("Sea Wolves", Singleton<TheLog_DataManager>.instance.Data_TeamBattle.TeamDic.Values.Single().teamname.Value);
        Assert.Equal(-1, Singleton<TheLog_DataManager>.instance.Data_TeamBattle.TeamDic.Values.Single().shipid);
    }

    [Fact]
    public void ATeamSailsOutAndBackAndItsHaulComesHome()
    {
        SignedIn(Game.Events(1));
        SetSail();
        Assert.Contains(Battle + "/Unlocked Group/btnFunction/lblFunction: \"Sail Back\"", Game.Screen());
        Refresh();
        Refresh();
        Assert.Contains("Rewards apply when the team sails back.", Game.Screen());
        long gold = Me.gold.Value;

        Game.Do("tap GameProc/bottomMenuButtons2", "wait 1", "tap " + Battle + "/Unlocked Group/btnFunction", "wait 1");
        Assert.Contains("Call the team back to port?", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickYes", "wait 1");
        // Slightly over one second, the return time that the speed of 1.0 set in SignedIn gives.
        Thread.Sleep(1100);
        // Timeline entries issued after this moment and already proceeded are counted into the
        // expected gold below.
        long since = DateTime.UtcNow.Ticks;
        Refresh();
        Assert.Contains("lbl_tag: \"[1791DAFF]#Back in port[-]\"", Game.Screen());
        Assert.Contains("lbl_tag: \"[1791DAFF]#Voyage report[-]\"", Game.Screen());
        // Reads the haul from the report text and drops the thousands separators, so "1,250"
        // becomes 1250.
        long haul = long.Parse(Regex.Match(Game.Screen(), "is back in port with ([0-9,]+) gold").Groups[1].Value.Replace(",", ""));
        Assert.True(haul > 0);
        // the next entry settles the return: the hold's gold is the player's and the team is in port
        Refresh();
        Game.Do("wait 3");
        // Gold from other entries settled in the same window is added, so the expected total is
        // the starting gold plus the haul plus these.
        long news = Singleton<TheLog_DataManager>.instance.Data_Timeline.dataList.Where(e => e.issuedAt > since && e.isProceed).Sum(e => e.result_gold);
        Assert.Equal(gold + haul + news, Me.gold.Value);
        Game.Do("tap GameProc/bottomMenuButtons2", "wait 2");
        Assert.Contains(Battle + "/Unlocked Group/btnFunction/lblFunction: \"Set Sail\"", Game.Screen());
    }

    [Fact]
    public void ARepairCostsTheRepairCostTimesTheShareOfTheHullLost()
    {
        // The prepared events leave the ship's hull below its maximum, as the next assertion
        // checks.
        SignedIn(Game.Events(3));
        SetSail();
        Refresh();
        Refresh();
        OpenTeam();
        Ship ship = Singleton<TheLog_DataManager>.instance.Data_Ship.dicShips.Values.Single();
        Assert.True(ship.durability < ship.maxDurability);
        // Float division keeps the fraction: with a maximum of 100 and a durability of 70, 200 *
        // (30 / 100f) = 60 gold.
        int cost = (int)Math.Round(2 * 100 * ((ship.maxDurability - ship.durability) / (float)ship.maxDurability));
        long gold = Me.gold.Value;
        Game.Do("click PopUpTeamDetail.OnClickBtnRepair", "wait 1");
        // The n0 format adds group separators, matching the dialog's number, e.g. 1200 as "1,200"
        // under an English culture.
        Assert.Contains("Repair the ship for " + cost.ToString("n0") + " gold?", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickYes", "wait 2");
        Assert.Contains("PopUpTeamDetail/lbl_shipDurablilty: \"100 / 100\"", Game.Screen());
        Assert.Equal(gold - cost, Me.gold.Value);
    }

    [Fact]
    public void SailingNeedsAHeroAShipAndAWholeHull()
    {
        // a hull the first storm breaks
        SignedIn(s => { Game.Events(3)(s); s.data.Set("ship/0/hp", 2.0); });
        OpenTeam();
        // The battle team has no hero yet, so the sail button shows the hero requirement instead
        // of sailing.
        Game.Do("click PopUpTeamDetail.OnClickBtnFunction", "wait 1");
        Assert.Contains("Add at least one hero to the team.", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "click PopUpTeamDetail.Request_Close", "wait 1");
        OpenTeam("trade");
        Game.Do("click PopUpTeamDetail.OnClickBtnFunction", "wait 1");
        Assert.Contains("The team needs a ship to sail.", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "click PopUpTeamDetail.Request_Close", "wait 1");

        SetSail();
        Refresh();
        // called back from the team's detail, which shows it sailing back
        OpenTeam();
        // Calling the team back while it is at sea turns the detail's function label to Sailing
        // Back.
        Game.Do("click PopUpTeamDetail.OnClickBtnFunction", "wait 1", "click PopUpDialogue.OnClickYes", "wait 1");
        Assert.Contains("PopUpTeamDetail/lbl_Function: \"Sailing Back\"", Game.Screen());
        Game.Do("click PopUpTeamDetail.Request_Close", "wait 1");
        Thread.Sleep(1100);
        Refresh();
        Refresh();
        Game.Do("wait 3");
        OpenTeam();
        // Back in port with the broken hull, a new sail attempt is refused until the ship is
        // repaired.
        Game.Do("click PopUpTeamDetail.OnClickBtnFunction", "wait 1", "click PopUpDialogue.OnClickYes", "wait 2");
        Assert.Contains("The ship must be repaired first.", Game.Screen());
    }
}
