// Stand-in for the Umeng analytics SDK: each analytics call is logged, and JSONNode hands the text
// to System.Text.Json.
using System.Text.Json.Nodes;
using UnityEngine;

namespace Umeng {

    public static class Analytics {

        /// <summary>
        /// These calls only log here, while the Umeng SDK reports them to its analytics service.
        /// </summary>
        public static void onPause() {
            Debug.Log("Umeng.Analytics.onPause");
        }

        public static void onResume() {
            Debug.Log("Umeng.Analytics.onResume");
        }

        public static void onKillProcess() {
            Debug.Log("Umeng.Analytics.onKillProcess");
        }

        public static void Event(string eventId) {
            Debug.Log("Umeng.Analytics.Event " + eventId);
        }
    }

    public class JSONNode {

        private readonly JsonNode mNode;

        private JSONNode(JsonNode node) {
            mNode = node;
        }

        public static JSONNode Parse(string aJSON) {
            return new JSONNode(JsonNode.Parse(aJSON));
        }

        public override string ToString() {
            return mNode == null ? "null" : mNode.ToJsonString();
        }
    }
}
