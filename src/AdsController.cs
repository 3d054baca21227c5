/*
 * Routes the game's two ad requests, an interstitial before a new game and a rewarded video for an
 * extra life, to one of three ad networks. It funnels each network's completion back to one
 * callback per kind. Init builds the Unity Ads and AdMob wrappers on every platform, and the
 * Audience Network wrapper only on Android, handing each the private Ask methods as its completion
 * hooks. Readiness checks and Play calls walk the networks in the same order (Unity Ads, then
 * AdMob, then Audience Network) and skip any network switched off in ConfigHost. Init must run
 * before the readiness, play or toast methods are used.
 */
using System;
using UnityEngine;
using TFrame;

public class AdsController
{
    /// <summary>
    /// Lazily created by Instance; the constructor is private, so this is the only instance.
    /// </summary>
    private static AdsController adsController;

    private AdsUnityController adsUnityController;
    private GoogleAdsSupport adsGoogleController;
    private FacebookController adsFacebookController;
    /// <summary>
    /// Refreshed from ConfigHost at the start of each Play call; decides whether an Android toast
    /// names the network that served the ad.
    /// </summary>
    private bool showToast;

    /// <summary>
    /// Single slot: each Add call replaces the previous callback rather than adding to it.
    /// </summary>
    private Action finishPlayNewGameAD; 
    private Action finishPlayMoreLifeAD;

    private AdsController(){
    }
    public void SetToast(){
        // Copies the stored toast setting onto the AdMob wrapper; adsGoogleController is only set
        // by Init, so this must be called after it.
        adsGoogleController.ShowToast = ConfigHost.GetToast();
    }
    public static AdsController Instance()
    {
        if(adsController == null)
        {
            adsController = new AdsController();
        }
        return adsController;
    }

    public void AddFinishPlayNewGameAD(Action method)
    {
        finishPlayNewGameAD = method;
    }
    /// <summary>
    /// Passed to every network in Init and reads the field when it fires, so a finished new-game ad
    /// from any network reaches whatever callback is registered at that moment, not the one present
    /// at Init time.
    /// </summary>
    private void AskFinishPlayNewGameAD()
    {
        if (finishPlayNewGameAD != null)
        {
            finishPlayNewGameAD();
        }
    }
    public void AddFinishPlayMoreLifeAD(Action method)
    {
        finishPlayMoreLifeAD = method;
    }
    private void AskFinishPlayMoreLifeAD()
    {
        if (finishPlayMoreLifeAD != null)
        {
            finishPlayMoreLifeAD();
        }
    }

    public void Init()
    {
        adsUnityController = new AdsUnityController();
        adsUnityController.Init();
        // Handing over the Ask methods rather than the callback itself lets the game register or
        // swap callbacks after Init.
        adsUnityController.AddFinishPlayNewGameAD(AskFinishPlayNewGameAD);
        adsUnityController.AddFinishPlayMoreLifeAD(AskFinishPlayMoreLifeAD);

        adsGoogleController = new GoogleAdsSupport();
        Debug.Log("Admob"+adsGoogleController);
        adsGoogleController.Init();
        adsGoogleController.AddFinishPlayNewGameAD(AskFinishPlayNewGameAD);
        adsGoogleController.AddFinishPlayMoreLifeAD(AskFinishPlayMoreLifeAD);

        if(Application.platform == RuntimePlatform.Android){
            // Needs a FacebookController already present in the loaded scene; otherwise
            // FindObjectOfType returns null and the Init call on the next line throws.
            adsFacebookController = GameObject.FindObjectOfType<FacebookController>();
            adsFacebookController.Init();
            adsFacebookController.AddFinishPlayNewGameAD(AskFinishPlayNewGameAD);
            adsFacebookController.AddFinishPlayMoreLifeAD(AskFinishPlayMoreLifeAD);
        }
        
    }

