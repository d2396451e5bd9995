// Stand-in for Unity Ads (UnityEngine.Advertisements): ready once initialized; a shown video finishes.
using System;

namespace UnityEngine.Advertisements
{
    /// <summary>
    /// Initialize makes every placement ready at once; Show calls back immediately with Finished,
    /// or Failed before Initialize, playing nothing.
    /// </summary>
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool initialized;

        static Advertisement()
        {
            EngineHost.Resetting += () => initialized = false;
        }

        public static void Initialize(string gameId)
        {
            initialized = true;
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static bool IsReady(string placementId)
        {
            return initialized;
        }

        public static void Show(ShowOptions options)
        {
            Show(null, options);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = initialized ? ShowResult.Finished : ShowResult.Failed;
            AndroidDevice.Ad("unity video " + (placementId ?? "default") + ": " + result);
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }
    }
}
