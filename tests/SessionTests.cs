/*
 * Runs a whole game per test through Game.Boot, SignIn, ToLogin and Do, then checks the text dump
 * from Game.Screen along with PlayerPrefs, ClientInfo and the Record lists of OpenURL and WebView
 * calls. A later Boot with sameServer keeps the server's accounts, and with sameDevice also the
 * device's saved prefs and caches, so a test can check what lasts past a restart or meets a second
 * account. Steps that reload the game wait with Game.Until on GameProc.isReady before reading
 * data, and other steps use "wait" commands so that answers have arrived before the asserts.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.Standin;
using Xunit;
using Record = UnityEngine.Standin.Record;

// Around a signed-in session: linking accounts and logging out, the language, the tabs and the
// back key, the notices.
public class SessionTests
{
    [Fact]
    public void AccountPopupShowsTheLinksAndLinkingFacebookLogsOut()
    {
        Game.Boot();
        Game.SignIn();
        Game.Do("click PopUp_Account.Request_Open", "wait 1");
        string screen = Game.Screen();
        // the account signed in by Game.SignIn shows its Google icon active and Facebook not yet
        // linked.
        Assert.Contains("PopUp_Account/spr_icon_001 [icon_google_activation]", screen);
        Assert.Contains("PopUp_Account/spr_icon_002 [icon_facebook_disable]", screen);

        // Btn002 links Facebook; once the dialogue is confirmed the game returns to the login,
        // with the sign-in type pref removed and no server chosen.
        Game.Do("click PopUp_Account.OnClick_Btn002", "wait 1");
        Assert.Contains("Account linked.", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm");
        Game.ToLogin();
        Assert.False(PlayerPrefs.HasKey("sstype"));
        Assert.Equal(ClientInfo.SERVER.None, ClientInfo.instance.serverinfo);

        // the linked Facebook signs in to the same account
        Game.Do("click AccountManager.Connect_Facebook", "wait 1", "tap Popup_ServerSelect/serverobj/servertoggles0", "click Popup_ServerSelect.OnClick_ServerConnect");
        // the user data is read only after isReady; Captain1 is the first account's name, so the
        // Facebook sign-in reached that account and not a new one.
        Game.Until(() => UnityEngine.Object.FindObjectOfType<GameProc>().isReady);
        Game.Do("wait 2");
        Assert.Equal("Captain1", Singleton<TheLog_DataManager>.instance.Data_UserInfo.name.Value);
    }

    [Fact]
    public void LinkingAnAccountsServiceOfAnotherAccountIsRefused()
    {
        Game.Boot();
        Game.ToLogin();
        // this first account is made at the login through Facebook, without SignIn, so its
        // Facebook is already taken.
        Game.Do("click AccountManager.Connect_Facebook", "wait 1", "tap Popup_ServerSelect/serverobj/servertoggles0", "click Popup_ServerSelect.OnClick_ServerConnect");
        Game.Until(() => UnityEngine.Object.FindObjectOfType<GameProc>().isReady);

        // a second account, on Google, asks for the first one's Facebook
        Game.Boot(sameServer: true);
        Game.SignIn();
        // Request_Open and OnClick_Btn002 run with no wait between them; only the wait after them
        // lets the server's refusal reach the screen.
        Game.Do("click PopUp_Account.Request_Open", "click PopUp_Account.OnClick_Btn002", "wait 1");
        Assert.Contains("already linked to another player", Game.Screen());

        // a request that names no service gets the other answer
        Game.Do("click PopUpDialogue.OnClickConfirm");
        PopUp_Account popup = UnityEngine.Object.FindObjectOfType<PopUp_Account>();
        // all four arguments are null, and the popup's own Response_LinkAccount is the callback,
        // so the reply is shown the same way a button press would show it.
        LogNetworkController.instance.LinkAccount(null, null, null, null, popup.Response_LinkAccount);
        Game.Do("wait 1");
        Assert.Contains("linking failed", Game.Screen());
    }

    [Fact]
    public void LogoutForgetsTheRouteAndReturnsToTheLogin()
    {
        Game.Boot();
        Game.SignIn();
        // the manager is held from before the logout and compares equal to null afterwards, which
        // shows the session's data manager did not carry over.
        TheLog_DataManager before = Singleton<TheLog_DataManager>.instance;
        Game.Do("click GameProc.RequestLogout", "click PopUpDialogue.OnClickYes");
        Game.ToLogin();
        Assert.True(before == null);
        Assert.False(PlayerPrefs.HasKey("ServerUrl"));
        Assert.Contains("AccountManager/login_group/input_signin_id", Game.Screen());
    }

    [Fact]
    public void LanguageChangeReloadsTheGameInThatLanguage()
    {
        Game.Boot();
        Game.SignIn();
        Game.Do("click PopUpSettings.Request_Open", "click PopUp_LanguageSelect.Request_Open");
        // toggles0 is the current English, and toggles1 picks Korean, which ClientInfo reports
        // after the reload.
        Assert.Contains("PopUp_LanguageSelect/toggles0 <toggle on>", Game.Screen());
        Game.Do("tap PopUp_LanguageSelect/toggles1", "click PopUp_LanguageSelect.OnClick_Change");
        Game.ToLogin();
        Assert.Equal(SystemLanguage.Korean, ClientInfo.instance.GetLanguage());
        // the reload signs in again by itself; RequestLogout is clicked only so that its dialogue
        // text can be checked in the new language.
        Game.Until(() => UnityEngine.Object.FindObjectOfType<GameProc>().isReady);
        Game.Do("wait 1", "click GameProc.RequestLogout");
        Assert.Contains("TutorialManager/lbl_Text: \"선장님, 승선을 환영합니다!\"", Game.Screen());
        Assert.Contains("PopUpDialogue/lblMessage: \"게임에서 로그아웃하시겠습니까?\"", Game.Screen());
        // each language's cache holds its own database
        Assert.Equal("Welcome aboard, Captain!", (string)JsonNode.Parse(ES2.Load<string>("gamedatabase_English"))["tutorial_text"][0]["text"]);
        Assert.Equal("선장님, 승선을 환영합니다!", (string)JsonNode.Parse(ES2.Load<string>("gamedatabase_Korean"))["tutorial_text"][0]["text"]);

        // and back to English, from its cache
        Game.Do("click PopUpDialogue.OnClickNo", "click PopUpSettings.Request_Open", "click PopUp_LanguageSelect.Request_Open", "tap PopUp_LanguageSelect/toggles0", "click PopUp_LanguageSelect.OnClick_Change");
        Game.ToLogin();
        Game.Until(() => UnityEngine.Object.FindObjectOfType<GameProc>().isReady);
        Game.Do("wait 1");
        Assert.Contains("TutorialManager/lbl_Text: \"Welcome aboard, Captain!\"", Game.Screen());
    }

    [Fact]
    public void EachBottomTabShowsOnlyItsManager()
    {
        Game.Boot();
        Game.SignIn();
        // bottomMenuButtons2 opens the team tab; the other tabs' managers are not found at all,
        // since FindObjectOfType returns null when no active object of the type exists.
        Game.Do("tap GameProc/bottomMenuButtons2", "wait 1");
        Assert.True(UnityEngine.Object.FindObjectOfType<TeamManager>() != null);
        Assert.True(UnityEngine.Object.FindObjectOfType<HeroManager>() == null);
        Assert.True(UnityEngine.Object.FindObjectOfType<TimeLineManager>() == null);
        Assert.Contains("GameProc/bottomMenuButtons2 <toggle on>", Game.Screen());
        Assert.Contains("GameProc/bottomMenuButtons0 <toggle off>", Game.Screen());
    }

    [Fact]
    public void BackKeyClosesSideMenuThenPopupThenAsksTwiceToQuit()
    {
        Game.Boot();
        Game.SignIn();
        Game.FinishTutorial();
        // the welcome mail opened the mailbox
        Game.Do("tap SideMenuManager/btn_menu", "wait 1");
        Assert.True(UnityEngine.Object.FindObjectOfType<SideMenuManager>().isOpen);

        // the first Escape closes only the side menu and leaves the mailbox open; the second then
        // closes the mailbox.
        Game.Do("key Escape", "wait 1");
        Assert.False(UnityEngine.Object.FindObjectOfType<SideMenuManager>().isOpen);
        Assert.Contains("open popups (top first): Popup_Mail", Game.Screen());
        Game.Do("key Escape");
        Assert.DoesNotContain("open popups", Game.Screen());

        // an item's info that closes by itself leaves the popup opened over it on top
        Game.Do("click PopUpMaterial.ShowItemMaterialInfo 700 1", "click Popup_Mail.Request_Open", "wait 5");
        Assert.Contains("open popups (top first): Popup_Mail", Game.Screen());
        Game.Do("key Escape");
        Assert.DoesNotContain("open popups", Game.Screen());

        // one press with nothing open only counts; the second asks
        Game.Do("key Escape");
        Assert.DoesNotContain("Quit the game?", Game.Screen());
        Game.Do("key Escape", "wait 1");
        Assert.Contains("Quit the game?", Game.Screen());
        // Yes on the quit question sets PlayerLoop.quit.
        Game.Do("click PopUpDialogue.OnClickYes");
        Assert.True(PlayerLoop.quit);
    }

    [Fact]
    public void TheStepToTitleThreeAndQuitFromThereAskForAReviewOnce()
    {
        Game.Boot();
        Game.SignIn();
        GameProc game = UnityEngine.Object.FindObjectOfType<GameProc>();
        // the player data brings the step from title 2 to 3
        Singleton<TheLog_DataManager>.instance.Data_UserInfo.honortitle.Value = 2;
        Game.Accounts.Single().player.title = 3;
        Singleton<TheLog_DataManager>.instance.Request_GetUserPlayerData(false);
        Game.Do("wait 1");
        Assert.Contains("Enjoying the game?", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickNo");
        // requestreview marks that the question was asked; deleting it lets CheckReview ask again.
        PlayerPrefs.DeleteKey("requestreview");

        Singleton<TheLog_DataManager>.instance.Data_UserInfo.honortitle.Value = 3;
        // CheckReview(true) asks at title 3 with no requestreview pref, and declining it quits;
        // once asked it returns false, and at title 2 it returns false even with the pref deleted.
        Assert.True(game.CheckReview(true));
        Assert.Contains("review", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickNo");
        Assert.True(PlayerLoop.quit);
        Assert.False(game.CheckReview(true));

        Singleton<TheLog_DataManager>.instance.Data_UserInfo.honortitle.Value = 2;
        PlayerPrefs.DeleteKey("requestreview");
        Assert.False(game.CheckReview(true));
    }

    [Fact]
    public void NoticeImagesShowOneByOneUntilHiddenForADay()
    {
        Game.Boot();
        Game.ToLogin();
        Assert.Contains("PopupWebImageViewer/tex_img <image 600x800>", Game.Screen());
        // each image's click opens its own page; Close moves the viewer on to the next image.
        Game.Do("click PopupWebImageViewer.OnClickImage");
        Assert.Equal("https://game-data.example/notice/welcome", Record.Of("OpenURL").Last());
        Game.Do("click PopupWebImageViewer.OnClickClose", "wait 1", "click PopupWebImageViewer.OnClickImage");
        Assert.Equal("https://game-data.example/notice/festival", Record.Of("OpenURL").Last());
        Game.Do("click PopupWebImageViewer.OnClick_NotifyNonShow");
        Assert.DoesNotContain("PopupWebImageViewer", Game.Screen());

        // within the day the next start shows none; a day later it shows them again
        Game.Boot(sameDevice: true, sameServer: true);
        Game.ToLogin();
        Assert.DoesNotContain("PopupWebImageViewer", Game.Screen());
        // nonshow holds UTC ticks of the hide; moving it 25 hours back makes the hide older than a
        // day, so the next start shows the images again.
        PlayerPrefs.SetString("nonshow", DateTime.UtcNow.AddHours(-25).Ticks.ToString());
        Game.Boot(sameDevice: true, sameServer: true);
        Game.ToLogin();
        Assert.Contains("PopupWebImageViewer/tex_img", Game.Screen());
    }

    [Fact]
    public void WebNoticeOpensItsPageInTheWebView()
    {
        Game.Boot();
        Game.SignIn();
        // Record.Of("WebView") lists the pages the web view loaded: Request_Open loads the news
        // page, and Open loads the one it is given.
        Game.Do("click PopUpWebView.Request_Open", "wait 1");
        Assert.Equal("https://game-data.example/notice/news", Record.Of("WebView").Last());
        Game.Do("click PopUpWebViewCommon.Open https://game-data.example/notice/festival", "wait 1");
        Assert.Equal("https://game-data.example/notice/festival", Record.Of("WebView").Last());
    }
}
