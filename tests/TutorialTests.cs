using System;
using System.Collections.Generic;
using System.Linq;
using GameServerStandin;
using Xunit;

// The tutorial of a new account, led by its steps to the end and reset on the server; the
// prologue's pages; the dungeons' help images.
public class TutorialTests
{
    /// <summary>
    /// Path of the tutorial's text label; assertions append the expected quoted text.
    /// </summary>
    const string Box = "TutorialManager/lbl_Text: ";

    static Account Account
    {
        get { return Game.Accounts.Single(); }
    }

    static TutorialManager Tutorial
    {
        get { return Singleton<TutorialManager>.instance; }
    }

    [Fact]
    public void ANewCaptainIsLedFromTheFirstStepToTheEndAndTheServerKnowsItIsDone()
    {
        Game.Boot();
        Game.SignIn();
        Assert.Contains(Box + "\"Welcome aboard, Captain!\"", Game.Screen());
        Assert.Contains("TutorialManager/lbl_SubText: \"Tap here to begin.\"", Game.Screen());
        // Tapping the sub text advances from the welcome step to the timeline step.
        Game.Do("tap TutorialManager/lbl_SubText", "wait 1");
        Assert.Contains(Box + "\"Pull the timeline down to see the news.\"", Game.Screen());
        Game.Do("click TimeLineManager.doAction Top", "wait 1", "tap GameProc/bottomMenuButtons1", "wait 1");
        Game.Do("tap HeroManager/topMenuButtons1", "wait 1", "tap HeroManager/svList1/recruitItem0", "wait 1");
        Assert.Contains(Box + "\"Recruit a hero with gold.\"", Game.Screen());
        Game.Do("click RecruitSelectView.OnClickRecruit_Gold", "wait 1", "click PopUpDialogue.OnClickYes", "wait 2");
        Game.Do("tap GameProc/bottomMenuButtons2", "wait 1", "tap TeamManager/list_battle/parentOpenTable/slot0", "wait 1");
        Game.Do("click PopUpTeamDetail.OnClickShipIcon", "wait 1", "tap SideMenuDock/table/itemPrefab(Clone)", "wait 1");
        Assert.Contains(Box + "\"A team needs heroes to sail.\"", Game.Screen());
        Game.Do("click SideMenuDock.Request_Close", "wait 1", "tap PopUpTeamDetail/ui_hero_list/parentTable/itemPrefab(Clone)", "wait 1");
        Game.Do("click PopUpTeamDetail.OnClickBtnFunction", "wait 1", "click PopUpDialogue.OnClickYes", "wait 2");
        Assert.Contains(Box + "\"Your team is at sea!\"", Game.Screen());
        // Even with the team at sea, the server still has the tutorial open; the following tap on
        // the team slot completes it.
        Assert.False(Account.user.isTutorialCompleted);

        Game.Do("tap TeamManager/list_battle/parentOpenTable/slot0", "wait 2");
        Assert.DoesNotContain("TutorialManager/", Game.Screen());
        Assert.False(Tutorial.isActive);
        Assert.True(Account.user.isTutorialCompleted);
        // the event check it held back brings the welcome mail
        Assert.Contains("open popups (top first): Popup_Mail", Game.Screen());
    }

