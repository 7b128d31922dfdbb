using System;
using System.Linq;
using System.Text.Json.Nodes;
using GameServerStandin;
using TheLogData;
using UnityEngine.Standin;
using Xunit;
using Record = UnityEngine.Standin.Record;

// The timeline tab: refreshing, settling the entries, votes, posting to the world timeline and
// the world timeline's likes and attacks.
public class TimelineTests
{
    /// <summary>
    /// Screen path of the first cloned row; later clones of the same prefab carry a "#2", "#3"
    /// suffix.
    /// </summary>
    const string Rows = "TimeLineManager/TimeLine_Local/TLLM_Local/table/itemPrefab(Clone)";
    const string WorldRow = "TimeLineManager/TimeLine_World/table/itemPrefab(Clone)";

    static UserInfo Me
    {
        get { return Singleton<TheLog_DataManager>.instance.Data_UserInfo; }
    }

    static TimelineDataList Timeline
    {
        get { return Singleton<TheLog_DataManager>.instance.Data_Timeline; }
    }

    // the row showing the n-th newest entry
    static string Row(int n)
    {
        // The first clone has no suffix and the k-th has "#k", so n is shifted by one: Row(0) is
        // the bare path and Row(2) ends in "#3".
        return n == 0 ? Rows : Rows + "#" + (n + 1);
    }

    static void SignedIn(Action<GameServer> prepare = null, bool sameServer = false)
    {
        Game.SignedIn(sameServer: sameServer, prepare: prepare);
    }

    static void Refresh()
    {
        // doAction Top is the call that asks for new entries, and the wait lets the reply arrive
        // and the rows redraw.
        Game.Do("click TimeLineManager.doAction Top", "wait 1");
    }

    [Fact]
    public void ARefreshSpendsRefreshPointsShowsTheNewsAndIsKeptOnTheDevice()
    {
        SignedIn(Game.Events(1));
        // Taken before the refresh so the drop can be compared with the cost the server reports.
        int rp = Me.rp.Value;
        // a delivery of a kind this client does not know comes first, and is left out
        Game.Accounts.Single().pending.Add(new Log_ProtoBuf_Data.Event { type = Log_ProtoBuf_Data.EventType.DELIVERY, delivery = new Log_ProtoBuf_Data.Delivery { type = 7 } });
        Refresh();
        Assert.Contains(Row(0) + "/tlobj_basicinfo/lbl_desc: \"The sea is calm today.", Game.Screen());
        Assert.Contains(Row(0) + "/tlobj_title/lbl_title: \"A quiet day\"", Game.Screen());
        // One refresh costs exactly rpConsumption points, not a fixed amount.
        Assert.Equal(rp - Me.rpConsumption.Value, Me.rp.Value);

        // the world page slides in and the local one goes
        Game.Do("click TimeLineManager.OnClick_World", "wait 2");
        Assert.DoesNotContain("The sea is calm today.", Game.Screen());
        Game.Do("click TimeLineManager.OnClick_Local", "wait 2");
        Assert.Contains("The sea is calm today.", Game.Screen());

        // the next run on this device reads the entry back
        Game.Boot(sameDevice: true, sameServer: true);
        Game.SignIn();
        Assert.Contains("The sea is calm today.", Game.Screen());
    }

    [Fact]
    public void EntriesSettleOnceAsNewerOnesPushThemDownAndTheServerPaysThem()
    {
        SignedIn(Game.Events(1, 3));
        long gold = Me.gold.Value;
        Refresh();
        Refresh();
        // the third pushes the first down a second time: it is not paid again
        Refresh();
        // dataList holds the oldest entries first, so the last three are the three refreshes in
        // order.
        TimelineData[] news = Timeline.dataList.Skip(Timeline.dataList.Count - 3).ToArray();
        // The two entries that were pushed down have settled, and the newest has not.
        Assert.Equal(new[] { true, true, false }, news.Select(e => e.isProceed));
        // If the first entry were paid at both push-downs, the result panel would count its gold
        // twice and exceed this sum.
        long paid = news[0].result_gold + news[1].result_gold;
        Assert.Equal(paid, UnityEngine.Object.FindObjectOfType<TimeLineManager>().timelineResult.goods.gold);

        // two seconds on the claim goes out, and the player's gold comes back from the server
        Game.Do("wait 3");
        // gold was read before any refresh, so it must rise by exactly the two settled rewards.
        Assert.Equal(gold + paid, Me.gold.Value);
    }

