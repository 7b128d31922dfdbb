/*
 * Drives the game from boot through loading, sign-in and sync to the main screen, checking the
 * screen text, the loaded scene's index, CSVDataManager's LoadStep, PlayerPrefs and ES2 saves.
 * Every test starts with Game.Boot, which can change the server's data first through prepare, and
 * then steps the game with Game.Do commands and waits with Game.Until. Booting again with
 * sameDevice and sameServer keeps the device's saves and the server's data, so a test can check
 * what a second start remembers. The helpers share the singletons and Game.server, so each check
 * reads the current boot's managers.
 */
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.Standin;
using Xunit;

// From the loading scene to the main screen: the version gate, the game data, the server picker,
// sign-in and sign-up, the sync after sign-in, local saves and the interface's plumbing.
public class StartTests
{
    /// <summary>
    /// Read on each use, so after a reboot it gives that boot's manager rather than one from an
    /// earlier boot.
    /// </summary>
    static TheLog_DataManager Data
    {
        get { return Singleton<TheLog_DataManager>.instance; }
    }

    [Fact]
    public void GateLetsLoadingStartOnlyWhenVersionAndMaintenancePass()
    {
        // The server asks for 1.4.0 where 1.3.0 passes later in this test, so the gate holds the
        // game in the loading scene, index 0.
        Game.Boot(prepare: s => s.data.Set("info/Versions/android", "1.4.0"));
        Game.Do("wait 3");
        Assert.Equal(0, Scene.loadedIndex);
        Assert.Contains("Please update the version.", Game.Screen());
        // the checks that follow ask no more while it is open; it closes with its sound
        Game.Do("wait 10", "click PopUpDialogue.OnClickConfirm", "wait 1");
        Assert.DoesNotContain("Please update the version.", Game.Screen());
        // once the version is set back, the next check lets the loading go on and the main scene
        // signs in
        Game.server.data.Set("info/Versions/android", "1.3.0");
        Game.ToLogin();
        // Get_GoogleToken signs in with no server chosen yet, so the picker opens; its first
        // toggle and connect finish the sign-in.
        Game.Do("click AccountManager.Get_GoogleToken", "wait 1", "tap Popup_ServerSelect/serverobj/servertoggles0", "click Popup_ServerSelect.OnClick_ServerConnect");
        // Object is UnityEngine.Object here; the wait ends once the main scene's GameProc reports
        // ready.
        Game.Until(() => Object.FindObjectOfType<GameProc>().isReady);
        Assert.Empty(PlayerLoop.errors);

        // Only the maintenance flag is set, and the version left as it is passes, so this check
        // alone keeps the game in scene 0.
        Game.Boot(prepare: s => s.data.Set("info/servermaintenance", true));
        Game.Do("wait 3");
        Assert.Equal(0, Scene.loadedIndex);
        Assert.Contains("maintenance", Game.Screen());

        // a version string of another form blocks too
        Game.Boot(prepare: s => s.data.Set("info/Versions/android", "1.3"));
        Game.Do("wait 3");
        Assert.Equal(0, Scene.loadedIndex);
    }

