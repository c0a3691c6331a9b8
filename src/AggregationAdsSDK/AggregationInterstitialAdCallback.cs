/*
 * Names of the two interstitial ad callbacks, raised when the interstitial is shown and when it is
 * closed.
 */
namespace AggregationAdsSDK
{
    public static class AggregationInterstitialAdCallback
    {
        public const string AggregationInterstitialDismissScreen = "AggregationInterstitialDismissScreen";//关闭插屏时触发
        public const string AggregationInterstitialPresentScreen = "AggregationInterstitialPresentScreen";//显示插屏时触发
    }
}
