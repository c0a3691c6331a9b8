/*
 * Wraps PrironorSDKManager for in-app purchases: Start initializes the SDK and subscribes to its
 * success, failure, restore and product-info callbacks, and OnDestroy removes them.
 * InitializePurchasing asks for product info, and OnInitialized stores the result for
 * GetActorProductInfo. Successful purchases and restores both go through ProcessPurchase, which
 * credits gold or unlocks a character in PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using Tuner.Data;

public class PurchaseManager : MonoBehaviour
{

    public const string purchaseId1000 = "com.velbenex.balloonisland.gold1000";

    public const string purchaseId2000 = "com.velbenex.balloonisland.gold2000";

    public const string purchaseId3000 = "com.velbenex.balloonisland.gold3000";


    /// <summary>
    /// Product info keyed by product id; it stays null until the SDK answers GetProductInfo, and
    /// lookups return null until then.
    /// </summary>
    Dictionary<string, IAPProduct> controller = null;

    public static PurchaseManager me;
    void Awake()
    {
        me = this;
        // Kept across scene loads, and the static me points at the latest instance.
        DontDestroyOnLoad(gameObject);
    }

    public void HideRestoreLoading()
    {
        StartUp.Instance.RestoreLoading.SetActive(false);
    }
    public void RestorePurchases()
    {
        Debug.Log("RestorePurchases started ...");

        PrironorSDKManager.getInstance().RestorePurchase();


        StartUp.Instance.RestoreLoading.SetActive(true);

        // Cancels any pending Invoke calls on this component.
        CancelInvoke();
    }


    // Use this for initialization
    void Start()
    {

        PrironorSDKManager.getInstance().Init();

        // Subscribes only while no product info has arrived yet.
        if (controller == null)
        {
            //购买成功回调
            PrironorSDKManager.getInstance().OnPurchaseSuccessCallback += ProcessPurchase;

            //购买失败回调
            PrironorSDKManager.getInstance().OnPurchaseFailedCallback += Fail;

            //恢复购买成功的回调
            PrironorSDKManager.getInstance().OnRestorSuccessCallback += restoreSuccess;

            //获取注册的商品成功回调 
            PrironorSDKManager.getInstance().onGetInfoCallback += OnInitialized;
        }

    }
    public void InitializePurchasing()
    {
        // Builds a semicolon-separated id list: the three gold packs, then one actor id per
        // character whose buy type is 1 (in-app purchase).
        string idList = string.Empty;

        idList += "com.velbenex.balloonisland.gold1000;";
        idList += "com.velbenex.balloonisland.gold2000;";
        idList += "com.velbenex.balloonisland.gold3000;";
        TDStruct.character[] characters = Tuner.Singleton<TDRoot>.Instance.getTable("character").GetAllStruct<TDStruct.character>();
        foreach (TDStruct.character character in characters)
        {
            GameObject go = GUtil.InstancePrefab("SelectActorItem");
            SelectActorItem selectActorItem = go.GetComponent<SelectActorItem>();

            if (character.buyType_0_gold_1_Iap == 1)
            {
                // The actor id is the fixed prefix followed by the character ID, the same rule
                // GetActorProductInfo(int) uses.
                idList += "com.milafen.balloon.acotr" + character.ID + ";";
            }
        }

        PrironorSDKManager.getInstance().GetProductInfo(idList);
    }
    /// <summary>
    /// Returns null when product info has not arrived or the id is unknown.
    /// </summary>
    public IAPProduct GetActorProductInfo(string productId)
    {
        if (controller == null || !controller.ContainsKey(productId))
        {
            return null;
        }
        return controller[productId];
    }
    public IAPProduct GetActorProductInfo(int playerid)
    {
        string productId = "com.milafen.balloon.acotr" + playerid;
        return this.GetActorProductInfo(productId);
    }
    //初始化商品成功
    public void OnInitialized(Dictionary<string, IAPProduct> controller)
    {
        this.controller = controller;
    }
    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }
    public void restoreSuccess(string idStr)
    {
        // A restored id goes through the same crediting as a new purchase.
        ProcessPurchase(idStr);
    }

    /// <summary>
    /// Each gold pack id adds its amount. An actor id with a number from 2 to 24 is unlocked by
    /// setting the PlayerPrefs key "hasactor" plus that number to 1, and the selection UI is
    /// refreshed. Ids that match nothing change nothing, but the prefs are still saved.
    /// </summary>
    public void ProcessPurchase(string idStr)
    {
        if (string.Equals(idStr, purchaseId1000))
        {
            Tuner.Singleton<DataPool>.Instance.Gold += 1000;
        }
        if (string.Equals(idStr, purchaseId2000))
        {
            Tuner.Singleton<DataPool>.Instance.Gold += 2000;
        }
        if (string.Equals(idStr, purchaseId3000))
        {
            Tuner.Singleton<DataPool>.Instance.Gold += 3000;
        }
        for (int i = 2; i <= 24; i++)
        {
            if (string.Equals(idStr, "com.milafen.balloon.acotr" + i, StringComparison.Ordinal))
            {
                PlayerPrefs.SetInt("hasactor" + i, 1);
                StartUp.Instance.selectVIEW.ResetButtons();
                StartUp.Instance.selectVIEW.ReFlushColor();
                StartUp.Instance.selectUI.SetButtonShow(E_IsHasIt.has);
                StartUp.Instance.ScreenDebug("成功.actor = " + i);
            }
        }
        PlayerPrefs.Save();
    }
    //购买失败
    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        // Hides the purchase loading overlay.
        StartUp.Instance.IapLoading.SetActive(false);
    }

    //购买
    public void OnPurchaseClicked(string id)
    {
        PrironorSDKManager.getInstance().PayProduct(id);
    }



    public void Fail(string id)
    {
    }

    private bool IsInitialized()
    {
        return controller != null;
    }

    private void OnDestroy()
    {
        PrironorSDKManager.getInstance().OnPurchaseSuccessCallback -= ProcessPurchase;
        PrironorSDKManager.getInstance().OnPurchaseFailedCallback -= Fail;
        PrironorSDKManager.getInstance().OnRestorSuccessCallback -= restoreSuccess;
        PrironorSDKManager.getInstance().onGetInfoCallback -= OnInitialized;
    }
}
