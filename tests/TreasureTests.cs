using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GameServerStandin;
using Log_ProtoBuf_Data;
using TheLogData;
using Xunit;

// The treasure tab: the active season's auction and the seasons before it, bids with the Season
// Artifact Medal, the leader outbid by another captain, and the auction's end.
public class TreasureTests
{
    const string View = "TreasureManager/seasonView/";
    const string Fury = View + "treasureItemList0/";

    static UserInfo Me
    {
        get { return Singleton<TheLog_DataManager>.instance.Data_UserInfo; }
    }

    // the account that signed in last, on the server stand-in
    static Account Server
    {
        get { return Game.Accounts.Last(); }
    }

    // medals found at sea, which reach the client with the next sync of the inventory
    static void Medals(int count)
    {
        Server.AddItem(50, count);
        Singleton<TheLog_DataManager>.instance.Request_GetInventory(false);
        Game.Do("wait 1");
    }

    // the player picks an artifact of the list and bids on it
    static void Bid(int slot)
    {
        Game.Do("tap " + View + "treasureItemList" + slot + "/btn", "wait 1", "tap TreasureSelectView/btn_bid", "wait 1", "click PopUpDialogue.OnClickYes", "wait 2");
    }

    [Fact]
    public void TheTabShowsTheActiveSeasonABidTakesAMedalAndTheLeadAndTheSeasonBeforeIsClosed()
    {
        Game.SignedIn();
        Game.Do("tap GameProc/bottomMenuButtons4", "wait 2");
        Assert.Contains(View + "lblSeasonName: \"Season 2: The Captain's Hoard\"", Game.Screen());
        Assert.Contains(Fury + "lblDesc: \"The worn diary of the raging captain Fury. Hero BP +10%\"", Game.Screen());
        Assert.Contains(Fury + "lblDetector: \"No bidder\"", Game.Screen());
        Assert.Contains(Fury + "lblRestTime: \"Waiting for a bid\"", Game.Screen());

        Game.Do("tap " + Fury + "btn", "wait 1", "tap TreasureSelectView/btn_bid", "wait 1");
        Assert.Contains("PopUpDialogue/lblMessage: \"Fury's Diary\\nPlace a bid on this treasure?\"", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickYes", "wait 2");
        Assert.Contains(Fury + "lblDetector: \"Captain1\"", Game.Screen());
        Assert.Contains("TreasureSelectView/lbl_restTime: \"23시간 59분", Game.Screen());
        // the leader does not bid again
        Assert.DoesNotContain("TreasureSelectView/btn_bid", Game.Screen());
        Assert.Equal(0, Me.GetItemCount(50));

        Game.Do("click TreasureManager.OnClickPrevSeason", "wait 1");
        Assert.Contains(View + "lblSeasonName: \"Season 1: The Sunken Fleet\"", Game.Screen());
        Assert.Contains(Fury + "lblName: \"Old Doubloon\"", Game.Screen());
        Assert.Contains(Fury + "lblRestTime: \"Bidding closed\"", Game.Screen());
        Assert.DoesNotContain("TreasureSelectView/", Game.Screen());
        Game.Do("click TreasureManager.OnClickNextSeason", "wait 1");
        Assert.Contains(Fury + "lblDetector: \"Captain1\"", Game.Screen());
    }

    [Fact]
    public void AnotherCaptainOutbidsTheLeaderAndABidWithoutAMedalIsRefused()
    {
        Game.SignedIn();
        Game.Do("tap GameProc/bottomMenuButtons4", "wait 2");
        Bid(0);

        // a second captain, on Facebook, with the medal a new captain has
        Game.Boot(sameServer: true);
        Game.SignInWithFacebook();
        Game.FinishTutorial();
        Game.Do("tap GameProc/bottomMenuButtons4", "wait 2");
        Assert.Contains(Fury + "lblDetector: \"Captain1\"", Game.Screen());
        Bid(0);
        Assert.Contains(Fury + "lblDetector: \"Captain2\"", Game.Screen());
        Assert.Contains("TreasureSelectView/lbl_detector: \"Captain2\"", Game.Screen());

        // no medal left for the next artifact
        Game.Do("tap " + Fury + "btn", "wait 1");
        Bid(1);
        Assert.Contains("PopUpDialogue/lblMessage: \"Not enough items.\"", Game.Screen());
        Assert.Contains(View + "treasureItemList1/lblDetector: \"No bidder\"", Game.Screen());

        // the first captain sees the lead gone
        Game.Boot(sameServer: true);
        Game.SignIn();
        Game.Do("tap GameProc/bottomMenuButtons4", "wait 2");
        Assert.Contains(Fury + "lblDetector: \"Captain2\"", Game.Screen());
    }

    [Fact]
    public void OnceTheTimeIsUpTheLeaderHasTheArtifactAndALateBidIsRefused()
    {
        // a bid holds a second
        Game.SignedIn(prepare: s => s.data.Set("artifact_season/1/bid_time", 1.0));
        Medals(1);
        Game.Do("tap GameProc/bottomMenuButtons4", "wait 2");
        Bid(0);
        Thread.Sleep(1500);

        Result late = null;
        LogNetworkController.instance.BidArtifact(100, r => late = r);
        Game.Until(() => late != null);
        Assert.Equal(-2, late.response.result);
        Game.Do("click TreasureManager.Request_SeasonList", "wait 1");
        Assert.Contains(Fury + "lblRestTime: \"Bidding closed\"", Game.Screen());

        Singleton<TheLog_DataManager>.instance.Request_GetInventory(false);
        Game.Do("wait 1");
        Assert.True(Me.HasArtifact(100));
        Assert.Equal(1, Me.GetItemCount(50));
    }
}
