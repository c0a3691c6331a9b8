/*
 * Exit-confirmation screen: quits the application, restores the UI music volume when shown, and
 * closes back to the pause flow. It also forwards permission and settings requests to the SDK
 * manager.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{

	void Start ()
	{
	
	}

	public void DoExit ()
	{
		Application.Quit ();
	}
	
	void Update ()
	{
	
	}

	public void OnEnable ()
	{
		Tuner.Singleton<DataPool>.Instance.GamingVolume = StartUp.Instance.UIBgmVolume;
	}
	 
	public void Close ()
	{
		// If the pause screen was open under this one, it is swapped for the return-to-game screen
		// before this screen hides.
		if (StartUp.Instance.pauseUI.activeInHierarchy) {
			StartUp.Instance.pauseUI.SetActive (false);
			StartUp.Instance.returngameUI.SetActive (true);
		}
		StartUp.Instance.ExitUI.SetActive (false);
	}

	public void requestPermission()
	{
		PrironorSDKManager.getInstance().doRequestPermission();
	}

	public void jumptoSetting()
	{
		PrironorSDKManager.getInstance().jumptoSetting();
	}
}
