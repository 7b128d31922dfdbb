using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GameServerStandin;
using Log_ProtoBuf_Data;
using TheLogData;
using Xunit;

// The ships: the harbour's ships, the dock's list and ship view, a ship taken by a team or
// scrapped, and builds. No screen of the game builds ships (the build list's screen and its
// material slots' view are not in the code): a build and its skip are sent as that screen would,
// and the game itself asks for the result when the time has come.
public class ShipTests
{
    const string Dock = "SideMenuDock/table/itemPrefab(Clone)";
    const string View = "SideMenuDock/shipSelectView/";

    static TheLog_DataManager Data
    {
        get { return Singleton<TheLog_DataManager>.instance; }
    }

    // the player's account on the server stand-in, for the materials a voyage would bring
    static Account Server
    {
        get { return Game.Accounts.Single(); }
    }

    // what the server answers to a request the client sends
    static Int32Value Send(Action<Action<Int32Value>> request)
    {
        Int32Value reply = null;
        request(r => reply = r);
        Game.Until(() => reply != null);
        return reply;
    }

    // the first ship row's build, as the build screen sends it and then reads the builds and gold
    static Int32Value Build()
    {
        Int32Value reply = Send(r => LogNetworkController.instance.BuildShip(1, r));
        Game.Do("click TheLog_DataManager.Reqeust_GetBuildShipList", "click TheLog_DataManager.Request_GetUserPlayerData", "wait 1");
        return reply;
    }

    // the row's materials, found at sea
    static void Materials()
    {
        Server.AddItem(700, 2);
        Server.AddItem(701, 1);
        Data.Request_GetInventory(false);
        Game.Do("wait 1");
    }

