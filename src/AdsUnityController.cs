/*
 * Wraps the Unity Ads SDK for two placements: video for the new-game ad and rewardedVideo for the
 * extra-life ad. It calls the registered callback when a show ends. Each Play call passes a result
 * handler through ShowOptions, and Init must run before readiness is checked.
 */
using System;
using UnityEngine.Advertisements;

public class AdsUnityController
{
    private Action finishPlayNewGameAD; 
    private Action finishPlayMoreLifeAD;



    public AdsUnityController(){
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
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    }
    public bool AdsIsReadyNewGameAD()
    {
        return Advertisement.IsReady("video");
    }
    public void PlayNewGameAD()
    {
        // Shows only when the placement is ready; otherwise it returns without calling back.
        if (Advertisement.IsReady("video"))
        {
            ShowOptions options = new ShowOptions
            {
                resultCallback = HandleShowResultNewGameAD
            };
            Advertisement.Show("video", options);
        }
    }
    /// <summary>
    /// Ignores the result, so the callback runs whether the ad finished, was skipped or failed.
    /// </summary>
    private void HandleShowResultNewGameAD(ShowResult result)
    {
        if (finishPlayNewGameAD != null)
        {
            finishPlayNewGameAD();
        }
    }
    public bool AdsIsReadyMoreLifeAD()
    {
        return Advertisement.IsReady("rewardedVideo");
    }
    public void PlayMoreLifeAD()
    {
        
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions
            {
                resultCallback = HandleShowResultMoreLifeAD
            };
            Advertisement.Show("rewardedVideo", options);
        }
    }
    /// <summary>
    /// The extra-life callback likewise runs for every result, so skipping the rewarded video is
    /// not distinguished from watching it.
    /// </summary>
    private void HandleShowResultMoreLifeAD(ShowResult result)
    {
        
        if (finishPlayMoreLifeAD != null)
        {
            finishPlayMoreLifeAD();
        }
    }
}
