/*
 * Handles the start press: an owned character, or one with tries left, starts the game, spending
 * one try when not owned. Otherwise a native yes/no dialog offers extra tries; YES records which
 * character is being tried and shows a rewarded ad, and NO opens character selection focused on
 * the current character.
 */
using UnityEngine;
using UnityEngine.UI ;

using DG.Tweening;
using Tuner.Event;

public class StartButton : MonoBehaviour 
{
	public TitleUI title;

	int tempTryNumber;
	public StartButton(){
	}
	
	
	public void Awake ()
	{

	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	
	public void TryNotifyCallBackCancel()
	{
		StartUp.Instance.selectUI.gameObject.SetActive (true);
		StartUp.Instance.selectVIEW.gameObject.SetActive (true);
		StartUp.Instance.prepareUI.gameObject.SetActive (false);
		RectTransform rt = StartUp.Instance.SelectViewBar.GetComponent<RectTransform>();
		float Offset = 100 * (DataPool.Instance.UsingPlayerId - 0.5f)/rt.sizeDelta.x;
		StartUp.Instance.selectVIEW.FocusByIndex( DataPool.Instance.UsingPlayerId );
		StartUp.Instance.selectVIEW.ResetButtons();
	}

	public void TryNotifyCallBackOk()
	{
		if(Yomob.Instance.CouldShowAd(LD_AdManager.VoideAdEnum.FreePlayerShop)){
			DataPool.Instance.TryAcotrId = DataPool.Instance.UsingPlayerId;
			Yomob.Instance.ShowAd(LD_AdManager.VoideAdEnum.FreePlayerShop);
		}
	}

	
	
	/// <summary>
	/// 开始按钮的响应函数
	/// </summary>
	public void  Begin (){
		StartUp.Instance.prepareUI.InitButtons ();

		tempTryNumber = DataPool.Instance.GetTryNumber(DataPool.Instance.UsingPlayerId);
		int hasactor = PlayerPrefs.GetInt("hasactor"+DataPool.Instance.UsingPlayerId.ToString(),0);
		// Example: not owned with 2 tries left starts the game and saves 1; not owned with 0 tries
		// falls through to the dialog.
		if(hasactor!=0 || tempTryNumber>0){
			if(hasactor==0){
				DataPool.Instance.SetTryNumber(DataPool.Instance.UsingPlayerId,tempTryNumber-1);
			}

			if (title) {
				title.Hide ();
			} 

			// Tells listeners the main UI is closing before the gaming UI is shown; the tip
			// appears only if it has not been shown yet.
			TunerEventMgr.Instance.DispatchEvent (Game_Event.Event_MainUI_Exit, null);
			StartUp.Instance.prepareUI.gameObject.SetActive (false);
			StartUp.Instance.gamingUI.SetActive (true);
			if (!StartUp.Instance.tipShowed) {
						StartUp.Instance.tip.SetActive (true);
				}
			
		}else{
			MobileNativeDialog dialog = new MobileNativeDialog(GUtil.GetLanguageString(47), GUtil.GetLanguageString(48)+GUtil.GetLanguageString(DataPool.Instance.SelectCharacterData.Name)+"(+3)");
			dialog.OnComplete += OnDialogClose;
		}
	}
	
	void OnDialogClose(MNDialogResult result) {
        switch(result) {
            case MNDialogResult.YES:
				// Results other than YES and NO fall through with no action.
				TryNotifyCallBackOk();
                break;
            case MNDialogResult.NO:
				TryNotifyCallBackCancel();
                break;
        }
    }
}
