/*
 * Defines three small enums: native ad kind, on-screen banner placement and banner size preset.
 */
namespace AudienceNetwork {
    internal enum NativeAdType {
        NativeAd,
        NativeBannerAd
    }

    public enum AdPosition {
        CUSTOM,
        TOP,
        BOTTOM
    }

    public enum AdSize {
        BANNER_HEIGHT_50,
        BANNER_HEIGHT_90,
        RECTANGLE_HEIGHT_250
    }
}