    [Fact]
    public void GameDataLoadsThenComesFromTheCacheUntilTheVersionChanges()
    {
        Game.Boot();
        Game.ToLogin();
        // A LoadStep of 4 is a finished load; the tests below also see 3 for a load stopped at a
        // table and -1001 for a failed version request.
        Assert.Equal(4, Singleton<CSVDataManager>.instance.LoadStep);
        // The cache is saved under a name that carries the language, here English.
        Assert.True(ES2.Exists("gamedatabase_English"));
        Assert.Equal("Finn", Singleton<CSVDataManager>.instance.GetHero(41).name);

        // the same data_version: the cached copy is parsed, the server's change is not seen
        Game.server.data.Set("hero_named/0/name", "Renamed");
        // The device keeps its cached data, and the server keeps the renamed hero but still
        // reports the same data_version.
        Game.Boot(sameDevice: true, sameServer: true);
        Game.ToLogin();
        Assert.Equal("Finn", Singleton<CSVDataManager>.instance.GetHero(41).name);

        // A new data_version makes the next start fetch the data again instead of parsing the
        // cache, so the rename shows.
        Game.server.data.Set("data_version", 2);
        Game.Boot(sameDevice: true, sameServer: true);
        Game.ToLogin();
        Assert.Equal("Renamed", Singleton<CSVDataManager>.instance.GetHero(41).name);

        // the version request fails: the loading hears it (the loading screen then asks again)
        Game.server.Stop();
        Game.server = null;
        // Changing the language starts the loading again from LoadStep 1; with no server the
        // version request fails and the step moves to -1001.
        Singleton<LocalizeSystem>.instance.ChangeLanguage(ClientInfo.instance.GetLanguage());
        Game.Until(() => Singleton<CSVDataManager>.instance.LoadStep != 1, 10);
        Assert.Equal(-1001, Singleton<CSVDataManager>.instance.LoadStep);
    }

    [Fact]
    public void TableMissingFromTheDataStopsTheLoading()
    {
        // With the skill table removed the load stops at step 3 and the main scene never loads.
        Game.Boot(prepare: s => s.data.Set("skill", null));
        Game.Do("wait 5");
        Assert.Equal(0, Scene.loadedIndex);
        Assert.Equal(3, Singleton<CSVDataManager>.instance.LoadStep);
    }

    [Fact]
    public void SignInWithoutServerShowsThePickerAndTheChoiceIsKept()
    {
        Game.Boot();
        Game.ToLogin();
        Game.Do("click AccountManager.Get_GoogleToken", "wait 1");
        // The second toggle starts off: no server is chosen before the player picks one.
        Assert.Contains("Popup_ServerSelect/serverobj/servertoggles1 <toggle off>", Game.Screen());
        // the picker describes the server chosen
        Assert.Contains("ServerSelectInfoDesc/lbl_desc: \"Choose a server.\"", Game.Screen());
        Game.Do("click ServerSelectInfoDesc.OnClick_ServerBtn Korea");
        Assert.Contains("ServerSelectInfoDesc/lbl_desc: \"Korea server: play with captains in Korea.\"", Game.Screen());
        Game.Do("tap Popup_ServerSelect/serverobj/servertoggles1", "click Popup_ServerSelect.OnClick_ServerConnect");
        Game.Until(() => Object.FindObjectOfType<GameProc>().isReady);
        Assert.Equal(ClientInfo.SERVER.Korea, ClientInfo.instance.serverinfo);

        // the next start signs in again on its own, on the same server
        Game.Boot(sameDevice: true, sameServer: true);
        Game.ToLogin();
        Game.Until(() => Object.FindObjectOfType<GameProc>().isReady);
        Assert.Equal(ClientInfo.SERVER.Korea, ClientInfo.instance.serverinfo);
        // A remembered route and server sign in with no picker shown.
        Assert.DoesNotContain("servertoggles", Game.Screen());
    }

    [Theory]
    [InlineData("click AccountManager.Connect_Facebook")]
    [InlineData("click AccountManager.Connect_GameCenterSignin")]
    [InlineData("click AccountManager.Connect_GuestSignin\nclick PopUpDialogue.OnClickYes")]
    public void EachSignInRouteReachesTheGame(string route)
    {
        Game.Boot();
        Game.ToLogin();
        // The guest route is two commands, the sign-in and the yes to its question, so the routes
        // are split on line breaks.
        Game.Do(route.Split('\n'));
        Game.Do("wait 1", "tap Popup_ServerSelect/serverobj/servertoggles0", "click Popup_ServerSelect.OnClick_ServerConnect");
        Game.Until(() => Object.FindObjectOfType<GameProc>().isReady);
        // An account token set by the server's answer shows the route really signed in.
        Assert.False(string.IsNullOrEmpty(LogNetworkController.instance.accountToken));
    }

