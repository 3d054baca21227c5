/*
 * Checks the ad controller's choice of network, its rewards and its test-mode toast by switching
 * networks in ConfigHost, loading the tutorial scene and reading the console output that
 * TestScene.Log captures. StartAds is the shared setup, and the two counters it hooks to the
 * finish callbacks let each test count completed ads. Tests that change the static
 * Application.platform set it back to Android before they assert, so a failure does not leave it
 * changed for later tests.
 */
using System;
using System.Reflection;
using AudienceNetwork;
using TFrame;
using UnityEngine;
using Xunit;

public class AdsTests {

    /// <summary>
    /// Counts the calls of the new-game and more-life finish callbacks; xUnit makes a new instance
    /// for each test, so both start at zero.
    /// </summary>
    private int mNewGame;
    private int mMoreLife;

    // The ads as the app has started them, on Android, with these switches and the toast off.
    private AdsController StartAds(bool unityAds, bool admob, bool audience) {
        ConfigHost.SetUnityAds(unityAds);
        ConfigHost.SetAdmob(admob);
        ConfigHost.SetAudience(audience);
        ConfigHost.SetToast(false);
        TestScene.Load();
        // The scene runs through the 0.1 wait before Instance is asked for.
        Player.Run("wait 0.1");
        AdsController ads = AdsController.Instance();
        ads.AddFinishPlayNewGameAD(() => mNewGame++);
        ads.AddFinishPlayMoreLifeAD(() => mMoreLife++);
        return ads;
    }

    [Theory]
    [InlineData("newgame", "video", "interstitial")]
    [InlineData("morelife", "rewardedVideo", "rewarded video")]
    public void AdPlaysTheFirstReadyNetworkThatIsSwitchedOn(string kind, string unityPlacement, string adMobAndAudienceAd) {
        AdsController ads = StartAds(true, true, true);
        // The cast gives the conditional one delegate type for both method groups.
        Action play = kind == "newgame" ? (Action)ads.PlayNewGameAD : ads.PlayMoreLifeAD;
        Func<bool> ready = kind == "newgame" ? (Func<bool>)ads.AdsIsReadyNewGameAD : ads.AdsIsReadyMoreLifeAD;
        // Each network that is switched off hands the ad to the next, in the order Unity Ads,
        // AdMob, Audience Network; Unity Ads names its placement, while AdMob and Audience Network
        // name the ad type.
        Assert.Contains("Unity Ads: show " + unityPlacement, TestScene.Log(play));
        ConfigHost.SetUnityAds(false);
        Assert.Contains("AdMob: show " + adMobAndAudienceAd, TestScene.Log(play));
        ConfigHost.SetAdmob(false);
        Assert.Contains("Audience Network: show " + adMobAndAudienceAd, TestScene.Log(play));
        // Three plays of one kind give that counter 3, and the other counter stays 0.
        Assert.Equal(kind == "newgame" ? 3 : 0, mNewGame);
        Assert.Equal(kind == "morelife" ? 3 : 0, mMoreLife);

        // Audience Network only on Android.
        Application.platform = RuntimePlatform.IPhonePlayer;
        bool readyOnIos = ready();
        // The platform goes back to Android before the assert, so a failure cannot leave it on
        // iOS.
        Application.platform = RuntimePlatform.Android;
        Assert.False(readyOnIos);
        // With Unity Ads and AdMob already off, this leaves no network, so nothing is ready even
        // on Android.
        ConfigHost.SetAudience(false);
        Assert.False(ready());
    }

    [Fact]
    public void MoreLifeRewardIsPaidOnlyAfterTheVideoCompleted() {
        AdsController ads = StartAds(false, false, true);
        Assert.True(ads.AdsIsReadyMoreLifeAD());
        // Reflection reaches the private rewarded video so its close callback can be fired without
        // playing it.
        object facebook = typeof(AdsController).GetField("adsFacebookController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ads);
        RewardedVideoAd video = (RewardedVideoAd)typeof(FacebookController).GetField("rewardedVideo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(facebook);
        // Closed before the end.
        video.RewardedVideoAdDidClose();
        // A close before the end runs the new-game callback once and pays no life.
        Assert.Equal(1, mNewGame);
        Assert.Equal(0, mMoreLife);
        ads.PlayMoreLifeAD();
        Assert.Equal(1, mNewGame);
        Assert.Equal(1, mMoreLife);
    }

    [Fact]
    public void AudienceNetworkIsReadyAFrameAfterEachLoad() {
        AdsController ads = StartAds(false, false, true);
        Assert.True(ads.AdsIsReadyNewGameAD());
        ads.PlayNewGameAD();
        Assert.False(ads.AdsIsReadyNewGameAD());
        // After a play the ad stays unready until one frame of 1/30 s has passed.
        FrameLoop.Frame(1 / 30f);
        Assert.True(ads.AdsIsReadyNewGameAD());
    }

    [Fact]
    public void ToastFlagShowsTheToastOnAndroidAndNamesTheTestDevice() {
        // Clearing the cached platform makes GetPlatform build it again, so the Linux case really
        // runs and must throw.
        typeof(PlatformFactory).GetField("sPlatformInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Application.platform = RuntimePlatform.LinuxPlayer;
        Exception refused = Record.Exception(() => PlatformFactory.GetPlatform());
        Application.platform = RuntimePlatform.Android;
        Assert.IsType<NotImplementedException>(refused);

        AdsController ads = StartAds(false, true, false);
        ConfigHost.SetToast(true);
        // With the toast on, the log holds the Android toast with the AdMob string and no
        // test-device line; with it off, the reverse.
        string log = TestScene.Log(ads.PlayNewGameAD);
        Assert.Contains("android.widget.Toast.makeText", log);
        Assert.Contains(L10nManager.Instance.GetString("toast_play_Admob"), log);
        Assert.DoesNotContain("test devices []", log);

        ConfigHost.SetToast(false);
        log = TestScene.Log(ads.PlayNewGameAD);
        Assert.DoesNotContain("makeText", log);
        Assert.Contains("test devices []", log);
    }
}
