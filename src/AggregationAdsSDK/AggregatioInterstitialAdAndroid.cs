/*
 * Forwards interstitial init, preload and show calls to Java methods on
 * PrironorSDKForAndroid.currentActivity. Each call invokes PrironorSDKForAndroid.GetInstance first
 * and discards its result.
 */
namespace AggregationAdsSDK
{
	public class AggregatioInterstitialAdAndroid {
		public static void InitSDK(string appkey){
			PrironorSDKForAndroid.GetInstance();  
			PrironorSDKForAndroid.currentActivity.Call("aggregation_InterstitalAd_init",appkey);
		}

		public static bool Preload(string blockid){

			PrironorSDKForAndroid.GetInstance();  
			// Returns the Java method's boolean, though AggregationInterstitialAd.Preload discards
			// it.
			return	PrironorSDKForAndroid.currentActivity.Call<bool>("aggregation_InterstitalAd_proloadAd",blockid);



		}

		public static void ShowCache(string blockid){

			PrironorSDKForAndroid.GetInstance();  
			PrironorSDKForAndroid.currentActivity.Call("aggregation_InterstitalAd_show",blockid);

		}
	}
}