    [Fact]
    public void AnEntryThatComesWhileAnotherTabShowsIsDrawnAndTheOneItPushesDownIsClaimed()
    {
        SignedIn(Game.Events(1));
        Refresh();
        // a recruit finishes on the hero tab
        Game.Do("tap GameProc/bottomMenuButtons1", "wait 1", "tap HeroManager/topMenuButtons1", "wait 1", "tap HeroManager/svList1/recruitItem0", "wait 1",
            "click RecruitSelectView.OnClickRecruit_Gold", "wait 1", "click PopUpDialogue.OnClickYes", "wait 1",
            "click RecruitSelectView.OnClickRecruit_Skip", "wait 1", "click PopUpDialogue.OnClickYes");
        // Polls until the server's unclaimed gold is zero, which is the claim for the entry pushed
        // down by the recruit's entry.
        Game.Until(() => Game.Accounts.Single().unclaimed.gold == 0);
        Game.Do("tap GameProc/bottomMenuButtons0", "wait 1");
        // Row(0) is the recruit's entry, and Row(1) is the entry from the earlier refresh, now one
        // place down.
        Assert.Contains(Row(0) + "/tlobj_basicinfo/lbl_subsender: \"@Harbor Tavern\"", Game.Screen());
        Assert.Contains(Row(1) + "/tlobj_basicinfo/lbl_desc: \"The sea is calm today.", Game.Screen());
    }

    [Fact]
    public void AnAnswerIsSentAndShownAndOneTheServerDoesNotKnowResets()
    {
        SignedIn(Game.Events(2));
        Refresh();
        Refresh();
        // The second answer button is "Refuse", and tapping it gives selectVote 2.
        string answers = Row(0) + "/tlobj_selectbtns/table/btnprefab(Clone)";
        Assert.Contains(answers + "#2: \"Refuse\"", Game.Screen());
        Game.Do("tap " + answers + "#2", "wait 3");
        Assert.Equal(2, Timeline.dataList.Last().selectVote);
        // The screen tags tappable buttons with " <button>", so the voted answer is no longer
        // tappable.
        Assert.DoesNotContain(answers + "#2 <button>", Game.Screen());

        // a new server has no record of the older entry's vote
        Game.Boot(sameDevice: true);
        Game.SignIn();
        Game.FinishTutorial();
        TimelineData[] votes = Timeline.dataList.Where(e => e.eventID == 2).ToArray();
        // Ordered oldest first: the older entry was never answered, and the newest keeps its vote
        // from the device.
        Assert.Equal(new[] { 0, 2 }, votes.Select(e => e.selectVote));
        // The only tappable answer button left belongs to the older entry, so its path is found by
        // the tag and the tag is stripped.
        string older = Game.Screen().Split('\n').Single(l => l.EndsWith("btnprefab(Clone) <button>")).Replace(" <button>", "");
        Game.Do("tap " + older, "wait 1");
        Assert.Contains("There is no vote for this event.", Game.Screen());
        Assert.Equal(0, votes[0].selectVote);
        // After the server refuses, the vote stays at zero and the button becomes tappable again.
        Assert.Contains(older + " <button>", Game.Screen());
    }

    [Fact]
    public void AGreatEntryIsPostedToTheWorldAndSharedToSocialApps()
    {
        SignedIn(Game.Events(5));
        Refresh();
        long gold = Me.gold.Value;
        Game.Do("tap " + Row(0) + "/tlobj_etc/btn_share", "wait 2");
        Assert.Contains("Posted to the world timeline.", Game.Screen());
        // A post costs exactly 50,000 gold.
        Assert.Equal(gold - 50000, Me.gold.Value);
        Game.Do("click PopUpDialogue.OnClickConfirm", "tap " + Row(0) + "/tlobj_etc/btn_share");
        Assert.Contains("This has already been shared.", Game.Screen());

        Game.Do("click PopUpDialogue.OnClickConfirm", "tap " + Row(0) + "/tlobj_etc/btn_facebook", "wait 1");
        Assert.Equal("LOG: LOG\nhttps://game-data.example/notice/playstore", Record.Of("Share").Last());

        Game.Do("click TimeLineManager.OnClick_World", "wait 2");
        Assert.Contains(WorldRow + "/lb_Desc: \"The crew found a shipwreck full of goods.", Game.Screen());
        Assert.Contains(WorldRow + "/lbl_SharedUserInfo: \"Shared by Captain1\"", Game.Screen());
    }

