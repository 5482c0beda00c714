// Plain stand-in for the Unity Ads SDK (namespace UnityEngine.Advertisements), an ad service
// that is not rebuilt: no video is ever ready unless a test's own call says so, and each call
// logs what it was asked.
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
        /// <summary>Set only by a test.</summary>
        public static bool ready;
        /// <summary>What Show hands the callback; set only by a test.</summary>
        public static ShowResult result = ShowResult.Failed;

        public static void Initialize(string gameId, bool testMode)
        {
            Debug.Log("[Unity Ads] Initialize " + gameId);
        }

        public static bool IsReady()
        {
            Debug.Log("[Unity Ads] IsReady: " + ready);
            return ready;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("[Unity Ads] Show: " + result);
            options?.resultCallback?.Invoke(result);
        }
    }
}