    [Fact]
    public void SignUpChecksThePasswordsThenTheAccountSignsIn()
    {
        Game.Boot();
        Game.ToLogin();
        // The two password fields differ, a against b, so the sign-up is refused before anything
        // reaches the server.
        Game.Do("click AccountManager.GoSingUp", "type AccountManager.input_signup_Id me@example.com",
            "type AccountManager.input_signup_password a", "type AccountManager.input_signup_password_confirm b",
            "click AccountManager.RequestSignUp");
        Assert.Contains("The password is wrong.", Game.Screen());

        // With the confirmation matching, the sign-up goes through and the new account signs in on
        // the first server.
        Game.Do("click PopUpDialogue.OnClickConfirm", "type AccountManager.input_signup_password_confirm a",
            "click AccountManager.RequestSignUp", "wait 1", "tap Popup_ServerSelect/serverobj/servertoggles0",
            "click Popup_ServerSelect.OnClick_ServerConnect", "wait 2");
        Assert.DoesNotContain("PopUpSingUp", Game.Screen());

        // the same id again is refused, and says so
        Game.Do("click AccountManager.RequestSignUp", "wait 2");
        Assert.Contains("already", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm");

        // the sign-up's account takes the typed password
        Game.Do("type AccountManager.input_signin_id me@example.com", "type AccountManager.input_signin_password a", "click AccountManager.RequestSignIn");
        Game.Until(() => Object.FindObjectOfType<GameProc>().isReady);
    }

    [Fact]
    public void RefusedSignInSaysWhyAndForgetsTheRouteAndServer()
    {
        Game.Boot();
        Game.ToLogin();
        // An id the server does not know: the refusal is shown after the server is picked.
        Game.Do("type AccountManager.input_signin_id nobody@example.com", "type AccountManager.input_signin_password x",
            "click AccountManager.RequestSignIn", "wait 1", "tap Popup_ServerSelect/serverobj/servertoggles0",
            "click Popup_ServerSelect.OnClick_ServerConnect", "wait 2");
        Assert.Contains("This account does not exist.", Game.Screen());
        Assert.False(PlayerPrefs.HasKey("ServerUrl"));
        // GetInt gives 0 for a missing key, so this holds whether sstype was deleted or set to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("sstype"));
        Assert.Equal(ClientInfo.SERVER.None, ClientInfo.instance.serverinfo);
    }

    [Fact]
    public void SyncAfterSignInFillsTheDataAndOpensTheTimeline()
    {
        Game.Boot();
        Game.SignIn();
        // A new account's starting data; the other test files count from these values, such as
        // 100000 gold and 4 heroes.
        TheLogData.UserInfo user = Data.Data_UserInfo;
        Assert.Equal("Captain1", user.name.Value);
        Assert.Equal(100000, user.gold.Value);
        Assert.Equal(500, user.diamond.Value);
        Assert.Equal(5, user.GetItemCount(41));
        Assert.Equal(4, Data.Data_HeroList.HeroDic.Count);
        Assert.Single(Data.Data_Ship.dicShips);
        Assert.Single(Data.Data_TeamBattle.TeamDic);
        Assert.Single(Data.Data_TeamTrade.TeamDic);
        Assert.Single(Data.Data_TeamExplore.TeamDic);
        Assert.NotNull(Data.Data_PurchaseInfo.GetPurchaseInfo("com.example.thelog.dia_100"));
        Assert.Equal(GameProc.TAB.TIMELINE, Object.FindObjectOfType<GameProc>().Tab);
        Assert.Contains("TimeLineManager/TimeLine_Local/TLLM_Local", Game.Screen());
        Assert.Empty(PlayerLoop.errors);
    }

    [Fact]
    public void LocalSaveBelongsToTheAccountThatSignedIn()
    {
        Game.Boot();
        Game.SignIn();
        Assert.Equal("local-google-player", Data.AccountInfo);
        Assert.True(ES2.Exists("lsdata?tag=timeline"));
        Assert.True(ES2.Exists("lsdata?tag=shop"));
        // A marker of this test's own, to tell afterwards whether the local saves were kept or
        // cleared.
        ES2.Save("kept", "lsdata?tag=marker");

        // the same account keeps its local data
        Game.Boot(sameDevice: true, sameServer: true);
        Game.ToLogin();
        Game.Until(() => Object.FindObjectOfType<GameProc>().isReady);
        Assert.True(ES2.Exists("lsdata?tag=marker"));

        // another account clears it
        PlayerPrefs.DeleteKey("sstype");
        Game.Boot(sameDevice: true, sameServer: true);
        Game.ToLogin();
        Game.Do("click AccountManager.Connect_Facebook");
        Game.Until(() => Object.FindObjectOfType<GameProc>().isReady);
        Assert.Equal("local-facebook-player", Data.AccountInfo);
        Assert.False(ES2.Exists("lsdata?tag=marker"));
    }

    [Fact]
    public void SecureValueChangeRedrawsItsLabels()
    {
        Game.Boot();
        Game.SignIn();
        // The hero tab fills the list with HeroItem rows, one of which shows this hero's level.
        Game.Do("click GameProc.SetTabAs HERO", "wait 1");
        TheLogData.Hero hero = Data.Data_HeroList.HeroDic.Values.First();
        HeroItem item = Object.FindObjectsOfType<HeroItem>().First(i => i.UID == hero.UID.Value);
        // No wait comes between setting the value and reading the label, so the redraw happens as
        // the value changes.
        hero.level.Value = 7;
        Assert.Equal(7, hero.level.Value);
        Assert.Equal("7", item.lblLv.text);
    }

    [Fact]
    public void TextsComeFromTheSystemTextTable()
    {
        Game.Boot();
        Game.ToLogin();
        Assert.Equal("Battle", Singleton<LocalizeSystem>.instance.GetSystemText("Battle"));
        // A key the SystemText table lacks gives an empty string rather than the key.
        Assert.Equal("", Singleton<LocalizeSystem>.instance.GetSystemText("NoSuchKey"));
    }

    [Fact]
    public void DialoguesQueueAnswerByNameAndTheBackKeyClosesTheTopPopup()
    {
        Game.Boot();
        Game.ToLogin();
        // The web image viewer is closed twice first so its popups do not sit above the dialogues
        // checked here.
        Game.Do("click PopupWebImageViewer.OnClickClose", "wait 1", "click PopupWebImageViewer.OnClickClose");
        // A dialogue queued before the guest route's question is shown first; the question waits
        // until it is confirmed.
        PopUpDialogue.instance.AddDialogueParameter(new DialogueParameter { type = DIALOGUE_TYPE.CONFIRM_ONLY, message = "first" });
        // the guest route asks yes or no, and the answer goes to AccountManager.Request_GuestSignin
        Game.Do("click AccountManager.Connect_GuestSignin");
        Assert.Contains("\"first\"", Game.Screen());
        Assert.DoesNotContain("guest", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickConfirm", "wait 1");
        Assert.Contains("guest", Game.Screen());
        Game.Do("click PopUpDialogue.OnClickYes", "wait 1");
        Assert.Contains("servertoggles0", Game.Screen());
        Game.Do("tap Popup_ServerSelect/serverobj/servertoggles0", "click Popup_ServerSelect.OnClick_ServerConnect");
        Game.Until(() => Object.FindObjectOfType<GameProc>().isReady);

        // the back key waits for the tutorial to be over
        Game.Do("click Popup_Mail.Request_Open", "wait 1", "key Escape", "wait 1");
        // The screen lists the open popups top first; the mail popup is still open because the
        // tutorial is not over.
        Assert.Contains("open popups (top first): Popup_Mail", Game.Screen());
        Game.FinishTutorial();
        Game.Do("key Escape", "wait 1");
        Assert.DoesNotContain("open popups", Game.Screen());

        // With the tutorial finished, the back key closes the top popup at once.
        Game.Do("click Popup_Mail.Request_Open", "wait 1");
        Assert.Contains("open popups (top first): Popup_Mail", Game.Screen());
        Game.Do("key Escape", "wait 1");
        Assert.DoesNotContain("open popups", Game.Screen());
    }
}
