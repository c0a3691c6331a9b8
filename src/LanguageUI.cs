/*
 * Language selection screen that reopens the settings screen when closed.
 */
using UnityEngine;

public class LanguageUI : MonoBehaviour
{

	public GameObject LanguageView;
	void Start ()
	{
	
	}

	void OnEnable() {
		// Restores the UI music volume whenever this screen opens.
		Tuner.Singleton<DataPool>.Instance.GamingVolume = StartUp.Instance.UIBgmVolume;
        if (LanguageView) {
            LanguageView.SetActive(true);
        }
	}

	public void Close ()
	{
		StartUp.Instance.SettingUI.gameObject.SetActive (true);
		StartUp.Instance.languageUI.SetActive(false);
        
	}
	  
	void Update ()
	{
	
	}

	public void SetLanguage (int id)
	{
		// Stores the chosen language id, then returns to the settings screen.
		Tuner.Singleton<DataPool>.Instance.Language = id;
		Close ();
	}
}
