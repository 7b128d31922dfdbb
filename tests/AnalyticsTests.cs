using System.Collections.Generic;
using System.Linq;
using GameServerStandin;
using TheLogData;
using Xunit;
using Record = UnityEngine.Standin.Record;

// Analytics and achievements: the connection logged to analytics, achievements unlocked on
// Google Play for items used, artifacts gained and titles reached, and its achievement and
// leaderboard pages.
public class AnalyticsTests
{
    const string Viewer = "SideMenuManager/sideMenu/itemViewer/";

    static TheLog_DataManager Data
    {
        get { return Singleton<TheLog_DataManager>.instance; }
    }

    static Account Server
    {
        get { return Game.Accounts.Single(); }
    }

    // what the services were asked of that kind since the mark
    static string[] Since(int mark, string kind)
    {
        return Record.entries.Skip(mark).Where(e => e.Key == kind).Select(e => e.Value).ToArray();
    }

    [Fact]
    public void TheConnectionIsLoggedABoxUnlocksItsAchievementAndThePagesOpen()
    {
        Game.Boot();
        int mark = Record.entries.Count;
        Game.SignIn();
        // The sign-in logs exactly one analytics entry; the assertion is Equal, so any further
        // analytics record would fail it.
        Assert.Equal(new[] { "접속" }, Since(mark, "Analytics"));
        // The tutorial is finished only when it is active, so the side menu can be reached either
        // way.
        if (Singleton<TutorialManager>.instance.isActive)
            Game.FinishTutorial();

        // the new account's treasure box, opened from the side menu
        mark = Record.entries.Count;
        Game.Do("tap SideMenuManager/btn_menu", "wait 1", "tap " + Viewer + "sortToggles1", "wait 1", "tap " + Viewer + "table/prefab(Clone)/btn");
        Game.Do("tap " + Viewer + "btn_Use", "wait 1", "click PopUpDialogue.OnClickYes", "wait 3");
        Assert.Contains(Viewer + "tb/lbl_itemName", Game.Screen());
        // This uses Contains rather than Equal, so other achievements logged by the box's use do
        // not fail the test.
        Assert.Contains("YOUR_ACHIEVEMENT_ID_TREASUREBOX_01", Since(mark, "Achievement"));

        Game.Do("click Log_GooglePlay.ShowAchievement", "click Log_GooglePlay.ShowLeaderBoard");
        // The mark is not reset after the box, so this Equal also proves that using the box logged
        // no ShowUI entry. The order follows the order of the clicks.
        Assert.Equal(new[] { "achievements", "leaderboards" }, Since(mark, "ShowUI"));
    }

    [Fact]
    public void ATitleUnlocksItsAchievementAndEachBelowItFromTheSecondTitleUp()
    {
        Game.Boot();
        int mark = Record.entries.Count;
        Game.SignIn();
        Assert.Empty(Since(mark, "Achievement"));

        // the player's title as the server answers it
        Server.player.title = 4;
        mark = Record.entries.Count;
        Data.Request_GetUserPlayerData(false);
        Game.Do("wait 1");
        // Title 4 gives three achievements, 01 to 03: achievement k belongs to title k+1, and
        // title 1 has none.
        Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_TITLE_01", "YOUR_ACHIEVEMENT_ID_TITLE_02", "YOUR_ACHIEVEMENT_ID_TITLE_03" }, Since(mark, "Achievement"));

        // a title a timeline entry brings
        mark = Record.entries.Count;
        Data.UpdateTitle(5);
        Assert.Equal(5, Data.Data_UserInfo.honortitle.Value);
        // The mark was reset, and title 5 logs only 04; the lower titles are not logged again.
        Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_TITLE_04" }, Since(mark, "Achievement"));
    }

    [Fact]
    public void ItemsUnlockTheirKindsAchievementAndFurysDiaryOnlyWhenFirstGained()
    {
        Game.Boot();
        Game.SignIn();
        int mark = Record.entries.Count;
        foreach (int item in new[] { 3, 5, 20, 21, 30, 32, 50, 41, 22 })
            LogAchievements.UnlockUseItemAchievement(item);
        // Nine ids give seven entries, in call order. INDULGENCE appears twice, so repeated calls
        // are not collapsed, and some ids log nothing.
        Assert.Equal(new[] { "TREASUREBOX_03", "TREASUREBOX_05", "KINGS_CONTRACTION", "PIRATEKINGS_CONTRACTION", "INDULGENCE", "INDULGENCE", "SEASON_ARTIFACT_BID" },
            Since(mark, "Achievement").Select(a => a.Substring("YOUR_ACHIEVEMENT_ID_".Length)));

        mark = Record.entries.Count;
        UserInfo me = Data.Data_UserInfo;
        me.AddArtifact(1001, 1);
        me.AddArtifact(100, 1);
        me.AddArtifact(100, 2);
        Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_GET_FURYS_LOG" }, Since(mark, "Achievement"));
        // The second AddArtifact for 100 logs nothing, and the count ends at 2, not 1 + 2.
        Assert.Equal(2, me.artifacts[100]);
    }

    [Fact]
    public void APageOpenedSignedOutOfGooglePlaySignsInFirstAndOpensTheNextTime()
    {
        Game.Boot();
        Game.SignIn();
        Singleton<Log_GooglePlay>.instance.Logout();
        Game.Do("wait 1");
        int mark = Record.entries.Count;
        Game.Do("click Log_GooglePlay.ShowLeaderBoard", "wait 1");
        // While signed out, the first click logs no page; it signs in instead, as the next
        // assertion checks.
        Assert.Empty(Since(mark, "ShowUI"));
        Assert.True(GooglePlayConnection.Instance.IsConnected);
        Game.Do("click Log_GooglePlay.ShowLeaderBoard", "click Log_GooglePlay.ShowAchievement");
        Assert.Equal(new[] { "leaderboards", "achievements" }, Since(mark, "ShowUI"));
    }
}
