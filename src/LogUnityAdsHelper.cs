/*
 * Shows a Unity Ads rewarded video and sends a stored message to the requesting object only when
 * the player watches it to the end. ShowRewardedAd records the target and passes HandleShowResult
 * as the result callback. That callback logs the outcome and clears the target for every result.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class LogUnityAdsHelper : MonoBehaviour
{
    private const string log_rewarded_video_id = "rewardedVideo";

    private long resultReward;

    private GameObject FinishedEventTarget = null;
    private string FinishedEventMethodname = null;

    void Start()
    {
        Initialize();
    }

    public void Initialize()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    }

    public void ShowRewardedAd(GameObject target, string methodname)
    {
        // If the placement isn't ready, the call does nothing and stores no target, so the caller
        // gets no message.
        if (Advertisement.IsReady(log_rewarded_video_id))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            FinishedEventTarget = target;
            FinishedEventMethodname = methodname;

            Advertisement.Show(log_rewarded_video_id, options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                if (FinishedEventTarget != null && FinishedEventMethodname != string.Empty)
                {
                    FinishedEventTarget.SendMessage(FinishedEventMethodname, SendMessageOptions.DontRequireReceiver);
                }
                break;

            // Skipped and Failed only log; the reward message is sent only for Finished.
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;

            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }

        FinishedEventTarget = null;
        FinishedEventMethodname = string.Empty;
    }
}
