/*
 * Android side of rewarded video. It packs the block id array into one comma-separated string for
 * the Java init call. It then forwards readiness checks and show requests per block id to Java
 * methods on PrironorSDKForAndroid.currentActivity.
 */
using UnityEngine;

namespace AggregationAdsSDK
{
	public class AggregationVideoAdAndroid:MonoBehaviour{
		public static void InitSDK(string appkey,string[] blockids){
			// Only logs; execution continues. Null blockids then throws NullReferenceException at
			// the next Length check, and an empty array sends an empty string.
			if (blockids==null||blockids.Length==0) {
				Debug.Log ("AggregationVideoAdIOS:InitSDK: blockids error!");
			}
			System.Text.StringBuilder sb=new System.Text.StringBuilder(string.Empty);
			// A single id gets a trailing comma ("a" becomes "a,"), while several ids are joined
			// without one (["a","b","c"] becomes "a,b,c").
			if (blockids.Length==1) {
				sb.AppendFormat("{0},",blockids[0]);
			} else {
				for (int i = 0; i < blockids.Length; i++) {
					if (i==0) {
						sb.AppendFormat("{0}",blockids[i]);
					} else {
						sb.AppendFormat(",{0}",blockids[i]);
					}
				}
			}
			// The result of GetInstance is discarded; the call comes before currentActivity is
			// used.
			PrironorSDKForAndroid.GetInstance();  
			PrironorSDKForAndroid.currentActivity.Call("aggregation_videoAd_init",appkey,sb.ToString());
		}

		public static	bool IsAvailable(string blockid){
			PrironorSDKForAndroid.GetInstance();  
			return	PrironorSDKForAndroid.currentActivity.Call<bool>("aggregation_videoAd_isReady",blockid);
		}

		public static void Show(string blockid){
			    PrironorSDKForAndroid.GetInstance();  
			    PrironorSDKForAndroid.currentActivity.Call("aggregation_videoAd_show",blockid);
		}

		static void aggregation_videoAd_set_debug(bool isDebug)
		{
	

		}
		static void aggregation_videoAd_set_writeLogFile(bool isWriteLogFile)
		{

	
		}
		static void aggregation_videoAd_validateIntergration()
		{
		
		}

	}
}
