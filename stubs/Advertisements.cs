// Stand-in for the Unity Ads SDK: its placements are ready once it is initialised, and not again
// after they are shown; a shown ad reports back as when the viewer watches to the end.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements {

    public enum ShowResult {
        Failed,
        Skipped,
        Finished,
    }

    public class ShowOptions {

        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement {

        private static bool sInitialized;
        private static readonly HashSet<string> sShown = new HashSet<string>();

        public static void Initialize(string gameId) {
            Debug.Log("Unity Ads: initialize " + gameId);
            sInitialized = true;
            sShown.Clear();
        }

        public static bool IsReady(string placementId) {
            return sInitialized && !sShown.Contains(placementId);
        }

        public static void Show(string placementId, ShowOptions showOptions) {
            Debug.Log("Unity Ads: show " + placementId);
            sShown.Add(placementId);
            if (showOptions.resultCallback != null) {
                showOptions.resultCallback(ShowResult.Finished);
            }
        }
    }
}
