using System.Linq;
using System.Text.Json.Nodes;
using GameServerStandin;
using TheLogData;
using Xunit;
using Record = UnityEngine.Standin.Record;

// Rewarded videos: a sponsor's entry on the timeline plays a video for its first answer, and the
// server matches the entry's gold for it.
public class AdsTests
{
    const string Answers = "TimeLineManager/TimeLine_Local/TLLM_Local/table/itemPrefab(Clone)/tlobj_selectbtns/table/btnprefab(Clone)";

    static UserInfo Me
    {
        get { return Singleton<TheLog_DataManager>.instance.Data_UserInfo; }
    }

    static TimelineData Newest
    {
        get { return Singleton<TheLog_DataManager>.instance.Data_Timeline.dataList.Last(); }
    }

    // the server's news from now on is this event of event_list_client (the client holds every row)
    static void News(int id)
    {
        Game.server.data.Set("event_list_client", new JsonArray(GameData.Load().Row("event_list_client", "id", id).DeepClone()));
    }

    // a new player whose newest entry on the timeline is the sponsor's
    static void SponsorsEntry()
    {
        Game.SignedIn();
        News(7);
        Game.Do("click TimeLineManager.doAction Top", "wait 3");
    }

    [Fact]
    public void TheSponsorsAnswerPlaysTheVideoAndTheServerMatchesTheEntrysGold()
    {
        SponsorsEntry();
        Assert.Contains(Answers + ": \"Watch their show\"", Game.Screen());
        long gold = Me.gold.Value, news = Newest.result_gold;
        int videos = Record.Of("Ad").Length;
        Game.Do("tap " + Answers, "wait 1");
        Assert.True(Record.Of("Ad").Length > videos);
        Assert.Equal("AdMob rewarded video", Record.Of("Ad").Last());
        Assert.Equal(1, Newest.selectVote);
        Assert.DoesNotContain(Answers + " <button>", Game.Screen());

        // the next news settles the entry, and its claim brings back the gold with the video's
        Game.Do("click TimeLineManager.doAction Top", "wait 4");
        Assert.Equal(gold + 2 * news, Me.gold.Value);
    }

    [Fact]
    public void NoVideoPlaysForTheOtherAnswerOrAnEntryWithoutASponsorAndNothingIsMatched()
    {
        SponsorsEntry();
        long gold = Me.gold.Value, news = Newest.result_gold;
        int videos = Record.Of("Ad").Length;
        Game.Do("tap " + Answers + "#2", "wait 1");
        Assert.Equal(2, Newest.selectVote);

        // the merchant's offer next, its first answer taken
        News(2);
        Game.Do("click TimeLineManager.doAction Top", "wait 1", "tap " + Answers, "wait 4");
        Assert.Contains(Answers + ": \"Accept the offer\"", Game.Screen());
        Assert.Equal(1, Newest.selectVote);
        Assert.Equal(videos, Record.Of("Ad").Length);
        Assert.Equal(gold + news, Me.gold.Value);
    }
}
