/*
 * Declares four parallel sets of callback signatures, one each for banner views, interstitial,
 * native and rewarded video ads. In each set, the public forms take either nothing or an error
 * string. The internal forms put an int uniqueId ahead of those same parameters.
 */
namespace AudienceNetwork {
    public delegate void FBAdViewBridgeCallback();
    public delegate void FBAdViewBridgeErrorCallback(string error);
    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);

    public delegate void FBInterstitialAdBridgeCallback();
    public delegate void FBInterstitialAdBridgeErrorCallback(string error);
    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);
    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);

    public delegate void FBNativeAdBridgeCallback();
    public delegate void FBNativeAdBridgeErrorCallback(string error);
    internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);
    internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);

    public delegate void FBRewardedVideoAdBridgeCallback();
    public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);
    internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);
    internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);
}
