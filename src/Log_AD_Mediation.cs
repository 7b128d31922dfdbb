/*
 * Adds an AdMob manager to its own GameObject at Start and requests rewarded videos that report
 * back to its OnVideoFinished.
 */
using UnityEngine;

public class Log_AD_Mediation : MonoBehaviour {

    LogAdMobManager admob;

    void Start()
    {
        admob = gameObject.AddComponent<LogAdMobManager>();
    }

    public void PlayRewardVideo()
    {
        if (admob != null)
        {
            admob.PlayRewardVideo(this.gameObject, "OnVideoFinished");
        }
    }

    public void OnVideoFinished()
    {
        
    }
}
