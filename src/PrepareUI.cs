/*
 * Drives the pre-game screen: a collapsible row of leaderboard, setting and other-game buttons,
 * the try counter versus start image, and the gift entry. Awake records each button's laid-out
 * position, then collapses all three onto the up button's position; BtnsUp tweens them back out
 * and BtnsDown tweens them in, hiding them once the tween time has passed. OnEnable sets the
 * leaderboard button from social state and picks try counter or start image from a saved
 * per-character flag. The gift path plays a rewarded ad when one is ready.
 */
using UnityEngine;
using UnityEngine.UI ;

using DG.Tweening;

public class PrepareUI : MonoBehaviour 
{

	public GameObject gift_yes;
	
	public GameObject yesno;
	
	public GameObject gift_no;
		
	public Text number;

	bool isUpdate = false;

	public RectTransform LeaderBoardBtn;

	public RectTransform SettingBtn;

	public RectTransform OtherGameBtn;

	/// <summary>
	/// Laid-out positions captured in Awake before InitButtons collapses the buttons; BtnsUp tweens
	/// back to the first three, and Up_AwakePos is the collapse point.
	/// </summary>
	Vector2 LeaderBoard_AwakePos;
	Vector2 Setting_AwakePos;
	Vector2 OtherGame_AwakePos;
	Vector2 Up_AwakePos;
	public RectTransform UpBtn;
	public RectTransform DownBtn;
	public GameObject title;
	
	float ShowBtnTime = 0.2f;

	public void  BtnsUp ()
	{
		LeaderBoardBtn.DOAnchorPos (LeaderBoard_AwakePos, ShowBtnTime);
		SettingBtn.DOAnchorPos (Setting_AwakePos, ShowBtnTime);
		OtherGameBtn.DOAnchorPos (OtherGame_AwakePos, ShowBtnTime);

		UpBtn.gameObject.SetActive(false);
		DownBtn.gameObject.SetActive(true);
		ShowBtns ();
		// Cancels a HideBtns still pending from a quick BtnsDown, which would otherwise hide the
		// buttons right after they were shown.
		CancelInvoke("HideBtns");
	}
	
	public void BtnsDown ()
	{

		LeaderBoardBtn.DOAnchorPos (Up_AwakePos, ShowBtnTime);
		SettingBtn.DOAnchorPos (Up_AwakePos, ShowBtnTime);
		OtherGameBtn.DOAnchorPos (Up_AwakePos, ShowBtnTime);

		UpBtn.gameObject.SetActive(true);
		DownBtn.gameObject.SetActive(false);

		
		// Deactivates the buttons only after the 0.2 second collapse tween finishes, so they
		// visibly slide in first.
		Invoke ("HideBtns", ShowBtnTime);
	}

	public void HideBtns()
	{
		LeaderBoardBtn.gameObject.SetActive (false);
		SettingBtn.gameObject.SetActive (false);
		OtherGameBtn.gameObject.SetActive (false);
	}
	
	public void ShowBtns(){
		
		// The other-game button stays hidden; only leaderboard (when social is active) and setting
		// reappear.
		OtherGameBtn.gameObject.SetActive (false);
		
		if (StartUp.Instance.SocalIsActived) {
						LeaderBoardBtn.gameObject.SetActive (true);
		} else {				
			LeaderBoardBtn.gameObject.SetActive (false);
		}
		SettingBtn.gameObject.SetActive (true);
	}

	private Button yesbtn;
	
	void  Awake (){
		LeaderBoard_AwakePos = LeaderBoardBtn.anchoredPosition;
		Setting_AwakePos = SettingBtn.anchoredPosition;
		OtherGame_AwakePos = OtherGameBtn.anchoredPosition;
		Up_AwakePos = UpBtn.anchoredPosition;

		// Must run after the positions above are saved, since it overwrites them with Up_AwakePos.
		InitButtons ();		
		yesbtn = gift_yes.GetComponent<Button>();

	}
	public Text TryNumberTxt;
	public GameObject StartBtnImg;

	public void InitButtons(){

		LeaderBoardBtn.anchoredPosition = Up_AwakePos;
		SettingBtn.anchoredPosition = Up_AwakePos;
		OtherGameBtn.anchoredPosition = Up_AwakePos;
		DownBtn.gameObject.SetActive(false);
		UpBtn.gameObject.SetActive(true);
		
		HideBtns ();
	}
	
	void OnEnable () {
		if (title) {
						title.SetActive (true);
				}
		StartUp.Instance.gamingUI.SetActive(false);
		isUpdate = true;
		DataPool.Instance.IsCanAward();
		if (StartUp.Instance.SocalIsActived==true ) {
			LeaderBoardBtn.gameObject.SetActive(true);
		} else {
			LeaderBoardBtn.gameObject.SetActive(false);
		}
		// A nonzero saved hasactor flag for the current character means it is owned, so the start
		// image replaces the try counter.
		int hasactor = PlayerPrefs.GetInt("hasactor"+DataPool.Instance.UsingPlayerId.ToString(),0);
		if(hasactor==0){
			TryNumberTxt.gameObject.SetActive(true);
			StartBtnImg.SetActive(false);
		}else{
			TryNumberTxt.gameObject.SetActive(false);
			StartBtnImg.SetActive(true);
		}

	}
	
	public void  ReflashTryNumber (){
	}
	
	public void  Update (){
	}
	
	public void  Set2yes (){
		
		if(!gift_yes.activeInHierarchy){
			gift_yes.SetActive(true);
		}
		
		if(gift_no.activeInHierarchy){
			gift_no.SetActive(false);
		}
	}
	
	public void  Set2no (){
		if(gift_yes.activeInHierarchy){
			
			gift_yes.SetActive(false);
		}
		
		if(yesno.activeInHierarchy){
			
			yesno.SetActive(false);
		}
		
		if(!gift_no.activeInHierarchy){
			gift_no.SetActive(true);
		}
	}
	
	void OnDisable (){
		isUpdate = false;
	}
	public void SetNumber(string str){
		number.text = str;
	}
	
	public void  OpenGift (){
		// Without a ready ad, the gift is granted at once through DoOpenGift.
		if(Yomob.Instance.CouldShowAd(LD_AdManager.VoideAdEnum.FreeCoinEndGame)){
			Yomob.Instance.ShowAd(LD_AdManager.VoideAdEnum.FreeCoinEndGame);
		}else{
			DoOpenGift();
		}
	}
	
	public void DoOpenGift(){
		StartUp.Instance.buyGoldUI.GetComponent<buygoldUI>().onADSuccess();
		DoShowGiftUI();
	}
	
	public void  DoShowGiftUI (){
		StartUp.Instance.giftUI.SetActive(true);
		StartUp.Instance.prepareUI.gameObject.SetActive(false);
	}
	
	public void  OpenSetting (){
		StartUp.Instance.prepareUI.gameObject.SetActive(false);
		StartUp.Instance.SettingUI.SetActive(true);
	}
	
	public void  OpenLeaderBoardUI (){
		if (StartUp.Instance.SocalIsActived) {
						Social.ShowLeaderboardUI ();		
				}
	}
}
