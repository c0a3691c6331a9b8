/*
 * Static facade for interstitial ads: InitSDK, Preload and ShowCache pass straight through to
 * AggregatioInterstitialAdAndroid. SetDebug and SetWriteLogFile do nothing. Events come in as
 * "state,blockid" strings on SetCallback, an instance method of the receiver object that
 * InitReceiver creates. SetCallback splits each string and hands both parts to the single stored
 * listener.
 */
using UnityEngine;
using System;

namespace AggregationAdsSDK
{
	public class AggregationInterstitialAd:MonoBehaviour{
		public delegate void AdInterstitialListener(string interstitialCallbackFunction,string blockid);
		/// <summary>
		/// Holds one listener; each SetInterstitialListener call replaces the previous one.
		/// </summary>
		private static AdInterstitialListener adInterstitialListener = null;

		private static AggregationInterstitialAd _instance;

		public static void InitSDK(string appkey){
			AggregatioInterstitialAdAndroid.InitSDK (appkey);
		}

		public static void SetDebug(bool isDebug){
		}

		public static void SetWriteLogFile(bool isWriteLogFile){
			
		}

		public static void ValidateIntergration(){
			InitReceiver ();
			Debug.Log ("AggregationInterstitialAd:ValidateIntergration");

		}

		public static void ShowCache(string blockid){
			AggregatioInterstitialAdAndroid.ShowCache (blockid);
		}


		public static void Preload(string blockid){
			AggregatioInterstitialAdAndroid.Preload (blockid);

		}

		public static void SetInterstitialListener (AdInterstitialListener listener){
			InitReceiver();
			adInterstitialListener = listener;

		}
		public static void InitReceiver(){
			if (AggregationInterstitialAd._instance == null) {
				GameObject gameObject = new GameObject ("AggregationInterstitialAd");
				DontDestroyOnLoad (gameObject);
				AggregationInterstitialAd._instance = gameObject.AddComponent<AggregationInterstitialAd> ();
			}
		}

		public void SetCallback (string message)
		{
			// For example, "AggregationInterstitialDismissScreen,b1" gives state and block id
			// "b1". A message without a comma throws at parts[1]; text after a second comma is
			// dropped.
			string[] parts=message.Split (',');
			SetInterstitialStateAndBlockid(parts[0],parts[1]);
		}

		protected static void SetInterstitialStateAndBlockid(string interstitialCallbackFunction,string blockid)
		{
			// With no listener registered, the event is silently discarded.
			if (adInterstitialListener!=null) {
				adInterstitialListener (interstitialCallbackFunction,blockid);
			}

		}

	}
}
