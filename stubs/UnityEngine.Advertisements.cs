// Stand-in for the Unity Ads service (namespace UnityEngine.Advertisements), not the service itself:
// no ad network is reached; every placement is ready once initialized, and a shown ad prints its
// placement and reports that it finished.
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
        static bool initialized;

        public static void Initialize(string gameId, bool testMode) => initialized = true;

        public static bool IsReady(string placementId) => initialized;

        public static void Show(string placementId) => Show(placementId, new ShowOptions());

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Ad " + placementId);
            showOptions.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
