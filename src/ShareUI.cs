using UnityEngine;



public class ShareUI : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Sharing is handed to the SDK manager singleton; nothing else happens here.
	/// </summary>
	public void Share(){
		PrironorSDKManager.getInstance().ShowLuanTan();
	}
}
