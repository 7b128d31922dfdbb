/*
 * Drives a rewarded AdMob video in three steps. PlayRewardVideo stores the object and method to
 * notify and requests a load. The loaded event shows the video at once. The reward event sends the
 * stored message and clears the stored pair.
 */
using UnityEngine;

public class LogAdMobManager : MonoBehaviour
{
    void Start()
    {
        GoogleMobileAd.Init();
        GoogleMobileAd.OnRewardedVideoLoaded += GoogleMobileAd_OnRewardedVideoLoaded;
        GoogleMobileAd.OnRewardedVideoAdFailedToLoad += GoogleMobileAd_OnRewardedVideoFailedToLoad;
        GoogleMobileAd.OnRewarded += GoogleMobileAd_OnRewarded;
    }

    private void GoogleMobileAd_OnRewarded(string arg1, int arg2)
    {
        if(FinishedEventTarget != null && FinishedEventMethodname != string.Empty)
        {
            FinishedEventTarget.SendMessage(FinishedEventMethodname, SendMessageOptions.DontRequireReceiver);
        }

        FinishedEventTarget = null;
        FinishedEventMethodname = string.Empty;
    }

    private void GoogleMobileAd_OnRewardedVideoLoaded()
    {
        GoogleMobileAd.ShowRewardedVideo();
    }

    /// <summary>
    /// A failed load does nothing, so the stored target stays until the next PlayRewardVideo
    /// overwrites it.
    /// </summary>
    private void GoogleMobileAd_OnRewardedVideoFailedToLoad(int error)
    {
    }

    GameObject FinishedEventTarget = null;
    string FinishedEventMethodname = null;

    public void PlayRewardVideo(GameObject target, string methodname)
    {
        FinishedEventTarget = target;
        FinishedEventMethodname = methodname;

        GoogleMobileAd.LoadRewardedVideo();
    }
}
