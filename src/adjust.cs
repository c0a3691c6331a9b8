/*
 * Sizes the rect 640 wide and 0.9 of the screen's aspect-scaled height; on 1080x1920 that is
 * 640x1024, placed at (320, 512).
 */
using UnityEngine;
using UnityEngine.UI ;

public class adjust : MonoBehaviour {
	
	
	// Use this for initialization
	void Start (){
	}
	
	void OnEnable ()
	{
		this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (640, 640 * Screen.height * 0.9f / Screen.width);
		this.GetComponent<RectTransform> ().localPosition = new Vector3 (320, 640 * Screen.height * 0.9f / Screen.width / 2f, 0);
	}
}