    [Fact]
    public void ABuiltShipComesWithItsTimelineEntryTakesTheTeamAndTheOldOneIsScrapped()
    {
        // the first ship row builds in a second, and every build comes out of rank A
        Game.SignedIn(prepare: s =>
        {
            s.data.Set("ship/0/build_time", 1.0);
            for (int i = 0; i < 5; i++)
                s.data.Set("ship_rank/" + i + "/rate", i == 4 ? 1.0 : 0.0);
        });
        int old = Data.Data_Ship.dicShips.Keys.Single();
        Assert.Contains("AnimatedShipBrowser/shipList0/sprShip [ship_01]", Game.Screen());
        Assert.DoesNotContain("AnimatedShipBrowser/shipList1/sprShip", Game.Screen());

        // a material slot shows what the recipe takes
        Materials();
        Game.Do("click PopUpMaterial.ShowItemMaterialInfo 700 2", "wait 1");
        Assert.Contains("PopUpMaterial/lblName: \"Oak Plank\"", Game.Screen());
        Assert.Contains("PopUpMaterial/shipMaterial/label_count: \"2\"", Game.Screen());
        Game.Do("wait 4");
        Assert.DoesNotContain("PopUpMaterial/lblName", Game.Screen());

        Assert.Equal(0, Build().response.result);
        Assert.Equal(100000 - 10000, Data.Data_UserInfo.gold.Value);
        Assert.Equal(0, Server.ItemCount(700) + Server.ItemCount(701));
        Thread.Sleep(1000);
        Game.Do("wait 3");
        Ship built = Data.Data_Ship.dicShips.Values.Single(s => s.uid != old);
        Assert.Equal("A", built.rank);
        Assert.Empty(Data.Data_ShipBuild.dicShipBuilds);
        string entry = "TimeLineManager/TimeLine_Local/TLLM_Local/table/itemPrefab(Clone)/";
        Assert.Contains(entry + "tlobj_basicinfo/lbl_desc: \"The Dinghy ★ is ready! Rank A, BP +13, TP +13, EP +13, durability 130, speed 2m 24s, gold storage 65,000, goods storage 6, trade slots 4.", Game.Screen());
        Assert.Contains(entry + "tlobj_etc/btn_share <button>", Game.Screen());

        // the battle team takes the new ship from the dock
        Game.Do("tap GameProc/bottomMenuButtons2", "wait 1", "tap TeamManager/list_battle/parentOpenTable/slot0", "wait 1", "click PopUpTeamDetail.OnClickShipIcon", "wait 1");
        Assert.Contains(Dock + "#2: \"Dinghy\"", Game.Screen());
        Game.Do("tap " + Dock, "wait 1");
        Assert.Contains(View + "sprRank [icon_rank_a]", Game.Screen());
        Assert.Contains(View + "lbl_btnSelect: \"Select\"", Game.Screen());
        Game.Do("tap " + View + "btn_Select", "wait 2");
        Assert.DoesNotContain(Dock, Game.Screen());
        Assert.Contains("PopUpTeamDetail/spr_shipRank [icon_rank_a]", Game.Screen());
        Assert.Equal(built.uid, Server.teams[0].shipId);

        // the old one is scrapped for a quarter of its build gold
        Game.Do("click PopUpTeamDetail.RequestDialog_Close", "wait 1", "click SideMenuDock.OpenBrowse", "wait 1", "tap " + Dock + "#2", "wait 1");
        Assert.Contains(View + "sprRank [icon_rank_e]", Game.Screen());
        Game.Do("tap " + View + "btn_Remove", "wait 1");
        Assert.Contains("PopUpDialogue/lblMessage: \"Sell this ship for 2500 gold?\"", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickYes", "wait 2");
        Assert.Equal(new[] { built.uid }, Data.Data_Ship.dicShips.Keys);
        Assert.Equal(100000 - 10000 + 2500, Data.Data_UserInfo.gold.Value);
        Assert.DoesNotContain(Dock + "#2", Game.Screen());
        Assert.DoesNotContain(View + "lblName", Game.Screen());
    }

    [Fact]
    public void AShipInATeamIsNotScrapped()
    {
        Game.SignedIn();
        Ship ship = Data.Data_Ship.dicShips.Values.Single();
        Game.Do("click SideMenuDock.OpenBrowse", "wait 1", "tap " + Dock, "wait 1");
        Assert.Contains(View + "lblName: \"Dinghy[81FF9CFF] (At sea)[-]\"", Game.Screen());
        Assert.DoesNotContain(View + "btn_Remove", Game.Screen());

        // nor does the server take it
        Assert.Equal(-2, Send(r => LogNetworkController.instance.RemoveShip(ship.uid, r)).response.result);
        Assert.Single(Server.ships);
        Assert.Equal(100000, Server.player.gold);
    }

    [Fact]
    public void ABuildTakesTheGoldAndTheMaterialsAndOneOfAKindAtATime()
    {
        Game.SignedIn();
        Assert.Equal(-3, Build().response.result);
        Materials();
        Server.player.gold = 9999;
        Assert.Equal(-2, Build().response.result);
        Assert.Equal(2, Server.ItemCount(700));
        Assert.Empty(Data.Data_ShipBuild.dicShipBuilds);

        // a second of its kind waits for the first
        Server.player.gold = 30000;
        Assert.Equal(0, Build().response.result);
        Materials();
        Assert.Equal(-1, Build().response.result);
        Assert.Equal(20000, Data.Data_UserInfo.gold.Value);
        Assert.Single(Data.Data_ShipBuild.dicShipBuilds);
    }

    [Fact]
    public void TheSkipCostsTheRowsDiamondsAndTheResultWaitsForTheTime()
    {
        Game.SignedIn();
        Materials();
        int build = Build().value;
        Assert.Equal(-3, Send(r => LogNetworkController.instance.BuildShipResult(build, r)).response.result);

        // the skip costs more than the player has, then the row's 10 diamonds
        Game.server.data.Set("ship/0/immediate_cost", 501.0);
        Assert.Equal(-2, Send(r => LogNetworkController.instance.BuildShipImmediate(build, r)).response.result);
        Game.server.data.Set("ship/0/immediate_cost", 10.0);
        Int32Value reply = Send(r => LogNetworkController.instance.BuildShipImmediate(build, r));
        Assert.Equal(0, reply.response.result);
        Game.Do("click TheLog_DataManager.RefreshBuildShipResult " + reply.value, "click TheLog_DataManager.Request_GetUserPlayerData", "wait 2");
        Assert.Equal(500 - 10, Data.Data_UserInfo.diamond.Value);
        Assert.Equal(2, Data.Data_Ship.dicShips.Count);
        Assert.Empty(Data.Data_ShipBuild.dicShipBuilds);
    }
}
