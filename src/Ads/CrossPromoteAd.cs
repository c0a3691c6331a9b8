/*
 * Exposes cross-promotion ad calls as static methods on CrossPromoteAd. These cover init, window
 * preload and show, custom banner data, template display, and show, click and close reports. The
 * outer methods do no work or answer with fixed values. The nested CrossPromoteAdIOS class offers
 * the same methods but forwards each one to a native function linked into the app, converting
 * values to and from comma- or "<&&>"-separated strings. CustomAdDataInfo carries the five fields
 * read back for a banner, and TemplateAdPosition numbers the preset screen spots used by the
 * integer ShowCustomAd overload. InitReceiver lazily creates one persistent GameObject carrying a
 * CrossPromoteAd component.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Ads
{
	public class CrossPromoteAd:MonoBehaviour{
		/// <summary>
		/// Set once by InitReceiver and checked there, so repeated calls reuse the same receiver
		/// object instead of creating another.
		/// </summary>
		private static CrossPromoteAd _instance = null;

		/**
         * 设置测试环境
         */
		public static void SetTestEnvironment()
		{  

		}

		public static void InitSDK(string appkey)
		{  

		}

		public static void PreloadCustomWindowAd(string windowBlockid,string listBlockid)
		{  
	
		}
		/// <summary>
		/// Returns true without querying anything, so every readiness check made through this class
		/// passes.
		/// </summary>
		public static bool IsWindowAdReady()
		{  
			return true;
		}
		public static void PresentWindowAd()
		{  

		}

		public static void LoadCustomBannerAdData (string blockid)
		{  
		
		}
		/**
         * true:已经加载广告数据完成 
         */
		public static bool IsCustomAdReady(string blockid)
		{  
			// Always true, so LD_AdManager's banner code goes straight on to show the ad for any
			// block id.
			return true;
		}
		public static CustomAdDataInfo GetCustomAdData(string blockid)
		{  
			// Fixed demo content: the title and description are constant, both icon URLs are
			// empty, and blockid echoes the argument.
			return new CustomAdDataInfo{
				title="demo title",
				descriptionText="demo desc",
				iconLocalURL=string.Empty,
				iconURL=string.Empty,
				blockid = blockid
			};
		}

		public static void ReportCustomAdClick(string blockid)
		{  
		}
		public static void ReportCustomAdClose(string blockid,bool useTemplate)
		{  
		}
		public static Vector2 GetSizeForTemplate(string showTemplate)
		{
			// The parameterless Vector2 constructor gives (0,0), whatever the template name.
			return new Vector2 ();
		}
		public static void ShowCustomAd(string blockid,string templateDefine,Vector2 pos , Vector2 size,Dictionary<string,string> extraInfo)
		{  

		}
		public static void ShowCustomAd(string blockid,string templateDefine,int pos,Dictionary<string,string> extraInfo)
		{  

		}




		public static void ReportCustomAdShow(string blockid)
		{  

		}

		/// <summary>
		/// Creates a GameObject named "CrossPromoteAd" and keeps it across scene loads with
		/// DontDestroyOnLoad. Once _instance is set, later calls do nothing.
		/// </summary>
		public static void InitReceiver(){
			if (CrossPromoteAd._instance == null) {
				GameObject gameObject = new GameObject ("CrossPromoteAd");
				DontDestroyOnLoad (gameObject);
				CrossPromoteAd._instance = gameObject.AddComponent<CrossPromoteAd> ();
			}
		}

		/**
     * ios native 方法实现
     */
		public class CrossPromoteAdIOS
		{
			/// <summary>
			/// "__Internal" makes each extern below bind to native code statically linked into the
			/// iOS app rather than to a separate library.
			/// </summary>
			[DllImport ("__Internal")]
			private static extern void cross_promote_Ad_init (string appkey, bool isTest);
			[DllImport ("__Internal")]
			private static extern void cross_promote_Ad_preload_window (string windowBlockid ,string listBlockid);
			[DllImport("__Internal")]
			private static extern void cross_promote_Ad_loadCustomBannerAdData (string blockid);
			[DllImport ("__Internal")]
			private static extern bool cross_promote_Ad_isWindowAdReady ();
			[DllImport("__Internal")] 
			private static extern void cross_promote_Ad_show_window ();
			[DllImport ("__Internal")]
			private static extern bool cross_promote_Ad_isCustomAdReady (string blockid);
			[DllImport("__Internal")]
			private static extern string cross_promote_Ad_getCustomAdData(string blockid);
			[DllImport("__Internal")]
			private static extern void cross_promote_Ad_reportCustomAdShow(string blockid);
			[DllImport("__Internal")]
			private static extern void cross_promote_Ad_reportCustomAdClick(string blockid);
			[DllImport("__Internal")]
			private static extern void cross_promote_Ad_reportCustomAdClose(string blockid,bool useTemplate);
			[DllImport("__Internal")]
			private static extern string cross_promote_Ad_getSizeForTemplate(string templateDefine);


			/// <summary>
			/// 显示模板广告 坐标button
			/// </summary>
			/// <param name="blockid"></param>
			/// <param name="templateDefine"></param>
			/// <param name="pos"></param>
			/// <param name="size"></param>
			/// <param name="extraInfo"></param>
			[DllImport("__Internal")]
			private static extern void cross_promote_Ad_showCustomAd(string blockid,string templateDefine,string pos ,string size,string extraInfo);

			/// <summary>
			/// 显示模板广告  坐标位置 
			/// </summary>
			/// <param name="blockid"></param>
			/// <param name="templateDefine"></param>
			/// <param name="pos"></param>
			/// <param name="extraInfo"></param>
			[DllImport("__Internal")]
			private static extern void cross_promote_Ad_showCustomAd_pos(string blockid,string templateDefine,int pos,string extraInfo);

			/// <summary>
			/// Read only inside InitSDK, so SetTestEnvironment must run before InitSDK to have an
			/// effect; nothing in this class sets it back to false.
			/// </summary>
			private static bool isTest = false;

			/**
         * 设置测试环境
         */
			public static void SetTestEnvironment()
			{
				isTest = true;
			}

			public static void InitSDK(string appkey)
			{  
				cross_promote_Ad_init (appkey, isTest);
			}

			public static void PreloadCustomWindowAd(string windowBlockid,string listBlockid)
			{  
				cross_promote_Ad_preload_window (windowBlockid,listBlockid);
			}
			public static bool IsWindowAdReady()
			{  

				return cross_promote_Ad_isWindowAdReady ();
			}
			public static void PresentWindowAd()
			{  
				cross_promote_Ad_show_window ();
			}

			public static void LoadCustomBannerAdData (string blockid)
			{  
				cross_promote_Ad_loadCustomBannerAdData (blockid);
			}

			public static bool IsCustomAdReady(string blockid)
			{
				return cross_promote_Ad_isCustomAdReady (blockid);
			}

			public static CustomAdDataInfo GetCustomAdData(string blockid)
			{  

				string DataStr = cross_promote_Ad_getCustomAdData (blockid);
				// The native string must hold title, iconURL, iconLocalURL, description and
				// blockid in that order, e.g. "T<&&>u<&&>p<&&>D<&&>b1" gives title "T" and blockid
				// "b1". Fewer than five parts throws IndexOutOfRangeException. The returned
				// blockid comes from the native string, not the argument.
				string[] adInfos = Regex.Split (DataStr, "<&&>", RegexOptions.IgnoreCase);
				return new CustomAdDataInfo{
					title=adInfos[0],
					iconURL=adInfos[1],
					iconLocalURL=adInfos[2],
					descriptionText=adInfos[3],
					blockid = adInfos[4]
				};
			}
			public static void ReportCustomAdShow(string blockid)
			{  
				cross_promote_Ad_reportCustomAdShow (blockid);
			}

			public static void ReportCustomAdClick(string blockid)
			{  
				cross_promote_Ad_reportCustomAdClick (blockid);
			}
			public static void ReportCustomAdClose(string blockid,bool useTemplate)
			{  
				cross_promote_Ad_reportCustomAdClose (blockid,useTemplate);
			}

			/// <summary>
			/// Expects "width,height", for example "320,50" gives (320,50); numbers are read in the
			/// invariant culture.
			/// </summary>
			public static Vector2 GetSizeForTemplate(string showTemplate)
			{
				string sizeInfo= cross_promote_Ad_getSizeForTemplate (showTemplate);
				Debug.Log ("GetSizeForTemplate:" + sizeInfo);
				// A reply with no comma yields one part, so sizes[1] throws
				// IndexOutOfRangeException; parts after the second are ignored.
				string[] sizes = sizeInfo.Split (',');
				return new Vector2(float.Parse(sizes[0],System.Globalization.CultureInfo.InvariantCulture),float.Parse(sizes[1],System.Globalization.CultureInfo.InvariantCulture));
			}

			/// <summary>
			/// Position and size are sent as "x,y" strings built with the invariant culture's number
			/// format.
			/// </summary>
			public static void ShowCustomAd(string blockid,string templateDefine,Vector2 pos , Vector2 size,Dictionary<string,string> extraInfo)
			{  
				//position
				string str_pos=string.Format(System.Globalization.CultureInfo.InvariantCulture,"{0},{1}",pos.x,pos.y);
				//size
				string str_size=string.Format(System.Globalization.CultureInfo.InvariantCulture,"{0},{1}",size.x,size.y);
				//extrainfo
				System.Collections.ArrayList keyValues = new System.Collections.ArrayList();
				// Flattens the dictionary into alternating key and value items. For example,
				// {animateType: push, templateColorValue: #f13b1c} becomes
				// "animateType,push,templateColorValue,#f13b1c". Keys and values must not contain
				// commas, since nothing escapes them.
				foreach (KeyValuePair<string, string> kvp in extraInfo)
				{
					keyValues.Add(kvp.Key);
					keyValues.Add(kvp.Value);
				}

				// An empty dictionary joins to an empty string. ToArray(typeof(string)) yields a
				// real string[], so the cast succeeds.
				string extrainfo =  string.Join (",", (string[])keyValues.ToArray(typeof(string)));
				cross_promote_Ad_showCustomAd (blockid, templateDefine, str_pos, str_size, extrainfo);

			}

			/// <summary>
			/// Same extra-info encoding as the other overload, but the position is one of the
			/// TemplateAdPosition numbers and no size is passed.
			/// </summary>
			public static void ShowCustomAd(string blockid,string templateDefine,int pos,Dictionary<string,string> extraInfo)
			{  
				System.Collections.ArrayList keyValues = new System.Collections.ArrayList();
				foreach (KeyValuePair<string, string> kvp in extraInfo)
				{
					keyValues.Add(kvp.Key);
					keyValues.Add(kvp.Value);
				}

				string extrainfo =  string.Join (",", (string[])keyValues.ToArray(typeof(string)));
				cross_promote_Ad_showCustomAd_pos (blockid, templateDefine, pos,extrainfo);

			}

		}


		/**
     * android 实现
     */
		public class CrossPromoteAdAndroid
		{

		}
	}

	/// <summary>
	/// Plain holder returned by GetCustomAdData; every property is a settable auto-property with no
	/// checks.
	/// </summary>
	public class CustomAdDataInfo
	{
		public string title {
			set;
			get;
		}
		public string iconURL { 
			set;
			get;
		}
		public string iconLocalURL { 
			set;
			get;
		}
		public string descriptionText {
			set;
			get;
		}
		public string blockid {
			set;
			get;
		}
	}
	/// <summary>
	/// Nine positions whose names lay out a 3×3 screen grid, numbered row by row from TOP_LEFT = 1
	/// to BOTTOM_RIGHT = 9.
	/// </summary>
	public class TemplateAdPosition
	{
		public static readonly  int TOP_LEFT=1;
		public static readonly  int TOP_CENTER=2;
		public static readonly  int TOP_RIGHT=3;
		public static readonly  int MIDDLE_LEFT=4;
		public static readonly  int MIDDLE_CENTER=5;
		public static readonly  int MIDDLE_RIGHT=6;
		public static readonly  int BOTTOM_LEFT=7;
		public static readonly  int BOTTOM_CENTER=8;
		public static readonly  int BOTTOM_RIGHT=9;
	}
}
