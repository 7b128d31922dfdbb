using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.Json.Nodes;
using GameServerStandin;
using Start;
using UnityEngine.Standin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game as the start runs it: a fresh run of the program on the scenes the start builds, with
// the server stand-in on a free loopback port, driven by the start's typed lines.
static class Game
{
    public static GameServer server;

    // a new run of the program on a new device (empty local save); a new server unless kept; the
    // scene of that build index first, as the start's command line gives it
    public static void Boot(bool sameDevice = false, bool sameServer = false, Action<GameServer> prepare = null, int scene = 0)
    {
        PlayerLoop.Reset();
        // a new process: the popup stack is static
        ((Stack<PopUpPanel>)typeof(PopUpPanel).GetField("popUpPanels", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
        if (!sameDevice)
            Environment.SetEnvironmentVariable("THELOG_DATA_PATH", Directory.CreateTempSubdirectory("thelog").FullName);
        if (!sameServer || server == null)
        {
            server?.Stop();
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Environment.SetEnvironmentVariable("THELOG_SERVER", "127.0.0.1:" + port);
            server = GameServer.Start();
        }
        prepare?.Invoke(server);
        Scenes.Register();
        PlayerLoop.Boot(scene);
    }

    public static string Do(params string[] lines)
    {
        return string.Join("\n", lines.Select(Commands.Execute));
    }

    public static string Screen()
    {
        return Commands.Execute("screen");
    }

    public static void Until(Func<bool> condition, float seconds = 60)
    {
        Assert.True(PlayerLoop.RunUntil(condition, seconds), "timed out");
    }

    // the loading scene is through and the main scene's login shows
    public static void ToLogin()
    {
        Until(() => Scene.loadedIndex == 1 && UnityEngine.Object.FindObjectOfType<AccountManager>() != null);
        Do("wait 1");
    }

    // the player goes through the new account's tutorial, step by step as the screens report
    public static void FinishTutorial()
    {
        for (int step = 1; step > 0; )
        {
            int next = Singleton<CSVDataManager>.instance.GetTutorialText(step).next_id;
            Singleton<TutorialManager>.instance.Check(step);
            step = next;
        }
        Do("wait 2");
        Assert.False(Singleton<TutorialManager>.instance.isActive);
    }

    // the news a refresh can bring: only these events of event_list_client
    public static Action<GameServer> Events(params int[] ids)
    {
        return s => s.data.Set("event_list_client", new JsonArray(s.data.Rows("event_list_client")
            .Where(r => ids.Contains(GameData.Int(r, "id"))).Select(r => r.DeepClone()).ToArray()));
    }

    // the player puts a hero and the ship into the team of that kind (0 battle, 1 trade, 2
    // exploration), sends it to sea, and takes it into the dungeon the timeline offers (a run
    // that Boot prepared with Events(gate))
    public static void EnterDungeon(int kind)
    {
        string list = "TeamManager/list_" + new[] { "battle", "trade", "explore" }[kind] + "/parentOpenTable/slot0";
        Do("tap GameProc/bottomMenuButtons2", "wait 1", "tap TeamManager/topMenuButtons" + kind, "wait 1", "tap " + list, "wait 1");
        int ship = Singleton<TheLog_DataManager>.instance.Data_Ship.dicShips.Keys.First();
        if (UnityEngine.Object.FindObjectOfType<PopUpTeamDetail>().CurTeam.shipid != ship)
            Do("click PopUpTeamDetail.SelectShip " + ship, "wait 1");
        // the cheapest hero fits the ship
        int cheapest = Singleton<TheLog_DataManager>.instance.Data_HeroList.HeroDic.Values.OrderBy(h => h.cost.Value).First().UID.Value;
        Do("click PopUpTeamDetail.OnSelectHero " + cheapest, "wait 1", "click PopUpTeamDetail.OnClickBtnFunction", "wait 1", "click PopUpDialogue.OnClickYes", "wait 2");
        Do("tap GameProc/bottomMenuButtons0", "wait 1", "click TimeLineManager.doAction Top", "wait 1");
        Do("tap TimeLineManager/TimeLine_Local/TLLM_Local/table/itemPrefab(Clone)/tlobj_selectbtns/table/btnprefab(Clone)", "wait 1");
        Do("click TimeLineManager.doAction Top", "wait 3");
    }

    // the accounts the server stand-in holds, in the order they came
    public static List<Account> Accounts
    {
        get { return (List<Account>)typeof(GameServer).GetField("accounts", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(server); }
    }

    // another captain signs in with Facebook on the Global server, once the game is ready
    public static void SignInWithFacebook()
    {
        ToLogin();
        Do("click AccountManager.Connect_Facebook", "wait 1", "tap Popup_ServerSelect/serverobj/servertoggles0", "click Popup_ServerSelect.OnClick_ServerConnect");
        Until(() => UnityEngine.Object.FindObjectOfType<GameProc>().isReady);
        Do("wait 3");
    }

    // a new run signed in with Google, through the tutorial where it shows
    public static void SignedIn(bool sameDevice = false, bool sameServer = false, Action<GameServer> prepare = null)
    {
        Boot(sameDevice, sameServer, prepare);
        SignIn();
        if (Singleton<TutorialManager>.instance.isActive)
            FinishTutorial();
    }

    // signs in with Google on the Global server and waits for the sync
    public static void SignIn()
    {
        ToLogin();
        // the notices first
        while (UnityEngine.Object.FindObjectOfType<PopupWebImageViewer>().isOpen)
            Do("click PopupWebImageViewer.OnClickClose", "wait 1");
        Do("click AccountManager.Get_GoogleToken", "wait 1", "tap Popup_ServerSelect/serverobj/servertoggles0", "click Popup_ServerSelect.OnClick_ServerConnect");
        Until(() => Singleton<TheLog_DataManager>.instance.Data_HeroList.HeroDic.Count > 0 && Singleton<TheLog_DataManager>.instance.Data_Ship.dicShips.Count > 0);
        Do("wait 3");
    }
}
