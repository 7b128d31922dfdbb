using System;
using System.Collections.Generic;
using System.Linq;
using GameServerStandin;
using Log_ProtoBuf_Data;
using TheLogData;
using Xunit;

// The player info: the side menu's page with the player's symbol and title, the team totals and
// the heroes' rows for each stat, the artifact collection, the title list, the artifacts' bonuses,
// and the symbol change (no screen of the game sends it: it is sent as that screen would).
public class PlayerInfoTests
{
    const string Page = "SideMenuMyInfo/panel/";
    const string Bonus = "PopUpAEDetail/sprBg/";

    static UserInfo Me
    {
        get { return Singleton<TheLog_DataManager>.instance.Data_UserInfo; }
    }

    // the player's account on the server stand-in, for the honor and artifacts voyages bring
    static Account Server
    {
        get { return Game.Accounts.Single(); }
    }

    static void SignedIn(bool again = false)
    {
        Game.SignedIn(sameDevice: again, sameServer: again);
    }

    // an artifact of that grade comes into the account, and the game syncs the inventory
    static void Gain(int artifact, int grade)
    {
        Server.inventory.artifacts[artifact] = new Artifact { id = artifact, grade = grade };
        Singleton<TheLog_DataManager>.instance.Request_GetInventory(false);
        Game.Do("wait 1");
    }

    [Fact]
    public void ThePageShowsThePlayerTheTeamsTheHeroesTheTitlesAndTheBonuses()
    {
        SignedIn();
        Game.Do("click SideMenuMyInfo.Request_Open", "wait 1");
        string screen = Game.Screen();
        Assert.Contains(Page + "lab_name: \"" + Me.name.Value + "\"", screen);
        Assert.Contains(Page + "lab_title: \"Landlubber \"", screen);
        Assert.Contains(Page + "symbol/spr_fg [symbol_fg_19]", screen);
        // the totals: the battle team's ship brings its BP, the heroes in no team wait
        int waiting = Server.heroes.Where(h => h.teamId == -1).Sum(h => h.bp);
        Assert.Contains(Page + "views0/battle/lab_teamCountData: \"1\"", screen);
        Assert.Contains(Page + "views0/battle/lab_waitStatData: \"" + waiting.ToString("n0") + "\"", screen);
        Assert.Contains(Page + "views0/battle/lab_totalStatData: \"" + Server.teams[0].bp + "\"", screen);

        // a row for each hero, with its BP
        Game.Do("tap " + Page + "btn_tabs1", "wait 1");
        screen = Game.Screen();
        Assert.DoesNotContain(Page + "views0/", screen);
        foreach (Hero hero in Singleton<TheLog_DataManager>.instance.Data_HeroList.HeroDic.Values)
            Assert.Matches("views1/grid/statPrefab\\(Clone\\)(#\\d)?/lab_name: \"" + hero.name.Value + "\"", screen);

        // an artifact not owned shows its description without a value
        Game.Do("tap " + Page + "artifactViewer/table/prefab(Clone)/btn", "wait 1");
        Assert.Contains(Page + "artifactViewer/detailDescription: \"Gold earned on voyages +?%\"", Game.Screen());

        // the titles by honor, and the bonuses of no artifact
        Game.Do("key Escape", "wait 1", "click PopUpTitle.Request_Open", "wait 1");
        Assert.DoesNotContain(Page, Game.Screen());
        Assert.Contains("PopUpTitle/itemList3/lab_name: \"Able Seaman\"", Game.Screen());
        Assert.Contains("PopUpTitle/itemList3/lab_needHonor: \"700\"", Game.Screen());
        Assert.Contains("PopUpTitle/itemList3/lab_maxRp: \"130\"", Game.Screen());
        Game.Do("key Escape", "wait 1", "click PopUpAEDetail.Request_Open", "wait 1");
        Assert.Contains(Bonus + "lab_bonusGold: \"0%\"", Game.Screen());
        Assert.Contains(Bonus + "lab_bonusMaxRp: \"0\"", Game.Screen());
    }

