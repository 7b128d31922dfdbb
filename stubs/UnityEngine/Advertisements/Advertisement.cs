// Stand-in for UnityEngine.Advertisements (Unity Ads): no ad is shown; a video asked for is
// reported finished on the next frame.
using System;
using UnityEngine.Standin;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId)
        {
            initialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return initialized;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Record.Add("Ad", placementId);
            PlayerLoop.Post(() => showOptions?.resultCallback?.Invoke(ShowResult.Finished));
        }
    }
}
