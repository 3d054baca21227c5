/*
 * Wraps the Google Mobile Ads SDK: an interstitial is used before a new game, and the shared
 * rewarded-video instance is used for an extra life. Their close events become the callbacks
 * registered by AdsController. Init loads one ad of each kind, and each successful Play shows the
 * loaded ad and immediately requests the next. A reward flag, cleared by the readiness check and
 * set on completion, decides on close whether the extra-life or new-game callback fires.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleAdsSupport
{
    public bool ShowToast{get;set;}
    private string testDevice = "YOUR_TEST_DEVICE_ID";
    private RewardBasedVideoAd rewardBasedVideo;
    private InterstitialAd interstitialAd;
    private string appId;
    private string interstitialUnitId;
    private string rewardedUnitId;
    /// <summary>
    /// Set by the completion event and cleared by AdsIsReadyRewardBasedVideo; HandleCloseRewardedAd
    /// reads it to choose between the two callbacks.
    /// </summary>
    private bool getReward;

    private Action finishPlayNewGameAD; 
    private Action finishPlayMoreLifeAD;
    

    public GoogleAdsSupport(){
    }

    public void AddFinishPlayNewGameAD(Action method)
    {
        finishPlayNewGameAD = method; 
    }
    public void AddFinishPlayMoreLifeAD(Action method)
    {
        finishPlayMoreLifeAD = method;
    }
    public void Init()
    {
        appId = "YOUR_ADMOB_APP_ID";
        interstitialUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
        rewardedUnitId = "YOUR_ADMOB_REWARDED_UNIT_ID";

        MobileAds.Initialize(appId);

        interstitialAd = new InterstitialAd(interstitialUnitId);
        AdRequest adRequestInterstitial;
        // With toasts on, requests name the test device; every request in this class repeats this
        // choice.
        if(ConfigHost.GetToast())
        {
            adRequestInterstitial = new AdRequest.Builder().AddTestDevice(testDevice).Build();
        }else{
            adRequestInterstitial = new AdRequest.Builder().Build();
        }
        
        interstitialAd.LoadAd(adRequestInterstitial);
        interstitialAd.OnAdClosed += HandleShowResultInterstitialAd;


        // RewardBasedVideoAd.Instance is a singleton, so the handlers added below are attached
        // once here and stay attached across later reloads.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        AdRequest adRequestReward;
        if(ConfigHost.GetToast())
        {
            adRequestReward = new AdRequest.Builder().AddTestDevice(testDevice).Build();
        }else{
            adRequestReward = new AdRequest.Builder().Build();
        }
        rewardBasedVideo.LoadAd(adRequestReward, rewardedUnitId);     
        rewardBasedVideo.OnAdClosed += HandleCloseRewardedAd;
        rewardBasedVideo.OnAdCompleted += HandleShowResultRewardBasedVideo;


    }


    public bool AdsIsReadyInterstitialAd()
    {
        return interstitialAd.IsLoaded();
    }
    public void PlayInterstitialAd()
    {
       
        // After Show, a fresh object replaces the field, gets the close handler and starts
        // loading, so AdsIsReadyInterstitialAd then reports on the next ad. The shown object is
        // released when its own close event fires.
        if (interstitialAd.IsLoaded())
        {
            interstitialAd.Show();
            interstitialAd = new InterstitialAd(interstitialUnitId);
            AdRequest adRequestInterstitial;
            if(ConfigHost.GetToast())
            {
                adRequestInterstitial = new AdRequest.Builder().AddTestDevice(testDevice).Build();
            }else{
                adRequestInterstitial = new AdRequest.Builder().Build();
            }
    
            interstitialAd.OnAdClosed += HandleShowResultInterstitialAd;
            interstitialAd.LoadAd(adRequestInterstitial);
        }
    }
    /// <summary>
    /// Example: the readiness check clears getReward, the video completes and sets it, and closing
    /// then fires the extra-life callback. Closing before completion fires the new-game callback
    /// instead.
    /// </summary>
    private void HandleCloseRewardedAd (object sender, EventArgs args)
	{
		
		if(getReward){
			
			if (finishPlayMoreLifeAD != null)
			{
				finishPlayMoreLifeAD();
			}
		}else{
            
			if (finishPlayNewGameAD != null)
			{
				finishPlayNewGameAD();
			}
		}
	}
    private void HandleShowResultInterstitialAd (object sender, EventArgs args)
	{
        // The closed ad has been replaced by the next one, so it is released here.
        ((InterstitialAd)sender).Destroy();
        // Fires after every interstitial close, however the ad ended.
        if (finishPlayNewGameAD != null)
        {
            finishPlayNewGameAD();
        }
	}

    public bool AdsIsReadyRewardBasedVideo(){
        getReward = false;
        return rewardBasedVideo.IsLoaded();
    }
    /// <summary>
    /// Reloads the same shared instance right after Show instead of creating a new object; nothing
    /// happens if no video is loaded.
    /// </summary>
    public void PlayRewardBasedVideo(){
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
            AdRequest adRequestReward;
            if(ConfigHost.GetToast())
            {
                adRequestReward = new AdRequest.Builder().AddTestDevice(testDevice).Build();
            }else{
                adRequestReward = new AdRequest.Builder().Build();
            }
            rewardBasedVideo.LoadAd(adRequestReward, rewardedUnitId);   
        }
    }
     private void HandleShowResultRewardBasedVideo(object sender, EventArgs args)
	{
			getReward = true;
	}
    

    
}
