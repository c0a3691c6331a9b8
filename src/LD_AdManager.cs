/*
 * Lazily created singleton that wires the game to three ad systems. It registers adCallback for
 * rewarded video and adInterstitialCallback for interstitials, and drives CrossPromoteAd's hot
 * window and TEMPLATE2 banner. Enum values are used as indexes into the block id arrays. The video
 * flow needs initVideoSdk before showVedioAd, because reward results reach the caller only through
 * adCallback, which clears the stored callback after one use.
 */
using UnityEngine;
using System.Collections.Generic;
using AggregationAdsSDK;
using Ads;

public class LD_AdManager
{

    private static LD_AdManager _instance;
    /// <summary>
    /// Shared by the video, interstitial and cross-promotion InitSDK calls.
    /// </summary>
    public static string appADKey = "YOUR_APP_KEY";

    /// <summary>
    /// Each value's number is its index in adVedioBlockidList, so reordering either side changes
    /// which block id a reward uses.
    /// </summary>
    public enum VoideAdEnum
    {
        relive = 0,
        FreeCoinEndGame,
        FreeCoinShop,
        FreePlayerEndGame,
        FreePlayerShop,
    }

    public delegate void ShowVedioCallback(bool v);
    /// <summary>
    /// Only one pending callback exists; calling showVedioAd again before a result arrives replaces
    /// the earlier one, which then never fires.
    /// </summary>
    ShowVedioCallback m_callback;
    private string[] adVedioBlockidList = new string[]
    {
        "VIDEO_BLOCK_ID_1",
        "VIDEO_BLOCK_ID_2",
        "VIDEO_BLOCK_ID_3",
        "VIDEO_BLOCK_ID_4",
        "VIDEO_BLOCK_ID_5",
    };

    private bool isShowBanner;
    private string bannerBlockId = string.Empty;

    /// <summary>
    /// These two are passed to PreloadCustomWindowAd as (cWindowStrFocus, cWindowStrApp), i.e.
    /// window block then list block.
    /// </summary>
    private string cWindowStrApp=string.Empty;
    private string cWindowStrFocus=string.Empty;

    /// <summary>
    /// Indexed by ImageAdEnum, so eMainMenu (0) selects this single entry.
    /// </summary>
    private string[] adImageBlockidList = new string[]{
        string.Empty
    };

    public enum ImageAdEnum
    {
        eMainMenu = 0,
    }

    public static LD_AdManager getInstance()
    {
        // First call creates the instance; later calls return the same object.
        if (_instance == null)
        {
            _instance = new LD_AdManager();
        }
       
        return _instance;
    }


    /// <summary>
    ///视频激励广告sdk init
    /// </summary>
    public void initVideoSdk()
    {
        // Drops any callback left from an earlier show, so a stale reward result cannot reach it.
        m_callback = null;
        AggregationVideoAd.InitSDK (appADKey, adVedioBlockidList);

        AggregationVideoAd.SetVideoAdListener (adCallback);
    }

    /// <summary>
    /// 图片广告sdk init
    /// </summary>
    public void initInterstitialSdk()
    {
        AggregationInterstitialAd.InitSDK (appADKey);
        // Preloads the main-menu interstitial right after init and before the listener is
        // attached.
        preLoadImageAd (ImageAdEnum.eMainMenu);
		AggregationInterstitialAd.SetInterstitialListener (adInterstitialCallback);

    }

    public void InitCrossSDK()
    {
        // CrossPromoteAd.IsWindowAdReady returns true, so through this path CrossPromoteAd.InitSDK
        // is not reached.
        if (!isCustomWindowReady ()) {
            CrossPromoteAd.InitSDK (appADKey);
        }
    }

    /// <summary>
    ///预加载交叉推广热窗广告
    /// </summary>
   public void initCustomWindow()
	{
        InitCrossSDK ();
        CrossPromoteAd.PreloadCustomWindowAd (cWindowStrFocus, cWindowStrApp);
	}
   	 //判断自定义热窗广告是否准备好
	public bool isCustomWindowReady()
	{
		return CrossPromoteAd.IsWindowAdReady ();
	}
	public void showCustomWindow()
	{
		if (isCustomWindowReady ()) {
			CrossPromoteAd.PresentWindowAd ();
		}
	}

	public bool isBannerReady()
	{
		return CrossPromoteAd.IsCustomAdReady (bannerBlockId);
	}

