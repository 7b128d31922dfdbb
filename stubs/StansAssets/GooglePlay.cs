// Stand-in for Stan's Assets' Google Play services (sign-in, tokens, achievements, share,
// AdMob rewarded video, cloud messaging). Sign-in succeeds at once with a device-local player;
// its token is one the server stand-in accepts. Achievements, shares and ads are recorded; a
// rewarded video is reported watched.
using System;
using UnityEngine;
using UnityEngine.Standin;

public class GooglePlayerTemplate
{
    public string playerId { get; internal set; }

    public string name { get; internal set; }
}

public class GooglePlayConnection : SA.Common.Pattern.Singleton<GooglePlayConnection>
{
    public static Action ActionPlayerConnected = delegate { };
    public static Action ActionPlayerDisconnected = delegate { };

    public bool IsConnected { get; private set; }

    public void Connect()
    {
        // Connects at once with no sign-in screen and cannot fail, where the real Google Play
        // sign-in may ask the user and may fail.
        IsConnected = true;
        PlayerLoop.Post(() => ActionPlayerConnected());
    }

    public void Disconnect()
    {
        IsConnected = false;
        PlayerLoop.Post(() => ActionPlayerDisconnected());
    }
}

public class GooglePlayManager : SA.Common.Pattern.Singleton<GooglePlayManager>
{
    public static Action<string> ActionOAuthTokenLoaded = delegate { };

    public GooglePlayerTemplate player { get; } = new GooglePlayerTemplate { playerId = "local-google-player", name = "Local Player" };

    public void LoadToken()
    {
        PlayerLoop.Post(() => ActionOAuthTokenLoaded("google-token:" + player.playerId));
    }

    public void UnlockAchievementById(string achievementId)
    {
        Record.Add("Achievement", achievementId);
    }

    public void ShowAchievementsUI()
    {
        Record.Add("ShowUI", "achievements");
    }

    public void ShowLeaderBoardsUI()
    {
        Record.Add("ShowUI", "leaderboards");
    }
}

public class GoogleCloudMessageService : SA.Common.Pattern.Singleton<GoogleCloudMessageService>
{
    public void Init()
    {
    }
}

public static class AndroidSocialGate
{
    public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern = "")
    {
        Record.Add("Share", caption + ": " + message);
    }
}

public static class GoogleMobileAd
{
    public static Action OnRewardedVideoLoaded = delegate { };
    public static Action<int> OnRewardedVideoAdFailedToLoad = delegate { };
    public static Action<string, int> OnRewarded = delegate { };

    public static void Init()
    {
    }

    public static void LoadRewardedVideo()
    {
        PlayerLoop.Post(() => OnRewardedVideoLoaded());
    }

    public static void ShowRewardedVideo()
    {
        // No ad is shown; the reward is posted for the next step, where AdMob grants it only after
        // the user watches the video.
        Record.Add("Ad", "AdMob rewarded video");
        PlayerLoop.Post(() => OnRewarded("reward", 1));
    }
}
