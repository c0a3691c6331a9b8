/*
 * Callback names for rewarded video ads: a playback error, a finished play that allows a reward,
 * and one that does not.
 */
namespace AggregationAdsSDK
{
    public static class AggregationVideoAdkCallback
    {
        public const string PlayVideoAdError = "PlayVideoAdError";//播放激励视频时显示错误时触发
        public const string AggregationVideoAdCanSendReward = "AggregationVideoAdCanSendReward";//播放激励视频成功
        public const string AggregationVideoAdCannotSendReward = "AggregationVideoAdCannotSendReward";//未成功播放激励视频
    }
}
