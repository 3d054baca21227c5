// Stand-in for the AdMob SDK: an ad is ready once it is loaded, and not again after it is shown
// until it is loaded again; a shown ad reports back as when the viewer watches to the end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api {

    public class AdRequest {

        private readonly List<string> mTestDevices;

        private AdRequest(List<string> testDevices) {
            mTestDevices = testDevices;
        }

        public override string ToString() {
            return "test devices [" + string.Join(", ", mTestDevices) + "]";
        }

        public class Builder {

            private readonly List<string> mTestDevices = new List<string>();

            public Builder AddTestDevice(string deviceId) {
                mTestDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build() {
                return new AdRequest(mTestDevices);
            }
        }
    }

    public static class MobileAds {

        public static void Initialize(string appId) {
            Debug.Log("AdMob: initialize " + appId);
        }
    }

    public class InterstitialAd {

        private readonly string mAdUnitId;
        private bool mLoaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) {
            mAdUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) {
            Debug.Log("AdMob: load interstitial " + mAdUnitId + " for " + request);
            // Ready at once here, while the AdMob SDK loads over the network and reports the
            // result later through its events.
            mLoaded = true;
        }

        public bool IsLoaded() {
            return mLoaded;
        }

        public void Show() {
            Debug.Log("AdMob: show interstitial " + mAdUnitId);
            mLoaded = false;
            // Raised inside Show, at once, whereas AdMob raises it only when the viewer dismisses
            // the ad.
            if (OnAdClosed != null) {
                OnAdClosed(this, EventArgs.Empty);
            }
        }

        public void Destroy() {
            Debug.Log("AdMob: destroy interstitial " + mAdUnitId);
            mLoaded = false;
        }
    }

    public class RewardBasedVideoAd {

        private static readonly RewardBasedVideoAd sInstance = new RewardBasedVideoAd();
        private string mAdUnitId;
        private bool mLoaded;

        public event EventHandler<EventArgs> OnAdCompleted;
        public event EventHandler<EventArgs> OnAdClosed;

        public static RewardBasedVideoAd Instance {
            get { return sInstance; }
        }

        public void LoadAd(AdRequest request, string adUnitId) {
            Debug.Log("AdMob: load rewarded video " + adUnitId + " for " + request);
            mAdUnitId = adUnitId;
            mLoaded = true;
        }

        public bool IsLoaded() {
            return mLoaded;
        }

        public void Show() {
            Debug.Log("AdMob: show rewarded video " + mAdUnitId);
            mLoaded = false;
            if (OnAdCompleted != null) {
                OnAdCompleted(this, EventArgs.Empty);
            }
            if (OnAdClosed != null) {
                OnAdClosed(this, EventArgs.Empty);
            }
        }
    }
}
