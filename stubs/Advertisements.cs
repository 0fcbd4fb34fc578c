// Stand-in for the Unity Ads service (UnityEngine.Advertisements): ads are ready once initialized
// while the network is reachable; showing one prints its placement and reports it watched to its
// end, as a test-mode ad would.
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

        public static bool isSupported { get { return true; } }

        public static void Initialize(string gameId, bool testMode) { initialized = true; }

        public static bool IsReady() { return IsReady("video"); }

        public static bool IsReady(string placementId)
        {
            return initialized && Application.internetReachability != NetworkReachability.NotReachable;
        }

        public static void Show() { Show("video", new ShowOptions()); }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Ad shown: " + placementId);
            if (options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }
    }
}