    /// <summary>
    /// Returns true as soon as any enabled network has an interstitial loaded. It checks the same
    /// networks in the same order as PlayNewGameAD, so a true result means PlayNewGameAD will show
    /// something unless the load state changes in between.
    /// </summary>
    public bool AdsIsReadyNewGameAD()
    {
        if(ConfigHost.GetUnityAds()){
            if(adsUnityController.AdsIsReadyNewGameAD()){
            return true;
            }
        }
        if(ConfigHost.GetAdmob()){
            if(adsGoogleController.AdsIsReadyInterstitialAd()){
            return true;
            }
        }
        if(ConfigHost.GetAudience()){
            if(Application.platform == RuntimePlatform.Android){
                if(adsFacebookController.AdsIsReadyNewGameAD()){
                    return true;
                }
            }
        }
        
        return false;
    }
    public void PlayNewGameAD()
    {
        // Example: Unity Ads is enabled but not loaded, and AdMob is enabled and loaded. The first
        // branch fails, AdMob plays, and the toast key is toast_play_Admob. If no branch matches,
        // nothing is shown and no completion callback fires.
        showToast = ConfigHost.GetToast();
        if(ConfigHost.GetUnityAds() && adsUnityController.AdsIsReadyNewGameAD()){
            adsUnityController.PlayNewGameAD();
            if(Application.platform == RuntimePlatform.Android && showToast){
                PlatformFactory.GetPlatform().Toast(L10nManager.Instance.GetString("toast_play_unityAds"));
            }
        }else if(ConfigHost.GetAdmob() && adsGoogleController.AdsIsReadyInterstitialAd()){
            adsGoogleController.PlayInterstitialAd();
            if(Application.platform == RuntimePlatform.Android && showToast){
                PlatformFactory.GetPlatform().Toast(L10nManager.Instance.GetString("toast_play_Admob"));
            }
        }else if(ConfigHost.GetAudience() && Application.platform == RuntimePlatform.Android && adsFacebookController.AdsIsReadyNewGameAD()){
            adsFacebookController.PlayNewGameAD();
            if(Application.platform == RuntimePlatform.Android && showToast){
                PlatformFactory.GetPlatform().Toast(L10nManager.Instance.GetString("toast_play_Facebook"));
            }
        }
    }

    /// <summary>
    /// Uses each network's rewarded-video readiness. When the AdMob or Audience Network check is
    /// reached, it also clears that wrapper's reward flag.
    /// </summary>
    public bool AdsIsReadyMoreLifeAD()
    {
        if(ConfigHost.GetUnityAds()){
            if(adsUnityController.AdsIsReadyMoreLifeAD()){
            return true;
            }
        }
        if(ConfigHost.GetAdmob()){
            if(adsGoogleController.AdsIsReadyRewardBasedVideo()){
            return true;
            }
        }
        if(ConfigHost.GetAudience()){
            if(Application.platform == RuntimePlatform.Android){
                if(adsFacebookController.AdsIsReadyMoreLifeAD()){
                    return true;
                }
            }
        }
        
        
        return false;
    }
    public void PlayMoreLifeAD()
    {
        showToast = ConfigHost.GetToast();
        // The readiness calls in these conditions clear the AdMob and Audience Network reward
        // flags just before that network's video plays, so a completion left over from an earlier
        // video is not counted for this one.
        if(ConfigHost.GetUnityAds() && adsUnityController.AdsIsReadyMoreLifeAD()){
            adsUnityController.PlayMoreLifeAD();
            if(Application.platform == RuntimePlatform.Android && showToast){
                PlatformFactory.GetPlatform().Toast(L10nManager.Instance.GetString("toast_play_unityAds"));
            }
        }else if(ConfigHost.GetAdmob() && adsGoogleController.AdsIsReadyRewardBasedVideo()){
            adsGoogleController.PlayRewardBasedVideo();
            if(Application.platform == RuntimePlatform.Android && showToast){
                PlatformFactory.GetPlatform().Toast(L10nManager.Instance.GetString("toast_play_Admob"));
            }
        }else if(ConfigHost.GetAudience() && Application.platform == RuntimePlatform.Android && adsFacebookController.AdsIsReadyMoreLifeAD()){
            adsFacebookController.PlayMoreLifeAD();
            if(Application.platform == RuntimePlatform.Android && showToast){
                PlatformFactory.GetPlatform().Toast(L10nManager.Instance.GetString("toast_play_Facebook"));
            }
        }
    }


}
