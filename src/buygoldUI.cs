/*
 * Gold shop screen: on enable it lowers gaming volume, hides the main camera and fills price
 * labels from store product info. On disable it restores the camera, reactivates every object
 * queued in CloseToShow and resets volume if CloseVolume was set, so callers queue what to bring
 * back before opening it. The buy buttons forward fixed product ids to the purchase manager, and a
 * rewarded ad path is offered.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI ;


public class buygoldUI : MonoBehaviour {
	/// <summary>
	/// Objects to reactivate when the shop closes; cleared after each close so they are not reshown
	/// on a later one.
	/// </summary>
	public List<GameObject> CloseToShow = new List<GameObject>();
	public bool CloseVolume = false;
	public Text g1000Text;
	public Text g2000Text;
	public Text g3000Text;
	public GameObject titleGo;
	public GameObject view;
	// Use this for initialization
	void Start () {
		
		// Shifts the title up by half the amount a 16:9 height exceeds the real height; 1080x1920
		// gives 0, 1080x2340 gives -210, moving it down.
		float HeightReduce = (Screen.width*16/9-Screen.height)/2;
		RectTransform rt = titleGo.GetComponent<RectTransform>();
		rt.localPosition += Vector3.up*HeightReduce;
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnEnable () {
		DataPool.Instance.GamingVolume = StartUp.Instance.UIBgmVolume;
		StartUp.Instance.CloseMainCamera();
		if( view) 
		{
			view.SetActive(true);	
		}
		setPriceText();
	}
	
	void setPriceText(){
		IAPProduct product = PurchaseManager.me.GetActorProductInfo("com.velbenex.balloonisland.gold1000");
		if(product==null){
			g1000Text.text = string.Empty;
		}else{
			g1000Text.text = product.formattedPrice;
		}
		
		product = PurchaseManager.me.GetActorProductInfo("com.velbenex.balloonisland.gold2000");
		if(product==null){
			g2000Text.text = string.Empty;
		}else{
			g2000Text.text = product.formattedPrice;
		}
		
		product = PurchaseManager.me.GetActorProductInfo("com.velbenex.balloonisland.gold3000");
		if(product==null){
			g3000Text.text = string.Empty;
		}else{
			g3000Text.text = product.formattedPrice;
		}
	}
	void OnDisable (){
		StartUp.Instance.OpenMainCamera();
		if( view) 
		{
			view.SetActive(false);	
		}
		if(CloseToShow.Count>0){
			for (int i = 0; i < CloseToShow.Count; i++) {
				CloseToShow[i].SetActive(true);
			}
			CloseToShow.Clear();
		}
		if(CloseVolume){
			CloseVolume = false;
			DataPool.Instance.GamingVolume = 1;
		}
	}
	
	public void buy1000(){
        PurchaseManager.me.OnPurchaseClicked("com.velbenex.balloonisland.gold1000");
	}
	public void buy2000(){
        PurchaseManager.me.OnPurchaseClicked("com.velbenex.balloonisland.gold2000");
	}
	public void buy3000(){
        PurchaseManager.me.OnPurchaseClicked("com.velbenex.balloonisland.gold3000");
	}
	public void onADSuccess(){
		// If the shop is already inactive, no OnDisable runs, so the Clear drops queued objects
		// without reactivating them.
		this.gameObject.SetActive(false);
		CloseToShow.Clear();
	}
	public void BuyAd(){
		
		if(Yomob.Instance.CouldShowAd(LD_AdManager.VoideAdEnum.FreeCoinShop)){
			Yomob.Instance.ShowAd(LD_AdManager.VoideAdEnum.FreeCoinShop);
		}
	}
}
