// Stand-in for the AdColony ads SDK: a configured zone always has a rewarded video, which is
// reported started, finished and rewarded on the next frame. Nothing is shown.
using System.Linq;
using UnityEngine.Standin;

public static class AdColony
{
    public delegate void VideoStartedDelegate();

    public delegate void VideoFinishedDelegate(bool ad_shown);

    public delegate void V4VCResultDelegate(bool success, string name, int amount);

    public static VideoStartedDelegate OnVideoStarted;
    public static VideoFinishedDelegate OnVideoFinished;
    public static V4VCResultDelegate OnV4VCResult;
    static string[] zones = new string[0];

    public static void Configure(string app_version, string app_id, params string[] zone_ids)
    {
        zones = zone_ids;
    }

    public static bool IsV4VCAvailable(string zone_id)
    {
        return zones.Contains(zone_id);
    }

    public static bool ShowV4VC(bool popup_result, string zone_id)
    {
        if (!IsV4VCAvailable(zone_id))
            return false;
        Record.Add("Ad", "AdColony " + zone_id);
        PlayerLoop.Post(() =>
        {
            OnVideoStarted?.Invoke();
            OnVideoFinished?.Invoke(true);
            OnV4VCResult?.Invoke(true, "reward", 1);
        });
        return true;
    }
}