    [Fact]
    public void OnlyTheStepShownMovesOnAndANewStartOrAResetBeginsAgainAtTheFirst()
    {
        Game.Boot();
        Game.SignIn();
        // the team tab is a later step's
        Game.Do("tap GameProc/bottomMenuButtons2", "wait 1", "tap TeamManager/list_battle/parentOpenTable/slot0", "wait 1");
        // The out-of-turn tap on the team tab left the tutorial on its first step.
        Assert.Contains(Box + "\"Welcome aboard, Captain!\"", Game.Screen());
        Game.Do("click PopUpTeamDetail.Request_Close", "wait 1", "tap GameProc/bottomMenuButtons0", "wait 1");
        Game.Do("tap TutorialManager/lbl_SubText", "wait 1", "click TimeLineManager.doAction Top", "wait 1");
        Assert.Contains(Box + "\"Let's find some heroes.\"", Game.Screen());

        // left half-way, it starts over
        Game.Boot(sameDevice: true, sameServer: true);
        Game.SignIn();
        // The half-finished tutorial restarts from the welcome step rather than where it was left.
        Assert.Contains(Box + "\"Welcome aboard, Captain!\"", Game.Screen());
        Game.FinishTutorial();
        Assert.True(Account.user.isTutorialCompleted);

        // done, it stays away; reset on the server, it comes back
        Game.Boot(sameDevice: true, sameServer: true);
        Game.SignIn();
        Assert.False(Tutorial.isActive);
        Assert.DoesNotContain("TutorialManager/", Game.Screen());
        LogNetworkController.instance.TutorialReset(r => { });
        Game.Until(() => !Account.user.isTutorialCompleted);
        Game.Boot(sameDevice: true, sameServer: true);
        Game.SignIn();
        Assert.True(Tutorial.isActive);
        Assert.Contains(Box + "\"Welcome aboard, Captain!\"", Game.Screen());
    }

    [Fact]
    public void ThePrologueShowsItsTwelvePagesInTurnATapEachAndGoesAfterTheLast()
    {
        Game.Boot();
        Game.SignIn();
        EpisodeViewer viewer = UnityEngine.Object.FindObjectOfType<EpisodeViewer>();
        Game.Do("click EpisodeViewer.RequestShowEpisode 1", "wait 1");
        for (int page = 0; page < 12; page++)
        {
            // The viewer alternates between two textures; the one at full alpha (1f) is the page
            // currently on screen.
            UITexture shown = viewer.scenePrev.alpha == 1f ? viewer.scenePrev : viewer.sceneNext;
            // Assert.Same compares references, so each page must be exactly the matching entry of
            // scenesEp1.
            Assert.Same(viewer.scenesEp1[page], shown.mainTexture);
            Assert.Contains("EpisodeViewer/" + shown.name + " <image 600x800>", Game.Screen());
            // A tap with no target advances one page.
            Game.Do("tap", "wait 1");
        }
        // the last page waits for one more tap
        Assert.Contains("<image 600x800>", Game.Screen());
        // The extra tap after the twelfth page closes the viewer.
        Game.Do("tap", "wait 2");
        Assert.DoesNotContain("EpisodeViewer/", Game.Screen());
    }

    [Fact]
    public void ADungeonsHelpImagesShowTheFirstTimeOnly()
    {
        Game.Boot(prepare: Game.Events(1001));
        Game.SignIn();
        Game.FinishTutorial();
        Game.EnterDungeon(0);
        PopupWebImageViewer viewer = UnityEngine.Object.FindObjectOfType<PopupWebImageViewer>();
        Assert.True(viewer.isOpen);
        Game.Do("click PopupWebImageViewer.OnClickClose", "wait 1");
        // The first close leaves the viewer open; only the second one shuts it.
        Assert.True(viewer.isOpen);
        Game.Do("click PopupWebImageViewer.OnClickClose", "wait 1");
        Assert.False(viewer.isOpen);

        // once seen on this device, not again; another mode's are still to come
        Game.Do("click Tutorial_WebImage.Check_FirstTutorial Dungeon_Battle", "wait 1");
        Assert.False(viewer.isOpen);
        Game.Do("click Tutorial_WebImage.Check_FirstTutorial Dungeon_Trade", "wait 1");
        Assert.True(viewer.isOpen);
    }

    [Fact]
    public void HelpImagesShowWhileTheNoticesAreHiddenForTheDay()
    {
        Game.Boot(prepare: Game.Events(1001));
        // Stores the current UTC tick count under nonshow before sign-in, so the day's check finds
        // a value from today.
        UnityEngine.PlayerPrefs.SetString("nonshow", DateTime.UtcNow.Ticks.ToString());
        Game.SignIn();
        Game.FinishTutorial();
        Game.EnterDungeon(0);
        Assert.True(UnityEngine.Object.FindObjectOfType<PopupWebImageViewer>().isOpen);
    }
}
