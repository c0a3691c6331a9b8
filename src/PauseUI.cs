/*
 * While enabled, lowers gaming volume to the UI level and blocks player input; Continue swaps to
 * the return-game screen, Exit goes to title.
 */
using UnityEngine;


public class PauseUI : MonoBehaviour {
	
	// Use this for initialization
	void Start (){
		
	}
	
	public void  Continue (){
			StartUp.Instance.pauseUI.SetActive(false);
			StartUp.Instance.returngameUI.SetActive(true);
	}
	public void OnEnable(){
		DataPool.Instance.GamingVolume = StartUp.Instance.UIBgmVolume;
		PlayerCtrl.Instance.BanCtrl();
	}
	
	public void Exit (){
		StartUp.Instance.GameToTitle();
	}
}
