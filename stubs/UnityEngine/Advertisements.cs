// Stand-in for Unity Ads (UnityEngine.Advertisements): not the ad service. It shows nothing: it logs
// every ad it shows and reports what the viewer did: result, Finished (watched to the end) by default.
// hasAds says whether it has an ad to give.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool hasAds = true;
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady()
        {
            return hasAds;
        }

        public static bool IsReady(string placementId)
        {
            return hasAds;
        }

        public static void Show()
        {
            Show("video", null);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            if (!hasAds)
                return;
            Debug.Log("Unity Ads: " + placementId + " shown");
            if (options != null && options.resultCallback != null)
                options.resultCallback(result);
        }
    }
}
