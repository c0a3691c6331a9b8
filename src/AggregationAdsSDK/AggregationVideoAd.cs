/*
 * Static facade for rewarded video. InitSDK, Show and IsAvailable pass through to
 * AggregationVideoAdAndroid. Listener setters and the logging-only methods first ensure the
 * persistent "AggregationVideoAd" receiver exists. The receiver's SetCallback splits
 * "message,blockid" strings for the video listener, while SetErrorMsgCallback passes its whole
 * string to the error listener. Each listener slot holds one delegate, replaced on every set.
 */
using UnityEngine;
using System;

namespace AggregationAdsSDK
{
	public class AggregationVideoAd:MonoBehaviour{
		public delegate void VideoAdListener(string msg,string blockid);
		public delegate void VideoAdErrorMsgListener(string msg);
		/// <summary>
		/// Receives split "message,blockid" events; LD_AdManager registers its adCallback here.
		/// </summary>
		private static VideoAdListener videoAdListener = null;
		/// <summary>
		/// Receives error text unsplit; null until SetVideoAdErrorMsgListener is called.
		/// </summary>
		private static VideoAdErrorMsgListener videoAdErrorMsgListener;

		private static AggregationVideoAd _instance;

		public static void InitSDK(string appkey,string[] blockids){
			AggregationVideoAdAndroid.InitSDK (appkey,blockids);
		}

		public static void SetDebug(bool isDebug){
		}

		/// <summary>
		/// Does not change any setting: it only ensures the receiver exists and logs the flag.
		/// </summary>
		public static void SetWriteLogFile(bool isWriteLogFile){
			InitReceiver();
			Debug.Log ("AggregationVideoAd:SetWriteLogFile:"+isWriteLogFile);
		}

		public static void Show(string blockid){
			AggregationVideoAdAndroid.Show (blockid);
		}

		public static  bool IsAvailable(string blockid){
			return AggregationVideoAdAndroid.IsAvailable (blockid);
		}

		public static void ValidateIntergration(){
			InitReceiver ();
			Debug.Log ("AggregationVideoAd:ValidateIntergration");
		}

		public static void SetVideoAdListener (VideoAdListener listener){
			InitReceiver();
			videoAdListener = listener;
		}
		public static void SetVideoAdErrorMsgListener (VideoAdErrorMsgListener listener){
			InitReceiver();
			videoAdErrorMsgListener = listener;
		}

		public static void InitReceiver(){
			if (AggregationVideoAd._instance == null) {
				GameObject gameObject = new GameObject ("AggregationVideoAd");
				DontDestroyOnLoad (gameObject);
				AggregationVideoAd._instance = gameObject.AddComponent<AggregationVideoAd> ();
			}
		}

		public void SetCallback (string message)
		{
			// For example, "AggregationVideoAdCanSendReward,VIDEO_BLOCK_ID_1" yields that message
			// and block id. A string without a comma throws at parts[1].
			string[] parts=message.Split (',');
			SetCallbackForBlockid(parts[0],parts[1]);
		}
		public void SetErrorMsgCallback (string message)
		{
			// Unlike SetCallback, the message is not split, so commas inside it are kept.
			if (videoAdErrorMsgListener != null) {
				videoAdErrorMsgListener (message);
			}
		}

		protected static void SetCallbackForBlockid(string msg,string blockid)
		{
            
			// Logs every incoming message at error level, whether or not a listener is set.
			Debug.LogError ("buck::" + 111+msg);
			if (videoAdListener != null) {
				Debug.LogError ("buck::" + 222);
				videoAdListener (msg,blockid);
			}
		}
	}
}
