using UnityEngine;


public class buygold_Close : MonoBehaviour {
	
	
	// Use this for initialization
	void Start (){
	}
	
	// Update is called once per frame
	void Update (){
	}
	
	public void  Close ()
	{
				
		// Deactivating the shop runs its OnDisable, which restores the camera and the screens that
		// opened it.
		StartUp.Instance.buyGoldUI.SetActive (false);
		
	}
}
