/*
 * Drives the hidden test mode through Player commands: taps on the test button open a password
 * prompt, the right password opens a panel of settings, and Ensure or Reset act on those settings.
 * It also checks how ConfigProxy reads a stored number as a bool.
 */
using System.Reflection;
using TFrame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TestModeTests {

    /// <summary>
    /// Path prefix of every control on the panel.
    /// </summary>
    private const string PANEL = "TestMode/TestPanel/";

    private static void Tap(int times) {
        for (int i = 0; i < times; i++) {
            Player.Run("click TestMode/TestButton");
        }
    }

    /// <summary>
    /// An object counts as shown when GameObject.Find returns it for the path.
    /// </summary>
    private static bool Shown(string path) {
        return GameObject.Find(path) != null;
    }

    private static T Get<T>(string path) {
        return GameObject.Find(path).GetComponent<T>();
    }

    [Fact]
    public void RightPasswordOpensThePanelAndEnsureStoresIt() {
        // The hash comes from the private Encryption method and is stored under test_password.
        string hash = (string)typeof(TestMode).GetMethod("Encryption", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { "open sesame" });
        ConfigProxy.SetValue("test_password", hash);
        // Known starting settings let the panel's first values, and the changes later stored, be
        // checked.
        ConfigHost.SetCanInTestMode(false);
        ConfigHost.SetSpeed(2.5f);
        ConfigHost.SetSpeedMode(1);
        ConfigHost.SetToast(false);
        ConfigHost.SetUnityAds(true);
        ConfigHost.SetAdmob(true);
        ConfigHost.SetAudience(true);
        TestScene.Load();
        Player.Run("wait 0.1");

        Tap(3);
        Assert.True(Shown("TestMode/TestInput") && Shown("TestMode/Cancel"));
        Player.Run("type TestMode/TestInput wrong");
        // A wrong password opens nothing and leaves the flag off.
        Assert.False(Shown("TestMode/TestPanel") || ConfigHost.GetCanInTestMode());
        // The typed password differs in case from the hashed one and is still accepted.
        Player.Run("type TestMode/TestInput Open Sesame");
        Assert.False(Shown("TestMode/TestInput"));
        Assert.True(ConfigHost.GetCanInTestMode());
        Assert.Equal("2.5", Get<Text>(PANEL + "Speed/Text").text);

        // Each entry is a toggle path followed by its new state.
        foreach (string change in new[] { "ToggleGroupAds/ToggleAdmob off", "ToggleGroup/ToggleSpeed off", "ToggleGroup/ToggleNum on", "ToggleToast on" }) {
            Player.Run("toggle " + PANEL + change);
        }
        Player.Run("slide " + PANEL + "Speed/Slider 3");
        // Ensure stores the panel and hides it: AdMob off, the other networks and the toast on,
        // speed mode 2 after ToggleSpeed off and ToggleNum on, and the speed 3 from the slider.
        Player.Run("click " + PANEL + "EnsureTestBtn");
        Assert.False(Shown("TestMode/TestPanel"));
        Assert.True(ConfigHost.GetUnityAds() && ConfigHost.GetAudience() && ConfigHost.GetToast());
        Assert.False(ConfigHost.GetAdmob());
        Assert.Equal(2, ConfigHost.GetSpeedMode());
        Assert.Equal(3f, ConfigHost.GetSpeed());
    }

    [Fact]
    public void ThreeTapsMustFallWithinASecondOfTheRunsFirstAndCancelHidesThePrompt() {
        ConfigHost.SetCanInTestMode(false);
        TestScene.Load();
        Player.Run("wait 0.1");

        Tap(1);
        Player.Run("wait 0.6");
        Tap(1);
        Player.Run("wait 0.6");
        // This third tap comes 1.2 s after the first, too late for a prompt; the two taps 0.1 s
        // later do bring it up.
        Tap(1);
        Assert.False(Shown("TestMode/TestInput"));
        Player.Run("wait 0.1");
        Tap(2);
        Assert.True(Shown("TestMode/TestInput"));

        Player.Run("click TestMode/Cancel");
        Assert.False(Shown("TestMode/TestInput") || Shown("TestMode/Cancel"));
    }

    [Fact]
    public void ResetPutsTheDefaultsOnThePanel() {
        // Each setting differs from its default, so Reset must visibly change it.
        ConfigHost.SetCanInTestMode(true);
        ConfigHost.SetAdmob(false);
        ConfigHost.SetSpeedMode(2);
        ConfigHost.SetToast(true);
        ConfigHost.SetSpeed(2);
        TestScene.Load();
        Player.Run("wait 0.1");
        Tap(3);

        Player.Run("click " + PANEL + "ResetTestBtn");
        foreach (string toggle in new[] { "ToggleGroupAds/ToggleUnityAds", "ToggleGroupAds/ToggleAdmob", "ToggleGroupAds/ToggleAudience", "ToggleGroup/ToggleSpeed" }) {
            Assert.True(Get<Toggle>(PANEL + toggle).isOn, toggle);
        }
        Assert.False(Get<Toggle>(PANEL + "ToggleToast").isOn);
        Assert.Equal("1", Get<Text>(PANEL + "Speed/Text").text);
    }

    [Fact]
    public void BoolSettingIsTheDefaultWhenUnsetOrMinusOneAndTrueOnlyForOne() {
        // An unset key and -1 give the default, 1 gives true even with a default of false, and 2
        // gives false even with a default of true.
        Assert.True(ConfigProxy.GetValue("bool_unset", true));
        ConfigProxy.SetValue("bool_rule", -1);
        Assert.True(ConfigProxy.GetValue("bool_rule", true));
        ConfigProxy.SetValue("bool_rule", 1);
        Assert.True(ConfigProxy.GetValue("bool_rule", false));
        ConfigProxy.SetValue("bool_rule", 2);
        Assert.False(ConfigProxy.GetValue("bool_rule", true));
    }
}
