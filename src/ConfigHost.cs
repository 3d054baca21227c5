/*
 * Typed getters and setters for the game's persisted settings, each pairing a fixed key and
 * default with ConfigProxy, which keeps them in Unity PlayerPrefs. Values read before any setter
 * has run come back as the defaults here: best score 0, first play true, speed mode 1, speed 1.0,
 * toast and test mode off, and all three ad networks on. AdsController and GoogleAdsSupport read
 * the ad switches and the toast flag at each use, so a change takes effect on their next check.
 */
using System;
using TFrame;
using UnityEngine;

/// <summary>  
/// 配置宿主程序。  
/// </summary>  
public class ConfigHost
{
    /// <summary>
    /// These strings are the PlayerPrefs keys; renaming one makes saved values unreachable, and the
    /// getter then falls back to its default.
    /// </summary>
    private static readonly String KEY_BEST_SCORE = "best_score";
    private static readonly String KEY_PLAYFIRST = "first_play";
    private static readonly String KEY_SPEEDMODE = "speedMode";
    private static readonly String KEY_SPEED = "speed";
    private static readonly String KEY_TOAST = "show_toast";
    private static readonly String KEY_TESTMODE = "test_mode";
    private static readonly String KEY_TESTPASSWORD = "test_password";
    private static readonly String KEY_UNITYADS = "unityAds";
    private static readonly String KEY_ADMOB = "admob";
    private static readonly String KEY_AUDIENCE = "audience";
    
    public ConfigHost(){

    }
    public static int GetBestScore()
    {
        return ConfigProxy.GetValue(KEY_BEST_SCORE, 0);
    }
    public static void SetBestScore(int value)
    {
        ConfigProxy.SetValue(KEY_BEST_SCORE, value);
    }

    public static bool GetPlayFirst()
    {
        // Defaults to true, so a fresh install reports a first play until SetPlayFirst(false) is
        // saved.
        return ConfigProxy.GetValue(KEY_PLAYFIRST, true);
    }
    public static void SetPlayFirst(bool value)
    {
        ConfigProxy.SetValue(KEY_PLAYFIRST, value);
    }
    public static int GetSpeedMode()
    {
        return ConfigProxy.GetValue(KEY_SPEEDMODE, 1);
    }
    public static void SetSpeedMode(int value)
    {
        ConfigProxy.SetValue(KEY_SPEEDMODE, value);
    }
    public static float GetSpeed()
    {
        return ConfigProxy.GetValue(KEY_SPEED, 1.0f);
    }
	public static void SetSpeed(float value)
    {
        ConfigProxy.SetValue(KEY_SPEED, value);
    }
    
    public static void SetToast(bool value){
        ConfigProxy.SetValue(KEY_TOAST, value);
    }
    /// <summary>
    /// Besides the Android toasts in AdsController, GoogleAdsSupport uses this flag to add its test
    /// device to every ad request.
    /// </summary>
    public static bool GetToast(){
        return ConfigProxy.GetValue(KEY_TOAST, false);
    }
    public static string GetTestPassword(){
        return ConfigProxy.GetValue(KEY_TESTPASSWORD, "YOUR_TEST_PASSWORD_HASH");
    }
    
	public static void SetCanInTestMode(bool value)
    {
        ConfigProxy.SetValue(KEY_TESTMODE, value);
    }
    public static bool GetCanInTestMode(){
        return ConfigProxy.GetValue(KEY_TESTMODE, false);
    }
    public static void SetUnityAds(bool value)
    {
        ConfigProxy.SetValue(KEY_UNITYADS, value);
    }
    /// <summary>
    /// Each ad-network switch defaults to on; AdsController skips a network only after its switch
    /// has been saved as false.
    /// </summary>
    public static bool GetUnityAds()
    {
        return ConfigProxy.GetValue(KEY_UNITYADS, true);
    }
    public static void SetAdmob(bool value)
    {
        ConfigProxy.SetValue(KEY_ADMOB, value);
    }
    public static bool GetAdmob()
    {
        return ConfigProxy.GetValue(KEY_ADMOB, true);
    }
    public static void SetAudience(bool value)
    {
        ConfigProxy.SetValue(KEY_AUDIENCE, value);
    }
    public static bool GetAudience()
    {
        return ConfigProxy.GetValue(KEY_AUDIENCE, true);
    }
}