    [Fact]
    public void PostingNeedsFiftyThousandGoldAndAMemoAHomingPigeon()
    {
        SignedIn(Game.Events(5));
        Refresh();
        Refresh();
        Refresh();
        // the entries' rewards claimed; a memo and the pigeon go with the second newest entry
        Game.Do("wait 3");
        // Opens the memo sender for the entry drawn in that row.
        Game.Do("click PopUpWorldTimelineSender.Request_OpenWithTarget " + Row(1),
            "type PopUpWorldTimelineSender.input_memo Come and see", "click PopUpWorldTimelineSender.OnClick_Register", "wait 2");
        Assert.Contains("Posted to the world timeline.", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm");
        // The memo post used up the single item 100.
        Assert.False(Me.HasItem(100));

        // no pigeon left for another memo or a message
        Game.Do("click PopUpWorldTimelineSender.Request_OpenWithTarget " + Row(0));
        Assert.Contains("You need a homing pigeon.", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "click PopUpCustomMessanger.Request_Open");
        Assert.Contains("You need a homing pigeon.", Game.Screen());
        // The messenger popup never opens without the item.
        Assert.DoesNotContain("PopUpCustomMessanger", Game.Screen());

        // a plain post of the newest takes the gold below 50,000; the next one is refused
        Game.Do("click PopUpDialogue.OnClickConfirm", "tap " + Row(0) + "/tlobj_etc/btn_share", "wait 2", "click PopUpDialogue.OnClickConfirm", "wait 1");
        // The plain post is paid from gold alone, and the next post is checked against the 50,000
        // floor.
        Assert.True(Me.gold.Value < 50000);
        Game.Do("tap " + Row(1) + "/tlobj_etc/btn_share", "wait 2");
        Assert.Contains("Not enough gold. You need 50,000 gold.", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "click TimeLineManager.OnClick_World", "wait 2");
        // The memo post and the plain post are on the world timeline, and the refused post is not.
        Assert.Equal(2, Game.Screen().Split('\n').Count(l => l.Contains("/lbl_SharedUserInfo:")));
    }

    [Fact]
    public void AMessageIsPostedWithItsWordsFiltered()
    {
        SignedIn();
        Game.Do("click PopUpCustomMessanger.Request_Open", "type PopUpCustomMessanger.input_customMessage Ahoy you stupid crew",
            "click PopUpCustomMessanger.OnClick_Register", "wait 2");
        Assert.Contains("Posted to the world timeline.", Game.Screen());
        Assert.DoesNotContain("PopUpCustomMessanger", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "click TimeLineManager.OnClick_World", "wait 2");
        // The message is wrapped in line breaks, and the six-letter filtered word becomes six
        // asterisks.
        Assert.Contains(WorldRow + "/lb_Desc: \"\\nAhoy you ****** crew\\n\\n\"", Game.Screen());
        // a message has nothing to attack
        Assert.DoesNotContain(WorldRow + "/btn_attack", Game.Screen());
    }

    [Fact]
    public void AnotherCaptainsPostIsLikedOnceAndAttackedOnceAMinute()
    {
        // the first captain posts two great entries
        SignedIn(Game.Events(5));
        Refresh();
        Refresh();
        Game.Do("tap " + Row(0) + "/tlobj_etc/btn_share", "wait 2", "click PopUpDialogue.OnClickConfirm");
        Game.Do("tap " + Row(1) + "/tlobj_etc/btn_share", "wait 2", "click PopUpDialogue.OnClickConfirm");

        // a second captain, on Facebook, finds them on the world timeline
        Game.Boot(sameServer: true);
        Game.SignInWithFacebook();
        Game.FinishTutorial();
        Game.Do("click TimeLineManager.OnClick_World", "wait 2");
        // The first captain's two posts fill the first two world rows.
        string second = WorldRow + "#2";
        Assert.Contains(second + "/lbl_SharedUserInfo: \"Shared by Captain1\"", Game.Screen());

        Game.Do("tap " + WorldRow + "/btn_like", "wait 1");
        // The like count goes from zero to one on the first tap.
        Assert.Contains(WorldRow + "/lbl_like: \"1\"", Game.Screen());
        Game.Do("tap " + WorldRow + "/btn_like", "wait 1");
        Assert.Contains("You already liked this post.", Game.Screen());

        Game.Do("click PopUpDialogue.OnClickConfirm", "tap " + WorldRow + "/btn_attack", "wait 1");
        // The fight's outcome may go either way, so both wordings are accepted.
        Assert.Matches("Captain1 (fought off|lost to) an attack from Captain2", Game.Screen());
        // The attack used up item 101.
        Assert.False(Me.HasItem(101));
        Game.Do("tap " + second + "/btn_attack", "wait 1");
        // The minute limit applies to the attacker, so it also refuses an attack on a different
        // post.
        Assert.Contains("You can attack once a minute. Please wait.", Game.Screen());

        // the first captain hears of it in the next refresh
        Game.Boot(sameServer: true);
        Game.SignIn();
        Refresh();
        // Either outcome reaches the defender as an entry on the next refresh.
        Assert.Matches("Defense (won|lost)", Game.Screen());
    }

    [Fact]
    public void OutOfRefreshPointsAPotionRefillsThemAndWithoutOneTheShopIsOffered()
    {
        // a gauge of one refresh
        SignedIn(s => s.data.Set("title/0/max_rp_value", JsonNode.Parse("10")));
        Refresh();
        Assert.Equal(0, Me.rp.Value);
        int entries = Timeline.dataList.Count;

        Refresh();
        Assert.Contains("Not enough refresh points. Use an RP potion?", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickYes", "wait 1");
        Assert.Equal(10, Me.rp.Value);
        // The potion refills the points but does not fetch entries, so the count is unchanged.
        Assert.Equal(entries, Timeline.dataList.Count);

        // the potion is gone once the inventory comes back with the claim
        Refresh();
        Game.Do("wait 3");
        // The potion leaves the client's inventory only when the inventory comes back with the
        // claim after the wait.
        Assert.False(Me.HasItem(61));
        Refresh();
        Assert.Contains("Not enough refresh points. Go to the shop?", Game.Screen());
        // Only the refresh after the potion added an entry, and the refusal that offers the shop
        // added none.
        Assert.Equal(entries + 1, Timeline.dataList.Count);
    }
}
