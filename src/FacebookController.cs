/*
 * MonoBehaviour that wraps Audience Network's interstitial and rewarded-video ads and tracks their
 * readiness in its own flags. Load handlers set the flags, and each show clears them.
 * AdsController finds this object and calls Init on Android. Closing an interstitial fires the
 * new-game callback. Closing a rewarded video fires the extra-life callback only if a completion
 * event arrived after the last readiness check, and the new-game callback otherwise.
 */
using AudienceNetwork;
using UnityEngine;
using System;

public class FacebookController : MonoBehaviour {

	private AudienceNetwork.InterstitialAd interstitialAd;
	private RewardedVideoAd rewardedVideo;

 	private bool isReadyInterstitialAd;
	private bool isReadyRewardedVideo;

	/// <summary>
	/// Set by the rewarded-video completion event and cleared by AdsIsReadyMoreLifeAD; the close
	/// handler reads it to choose which callback to fire.
	/// </summary>
	private bool getReward;
	private Action finishPlayNewGameAD; 
    private Action finishPlayMoreLifeAD;


	
	/// <summary>
	/// Kept across scene loads so the ad objects registered to this gameObject and their handlers
	/// stay alive.
	/// </summary>
	private void Awake() {
        DontDestroyOnLoad(gameObject);
    }

	public void AddFinishPlayNewGameAD(Action method)
    {
        finishPlayNewGameAD = method;
    }
    private void AskFinishPlayNewGameAD()
    {
        if (finishPlayNewGameAD != null)
        {
            finishPlayNewGameAD();
        }
    }
	/// <summary>
	/// Example: AdsIsReadyMoreLifeAD clears the flag, the video plays to the end so the completion
	/// handler sets it, and on close the extra-life callback runs. If the player closes early, the
	/// flag stays false and the new-game callback runs instead.
	/// </summary>
	private void AskCloseMoreLifeAD()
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
    public void AddFinishPlayMoreLifeAD(Action method)
    {
        finishPlayMoreLifeAD = method;
    }
    private void AskFinishPlayMoreLifeAD()
    {	
			getReward = true;
    }

	public void Init()
	{
		//newgame
        interstitialAd = new AudienceNetwork.InterstitialAd ("YOUR_INTERSTITIAL_PLACEMENT_ID");
		interstitialAd.Register (this.gameObject);
        interstitialAd.InterstitialAdDidLoad = () => {
                    isReadyInterstitialAd = true;
        };
		interstitialAd.LoadAd ();
        
		
		
		isReadyInterstitialAd = false;
		// The ready flag starts false and becomes true only once the load handler set above runs.
		interstitialAd.InterstitialAdDidClose += AskFinishPlayNewGameAD;
		
        rewardedVideo = new RewardedVideoAd("YOUR_REWARDED_VIDEO_PLACEMENT_ID");
		
		rewardedVideo.Register (this.gameObject);
		rewardedVideo.RewardedVideoAdDidLoad = () => {
				isReadyRewardedVideo = true;
		};
		rewardedVideo.LoadAd ();

		isReadyRewardedVideo = false;
		// Close and completion share getReward, so the reward branch is taken only when completion
		// arrives before close.
		rewardedVideo.RewardedVideoAdDidClose += AskCloseMoreLifeAD;
		rewardedVideo.RewardedVideoAdComplete += AskFinishPlayMoreLifeAD;

		

	}



	/// <summary>
	/// Ready once the load handler set in Init has run for the last load.
	/// </summary>
	public bool AdsIsReadyNewGameAD()
    {
		return isReadyInterstitialAd;
    }
	/// <summary>
	/// Starts the next load right after Show and clears the flag, so AdsIsReadyNewGameAD reports
	/// false until that new load finishes.
	/// </summary>
	public void PlayNewGameAD()
    {
       
        interstitialAd.Show();
		interstitialAd.LoadAd();
		isReadyInterstitialAd = false;
    }
	public bool AdsIsReadyMoreLifeAD()
    {
		// Clearing the reward flag here means callers must query readiness before each
		// PlayMoreLifeAD, as AdsController does, or a reward from an earlier video would carry
		// over.
		getReward = false;
		return isReadyRewardedVideo;
    }
	public void PlayMoreLifeAD()
    {
        rewardedVideo.Show();
		rewardedVideo.LoadAd();
		isReadyRewardedVideo = false;
    }
	
}
