// Stand-in for the Unity Ads service: always ready; the interstitial only logs that it was shown, and a rewarded
// ad reports Finished unless a test's own call sets resultForTests to Skipped or Failed.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static ShowResult resultForTests = ShowResult.Finished;

        public static bool IsReady() { return true; }

        public static bool IsReady(string placementId) { return true; }

        public static void Show() { Debug.Log("Advertisement: an ad was shown"); }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Advertisement: " + placementId + " was shown, " + resultForTests);
            if (options != null && options.resultCallback != null) options.resultCallback(resultForTests);
        }
    }
}
