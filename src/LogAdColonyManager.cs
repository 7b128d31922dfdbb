/*
 * Wraps the AdColony plugin for rewarded (V4VC) videos. Start calls Initialize, which configures
 * the app with one zone and hooks the callbacks. ShowVideo records which object and method to
 * notify, then plays the ad. The V4VC result callback messages that object on success. Only one
 * pending target is held at a time.
 */
using UnityEngine;

public class LogAdColonyManager : MonoBehaviour
{
    private GameObject FinishedEventTarget = null;
    private string FinishedEventMethodname = null;

    private string appId = "YOUR_ADCOLONY_APP_ID";
    private string zoneId = "YOUR_ADCOLONY_ZONE_ID";

    void Start()
    {
       Initialize();
    }

    public void Initialize()
    {
        AdColony.Configure("1.0", appId, new string[] { zoneId });
        // Callbacks are assigned, not added, so calling Initialize again replaces them rather than
        // stacking them.
        AdColony.OnVideoStarted = Log_OnVideoStarted;
        AdColony.OnVideoFinished = Log_OnVideoFinished;
        AdColony.OnV4VCResult = Log_OnV4VCResulted;
    }

    void Log_OnVideoStarted()
    {
        Debug.Log("[Ad Colony] : Ad is playing");
    }

    void Log_OnVideoFinished(bool ad_shown)
    {
        Debug.Log("[Ad Colony] : Ad is Finished - " + ad_shown);
    }

    void Log_OnV4VCResulted(bool success, string name, int amount)
    {
        //돈이 들어왔을 때
        if (success && FinishedEventTarget != null && FinishedEventMethodname != string.Empty)
        {
            FinishedEventTarget.SendMessage(FinishedEventMethodname, SendMessageOptions.DontRequireReceiver);
        }

        // The target is cleared after every result, success or not, so one ShowVideo yields at
        // most one message.
        FinishedEventTarget = null;
        FinishedEventMethodname = string.Empty;

    }

    public void ShowVideo(GameObject target, string methodname)
    {
        // When the zone has no ad ready, nothing is stored and no message follows.
        if (AdColony.IsV4VCAvailable(zoneId))
        {
            Debug.Log("[Ad Colony] : Function call 'ShowVideo' Success");
            FinishedEventTarget = target;
            FinishedEventMethodname = methodname;
            AdColony.ShowV4VC(false, zoneId);
        }
        else
        {
            Debug.Log("[Ad Colony] : Function call 'ShowVideo' Fail");
        }
    }

}
