/*
 * Settings screen: toggles sound by setting the shared volume to 1 or 0 and relabels the sound
 * text and on/off images to match. The label is refreshed at Start, after each toggle, and on
 * every language change through the handler subscribed in Awake and removed in OnDestroy. Opening
 * lowers gaming volume, hides the gold display and switches off the main camera; Close restores
 * those and returns to the prepare screen.
 */
using UnityEngine;
using UnityEngine.UI ;

public class SettingUI : MonoBehaviour 
{
	public GameObject  view;
	public Text soundTxt;
	public GameObject soundOnImg;	
	public GameObject soundOFFImg;
	public GameObject UI_Restore;

	
	public void  Restore()
	{		
		PurchaseManager.me.RestorePurchases();
	}
	private void Awake ()
	{
		DataPool.Instance.OnLanguageChanged+=ReflushSoundShow;
	}
	private void OnDestroy ()
	{
		DataPool.Instance.OnLanguageChanged-=ReflushSoundShow;
	}	
	
	
	
	public void  SoundOn(){
		DataPool.Instance.Volume=1;
		ReflushSoundShow();
	}
	
	public void SoundOff(){
		DataPool.Instance.Volume=0;
		ReflushSoundShow();
	}
	
	public void ToggleSound()
	{
		if(SoundIsOn()){
			SoundOff();
		}else{
			SoundOn();
		}
	}
	
	void  OnEnable (){
		UI_Restore.SetActive (false);
		DataPool.Instance.GamingVolume = StartUp.Instance.UIBgmVolume;	
		StartUp.Instance.GoldUI.gameObject.SetActive(false);
		StartUp.Instance.CloseMainCamera();
		if( view) 
		{
			view.SetActive(true);
		}

	}
	
	void  OnDisable (){
		// Leaving the screen by any route restores full gaming volume, undoing the UI level set in
		// OnEnable.
		DataPool.Instance.GamingVolume = 1f;
		if( view ) 
			view.SetActive(false);
	}
	
	public void  Close (){
		StartUp.Instance.GoldUI.gameObject.SetActive(true);
		StartUp.Instance.OpenMainCamera();
		StartUp.Instance.prepareUI.gameObject.SetActive(true);
		StartUp.Instance.SettingUI.SetActive(false);

	}
	
	public void  OpenLanguage ()
	{
		StartUp.Instance.SettingUI.gameObject.SetActive (false);
		StartUp.Instance.languageUI.SetActive (true);
	}
	
	public void  OpenCreditsUI ()
	{
		StartUp.Instance.SettingUI.gameObject.SetActive (false);
		StartUp.Instance.creditsUI.SetActive (true);
	}
	
	
		
	
	public bool  SoundIsOn (){
		// Any positive volume counts as on; here SoundOn writes 1 and SoundOff writes 0.
		if(DataPool.Instance.Volume>0){return true;}
		return false;
	}

	public void  ReflushSoundShow (){
		if(SoundIsOn()){
			// Falls back to fixed English text when no localized string exists for this entry.
			string localizedText = LanguageText.GetLanguageText(3);
			if (localizedText != null)
				soundTxt.text = localizedText;
			else 
				soundTxt.text = "SOUND IS ON";
			
			soundOnImg.SetActive(true);
			soundOFFImg.SetActive(false);
		}
		else{
			string localizedText = LanguageText.GetLanguageText(4);
			if (localizedText != null)
				soundTxt.text = localizedText;
			else 
				soundTxt.text = "SOUND IS OFF";
			
			soundOnImg.SetActive(false);
			soundOFFImg.SetActive(true);
		}
	}
	
	private void  Start (){
		
		ReflushSoundShow();
		
	}
	private void  Update (){}
}
