/*
 * Unity-side manager for the SDK, a lazily created singleton MonoBehaviour on a persistent
 * GameObject. Outgoing requests such as init, product info, purchase, share and permissions go
 * through PrironorSDKForAndroid. Results come back into public methods that take a string, for
 * example ProductRequestSuccessful, PurchaseSuccess and RestoreSuccess. These parse the string
 * where needed and invoke the public Action fields that game code subscribes to. Every Action
 * starts as an empty delegate, so it can be invoked with no subscriber, but assigning null to one
 * makes the matching callback throw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class PrironorSDKManager : MonoBehaviour
{
    //ledou分配的key和密码
    private readonly string LD_appKey= "YOUR_APP_KEY";
    private readonly string LD_appSecret = "YOUR_APP_SECRET";

    //回调列表
    public Action<Dictionary<string, IAPProduct>> onGetInfoCallback = delegate(Dictionary<string, IAPProduct> obj) { };
    public Action<string> OnPurchaseSuccessCallback = delegate(string pid) { };
    public Action<string> OnPurchaseFailedCallback = delegate(string pid) { };
    public Action OnPurchaseCancelledCallback = delegate() { };
    public Action<string> OnRestorSuccessCallback = delegate(string pid) { };
	/// <summary>
	/// Fired by onPermissionEnd, which ignores the string it receives.
	/// </summary>
	public Action onPermissionEnd_event=delegate() {};

    //2.4.0以前的方法,为防止报错使用 值为""
    public string uuid = string.Empty;

    private static PrironorSDKManager _instance = null;
    /// <summary>
    /// The first call creates a GameObject and adds this component, and DontDestroyOnLoad keeps it
    /// across scene loads. Later calls return the same component.
    /// </summary>
    public static PrironorSDKManager getInstance()
    {
        if (_instance == null)
        {
            GameObject gameObject = new GameObject("PrironorSDKManager");
            GameObject.DontDestroyOnLoad(gameObject);
            _instance = gameObject.AddComponent<PrironorSDKManager>();   
        }
        return _instance;
    }

    //初始化SDK
    public void Init()
    {
        InitLanretixSDK();
    }
    #region SDK初始化
    //初始化SDK
    public void InitLanretixSDK()
    {
        Debug.LogWarning("-------------------InitLanretixSDK");
        PrironorSDKForAndroid.GetInstance().InitSDK(LD_appKey, LD_appSecret);
    }
    #endregion

    #region iap
    public void GetProductInfo(string pIds)
    {
        Debug.LogWarning("-------------------GetProductInfo");
        PrironorSDKForAndroid.GetInstance().GetProductInfo(pIds);
    }
    public void ProductRequestSuccessful(string msg)
    {
        Debug.LogWarning("PrironorSDKController " + "ProductRequestSuccessful:" + msg);
        // A null or empty message returns early, so onGetInfoCallback is not invoked at all.
        if (string.IsNullOrEmpty(msg))
        { return; }
        string[] strs = msg.Split(';');
        // The message must be a count followed by groups of four fields. For example
        // "2;a;$1;x;da;b;$2;y;db" splits into 9 parts, and 9 % 4 is 1, so it passes.
        if (strs.Length % 4 != 1)
            return;
        Dictionary<string, IAPProduct> tmp = new Dictionary<string, IAPProduct>();
        // int.Parse throws on a non-numeric first field. The count is not compared with the number
        // of groups, and the loop reads up to index count*4, so the count must not exceed
        // (strs.Length-1)/4.
        int count = int.Parse(strs[0]);
        for (int i = 0; i < count; i++)
        {
            //商品的id，本地化的价格，本地化的介绍
            string pId = strs[i * 4 + 1];
            string price = strs[i * 4 + 2];
            // The third field of each group (index i*4+3) is skipped. With the example above, i=0
            // gives id "a", price "$1" and desc "da", and i=1 gives "b", "$2" and "db".
            string desc = strs[i * 4 + 4];
            // A product id that repeats in one message makes Dictionary.Add throw, so the callback
            // is never reached.
            tmp.Add(pId, new IAPProduct(pId, desc, price));
        }
        onGetInfoCallback(tmp);
    }
    public void PayProduct(string productId)
    {
	    Debug.Log("购买道具:" + productId);
	    PrironorSDKForAndroid.GetInstance().PurchaseProduct(productId);
    }
	//支付成功
	public void PurchaseSuccess(string pid)
	{
		Debug.Log("PrironorSDKController " + "OnPurchaseSuccess::" + pid);
		OnPurchaseSuccessCallback(pid);
	}
	//支付失败
	public  void PurchaseFail(string pid)
	{
		Debug.Log("PrironorSDKController " + "PurchaseFail::" + pid);
		OnPurchaseFailedCallback(pid);
	}
	//取消购买
	public void PurchaseCancel()
	{
		Debug.Log("PrironorSDKController " + "OnPurchaseCancle");
		OnPurchaseCancelledCallback();
	}

	//恢复购买
    public void RestorePurchase()
    {
        //恢复购买使用安卓消耗型
    }
    //恢复购买成功
    public void RestoreSuccess(string msg)
    {
        // The restore loading indicator is hidden before the message is parsed, so it goes away
        // even if parsing then throws.
        PurchaseManager.me.HideRestoreLoading();
        string[] tmp = msg.Split(';');
        int length = tmp.Length;
        for (int i = 0; i < length; i++)
        {
            string id = tmp[i];
            // Empty entries are skipped, so "p1;p2;" gives three parts but only two callbacks. The
            // IsRestored flag is set only when at least one id is present.
            if (!string.IsNullOrEmpty(id))
            {
                PlayerPrefs.SetFloat("IsRestored", 1.0f);
                OnRestorSuccessCallback(id);
            }
        }
        // The success dialog is shown whether or not any id was found.
        new MobileNativeMessage(LanguageText.GetLanguageText(82), "Restore Success!");
    }
    //恢复购买失败
    public void RestoreFail(string msg)
    {
        PurchaseManager.me.HideRestoreLoading();
        new MobileNativeMessage(LanguageText.GetLanguageText(82), "Restore Failed!");
    }
    
    #endregion
    public void ShowLuanTan(){
		PrironorSDKForAndroid.GetInstance().ShowGSD ();
    }
    //sdk初始化成功回调
    public void onSDKInitSuccess(string msg)
    {
        Debug.LogWarning("--------------------------------------onSDKInitSuccess");
    }
    public void onSDKInitFailed(string msg)
    {
        Debug.Log("onSDKInitFailed");
    }

    #region 登录相关回调
    //登录成功
    public void onLoginSuccess(String msg){
    }
    //登录失败
    public void onLoginFailed(String msg)
    {
    }
    #endregion

    #region 废弃接口
    /// <summary>
    /// The static members in this region only write a log line and do not call the native side.
    /// ShowGameExit is the one exception, because it forwards to QuitGame.
    /// </summary>
    public static void InitGameCenter()
    {
        Debug.Log("InitGameCenter");
    }
    /**
    *打开排行榜界面
    */
    public static void ShowLeaderBoard()
    {
        Debug.Log("Show Leader Board");
    }
    /**
    *上报排行榜
    */
    public static void CommitScoreLeaderBoard(int score)
    {
        Debug.Log("Commit Score Leader Board");
    }
    /**
    *打开成就界面
    */
    public static void ShowAchievements()
    {
        Debug.Log("Show Achievements");
    }
    /**
    *解锁某个成就
    */
    public static void UnlockAchievements(string aid)
    {
        Debug.Log("Unlock Achievements");
    }
    public static void UnlockAchievementsSteps(string aid, int numSteps)
    {
        Debug.Log("Unlock Achievements Steps");
    }
    /**
    *退出游戏：如果包含退出弹出界面，则走弹屏接口
    */
    public static void ShowGameExit()
    {
        PrironorSDKForAndroid.GetInstance().QuitGame();
    }
    #endregion

    #region 2.4.0以前的方法
    //获取识别码,仅限2.4.0一下使用
    public string GetUUID()
    {
        // Always returns an empty string; the uuid field is not read here.
        return string.Empty;
    }
    #endregion


    #region 分享
    //分享图片
    public void shareImage(string title,string msg,byte[] img){
		PrironorSDKForAndroid.GetInstance().shareImage (title,msg,img);
    }
    
    //2.4.4 需要弹出权限弹窗 返回需要申请的权限个数
    public int PermissionsNum(){
		return PrironorSDKForAndroid.GetInstance().PermissionsNum ();
    }
    //请求弹出权限弹窗
    public void doRequestPermission(){
		PrironorSDKForAndroid.GetInstance().doRequestPermission ();
    }
    //从app跳到设置
    public void jumptoSetting(){
		PrironorSDKForAndroid.GetInstance().jumpToSetting ();
    }
    public void onPermissionEnd(string str)
    {
		onPermissionEnd_event();
    }
    #endregion
}