    [Fact]
    public void ArtifactsGainedRaiseTheirBonusesAndTheTitleFollowsHonor()
    {
        SignedIn();
        Gain(1001, 100);
        Game.Do("click PopUpAEDetail.Request_Open", "wait 1");
        Assert.Contains(Bonus + "lab_bonusGold: \"5%\"", Game.Screen());

        // another of the same effect adds to it; the refresh points' one raises the gauge
        Gain(1017, 50);
        Gain(1003, 100);
        Gain(1021, 50);
        Game.Do("key Escape", "wait 1", "click PopUpAEDetail.Request_Open", "wait 1");
        Assert.Contains(Bonus + "lab_bonusGold: \"10%\"", Game.Screen());
        Assert.Contains(Bonus + "lab_bonusMaxRp: \"10\"", Game.Screen());
        Assert.Contains(Bonus + "lab_bonusShopRefreshTime: \"1200s\"", Game.Screen());
        Assert.Contains(Bonus + "lab_bonusHonor: \"0%\"", Game.Screen());
        Assert.Equal(100 + 10, Me.rpmax.Value);

        // honor from the sea reaches a title, whose gauge the artifact still adds to
        Server.player.honor = 700;
        Game.Do("key Escape", "wait 1", "click TheLog_DataManager.Request_GetUserPlayerData", "wait 1", "click SideMenuMyInfo.Request_Open", "wait 1");
        Assert.Contains(Page + "lab_title: \"Able Seaman \"", Game.Screen());
        Assert.Equal(130 + 10, Me.rpmax.Value);
        Game.Do("tap " + Page + "artifactViewer/table/prefab(Clone)/btn", "wait 1");
        Assert.Contains(Page + "artifactViewer/detailDescription: \"Gold earned on voyages +5.00%\"", Game.Screen());

        // the heroes' and ships' artifacts (BP +10%, speed +10%, gold storage +5%), as the next
        // sync of the lists brings them
        Gain(1030, 100);
        Gain(1027, 100);
        Gain(1013, 100);
        Singleton<TheLog_DataManager>.instance.Request_GetHeroList(false);
        Singleton<TheLog_DataManager>.instance.Request_GetShipList(false);
        Game.Do("wait 1", "key Escape", "wait 1", "click SideMenuMyInfo.Request_Open", "wait 1", "tap " + Page + "btn_tabs1", "wait 1");
        string screen = Game.Screen();
        foreach (UserHero hero in Server.heroes)
            Assert.Contains("lab_artifactData: \"[54FF63FF]+" + Math.Round((hero.bp - hero.artifactBp) * 0.1) + "[-]\"", screen);
        Game.Do("key Escape", "wait 1", "click PopUpAEDetail.Request_Open", "wait 1");
        Assert.Contains(Bonus + "lab_bonusSpeed: \"10%\"", Game.Screen());
        Assert.Contains(Bonus + "lab_bonusShipGoldLdg: \"" + (Server.ships.Single().maxGold / 20).ToString("N0") + "Gold\"", Game.Screen());
    }

    [Fact]
    public void ASymbolTakesItsPartAndAnUnknownOneIsRefused()
    {
        SignedIn();
        SymbolData reply = null;
        foreach (int symbol in new[] { 21, 3, 5 })
        {
            reply = null;
            LogNetworkController.instance.ChangeSymbol(symbol, r => reply = r);
            Game.Until(() => reply != null);
        }
        Assert.Equal(-1, reply.response.result);
        Assert.Equal((21, 3), (Server.user.symbolFgId, Server.user.symbolBgId));

        // the next session shows it
        SignedIn(again: true);
        Game.Do("click SideMenuMyInfo.Request_Open", "wait 1");
        Assert.Contains(Page + "symbol/spr_fg [symbol_fg_21]", Game.Screen());
        Assert.Contains(Page + "symbol/spr_bg [symbol_bg_03]", Game.Screen());
    }
}
