// Stand-in for the Audience Network SDK's interstitial and rewarded video ads: a load reports back
// on a later frame through the object given to Register, as the SDK does on the main thread; an ad
// is not ready again after it is shown until it is loaded again; a shown ad reports back as when
// the viewer watches to the end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AudienceNetwork {

    public class InterstitialAd {

        private readonly LoadedAd mAd;

        public FBInterstitialAdBridgeCallback InterstitialAdDidLoad;
        public FBInterstitialAdBridgeCallback InterstitialAdDidClose;

        public InterstitialAd(string placementId) {
            mAd = new LoadedAd("interstitial " + placementId);
        }

        public void Register(GameObject gameObject) {
            mAd.Register(gameObject);
        }

        public void LoadAd() {
            mAd.Load(() => {
                if (InterstitialAdDidLoad != null) {
                    InterstitialAdDidLoad();
                }
            });
        }

        public void Show() {
            if (mAd.Show() && InterstitialAdDidClose != null) {
                InterstitialAdDidClose();
            }
        }
    }

    public class RewardedVideoAd {

        private readonly LoadedAd mAd;

        public FBRewardedVideoAdBridgeCallback RewardedVideoAdDidLoad;
        public FBRewardedVideoAdBridgeCallback RewardedVideoAdComplete;
        public FBRewardedVideoAdBridgeCallback RewardedVideoAdDidClose;

        public RewardedVideoAd(string placementId) {
            mAd = new LoadedAd("rewarded video " + placementId);
        }

        public void Register(GameObject gameObject) {
            mAd.Register(gameObject);
        }

        public void LoadAd() {
            mAd.Load(() => {
                if (RewardedVideoAdDidLoad != null) {
                    RewardedVideoAdDidLoad();
                }
            });
        }

        public void Show() {
            if (!mAd.Show()) {
                return;
            }
            if (RewardedVideoAdComplete != null) {
                RewardedVideoAdComplete();
            }
            if (RewardedVideoAdDidClose != null) {
                RewardedVideoAdDidClose();
            }
        }
    }

    // An ad's name, the object that its callbacks run on, and whether it is loaded.
    internal class LoadedAd {

        private readonly string mName;
        private AdHandler mHandler;
        private bool mLoaded;

        internal LoadedAd(string name) {
            mName = name;
        }

        internal void Register(GameObject gameObject) {
            mHandler = gameObject.GetComponent<AdHandler>() ?? gameObject.AddComponent<AdHandler>();
        }

        internal void Load(Action didLoad) {
            Debug.Log("Audience Network: load " + mName);
            mHandler.Post(() => {
                mLoaded = true;
                didLoad();
            });
        }

        // False when the ad is not loaded.
        internal bool Show() {
            if (!mLoaded) {
                return false;
            }
            Debug.Log("Audience Network: show " + mName);
            mLoaded = false;
            return true;
        }
    }

    // Runs the SDK's callbacks on the registered object's next Update.
    internal class AdHandler : MonoBehaviour {

        private readonly List<Action> mPending = new List<Action>();

        internal void Post(Action callback) {
            mPending.Add(callback);
        }

        private void Update() {
            Action[] due = mPending.ToArray();
            mPending.Clear();
            foreach (Action callback in due) {
                callback();
            }
        }
    }
}