	public void showBannerAD()
    {
        if (CrossPromoteAd.IsCustomAdReady(bannerBlockId))
        {
            Dictionary<string,string> m_extraInfo	=	new Dictionary<string, string> ();
			//添加动画
			m_extraInfo.Add ("animateType", "push");
			m_extraInfo.Add ("templateColorValue", "#f13b1c");
			// The size is only logged; the position-based ShowCustomAd call below takes no size.
			Vector2 size= CrossPromoteAd.GetSizeForTemplate("TEMPLATE2");
			Debug.Log ("size:"+size.x+size.y);
			CrossPromoteAd.ShowCustomAd (bannerBlockId, "TEMPLATE2", TemplateAdPosition.TOP_RIGHT, m_extraInfo);
			// Marks the banner as shown so hideBannerAD reports a close only once per show.
			isShowBanner = true;
        }
    }

    public void hideBannerAD()
    {
        if (isShowBanner)
        {
            isShowBanner = false;
            // Hiding is done solely by reporting the close with useTemplate true; the flag is
            // cleared first, so a second hide does nothing.
            CrossPromoteAd.ReportCustomAdClose(bannerBlockId, true);
        } 
    }

	private void adInterstitialCallback(string msg,string blockid)
    {
		Debug.Log("prironor ad Interstitial callback");
		if(msg == "AggregationInterstitialPresentScreen")
		{
		}
		else if(msg == "AggregationInterstitialDismissScreen")
		{
		}
	}


    /// <summary>
    /// 广告回调
    /// </summary>
    private void adCallback(string msg, string blockid)
    {
        Debug.Log("prironor ad Vedio callback");


		if (msg == "AggregationVideoAdCanSendReward")
        {
            if (m_callback != null)
            {
                // The callback is copied and the field cleared before invoking. A callback that
                // starts another video can therefore store its new callback without it being
                // wiped, and a repeated reward message finds null and does nothing.
                ShowVedioCallback callback = m_callback;
                m_callback = null;
                callback(true);
            } 
		}
		else if (msg == "AggregationVideoAdCannotSendReward")
        {
            if (m_callback != null)
            {
                // Same one-shot hand-off as the reward branch, reporting false.
                ShowVedioCallback callback = m_callback;
                m_callback = null;
                callback(false);
            }
        }
    }

    /// <summary>
    ///查看视频反便车是否有加载
    /// </summary>
    /// <param name="b_id">B Identifier.</param>
    public bool isAdReady(VoideAdEnum b_id) 
    {
		return AggregationVideoAd.IsAvailable(getVoidBlockId (b_id));
    }

    /// <summary>
    ///展示 广告视频
    /// </summary>
    /// <param name="vae">B Identifier.</param>
    /// <param name="callback">Callback.</param>
    public void showVedioAd(VoideAdEnum vae, ShowVedioCallback callback)
    {
        // When the ad is not ready, the method returns without storing or calling the callback, so
        // the caller gets no result at all.
        if (!isAdReady(vae)) return;

        m_callback = callback;

        AggregationVideoAd.Show(getVoidBlockId(vae));
    }

    private string getVoidBlockId(VoideAdEnum e)
    {
        string blockId = string.Empty;
        int currentIndex =(int)e;
        // An index above Length resets to 0. An index equal to Length (5 with five entries) fails
        // the next check and returns string.Empty. For example, FreePlayerShop (4) gives
        // "VIDEO_BLOCK_ID_5".
        if (currentIndex > adVedioBlockidList.Length) currentIndex = 0;
        if (adVedioBlockidList.Length > currentIndex) blockId = adVedioBlockidList[currentIndex];
        return blockId;
    }


    /// <summary>
    /// 预加载图片 广告
    /// </summary>
    /// <param name="b_id">B Identifier.</param>
    public void preLoadImageAd(ImageAdEnum b_id) 
    {
        AggregationInterstitialAd.Preload(getImageblockId(b_id));
    }

    /// <summary>
    /// 显示图片广告
    /// </summary>
    /// <param name="bid">Bid.</param>
    public void showImageAd(ImageAdEnum bid) 
    {
        AggregationInterstitialAd.ShowCache(getImageblockId(bid));
    }

    private string getImageblockId(ImageAdEnum e)
    {
        string blockId = string.Empty;
        int currentIndex = (int)e;
        // Same index mapping as getVoidBlockId, applied to adImageBlockidList; eMainMenu (0)
        // returns its only entry.
        if (currentIndex > adImageBlockidList.Length) currentIndex = 0;
        if (adImageBlockidList.Length > currentIndex) blockId = adImageBlockidList[currentIndex];
        return blockId;
    }



}
