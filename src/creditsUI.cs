/*
 * Credits screen: on enable lowers gaming volume to the UI level and shows its view; Close returns
 * to the settings screen and deactivates itself.
 */
using UnityEngine;


public class creditsUI : MonoBehaviour {
	public GameObject  CreeditsView;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnEnable (){
		DataPool.Instance.GamingVolume = StartUp.Instance.UIBgmVolume;
		
		if( CreeditsView) 
		{
			CreeditsView.SetActive(true);	
		}
	}
	
	void OnDisable ()
	{
		if( CreeditsView ) 
		{
		}
		
	}
	
	
	
	public void Close(){

		StartUp.Instance.SettingUI.gameObject.SetActive (true);
		StartUp.Instance.creditsUI.SetActive (false);
		
	}
}
