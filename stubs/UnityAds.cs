// Stand-in for Unity Ads (UnityEngine.Advertisements): no network and no ads drawn. After Initialize with
// a game id an ad is ready, unless hasAds is set false; a view ends as viewerResult says. Only the members that src/ calls.
using System;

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
        // Settings: whether the network has an ad to give, and how the viewer watches it.
        public static bool hasAds = true;
        public static ShowResult viewerResult = ShowResult.Finished;

        public static bool isSupported
        {
            get { return true; }
        }

        public static bool isInitialized { get; set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = !string.IsNullOrEmpty(gameId);
        }

        public static bool IsReady()
        {
            return isInitialized && hasAds;
        }

        public static bool IsReady(string placementId)
        {
            return IsReady();
        }

        public static void Show()
        {
            Show("the default placement", null);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads shows an ad at " + placementId);
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(viewerResult);
            }
        }
    }
}
