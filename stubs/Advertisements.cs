// Stand-in for the ad service (UnityEngine.Advertisements): shows no ad. Show answers at once with
// the result the host set, Finished unless set.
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
        /// <summary>What the next ad shown ends with.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions options) => options.resultCallback?.Invoke(result);
    }
}
