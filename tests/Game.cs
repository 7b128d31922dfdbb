using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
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

    // a new run of the program on a new device (empty local save); a new server unless kept
    public static void Boot(bool sameDevice = false, bool sameServer = false, Action<GameServer> prepare = null)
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
        PlayerLoop.Boot(0);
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
