using UnityEngine;
using UnityEngine.UI ;

using Tuner.Event;

public class ScreenDebugUI : MonoBehaviour
{
	public Text txt;
	void Awake(){
		// Replaces any Text set in the Inspector with the first Text found on this object or its
		// children.
		txt = this.GetComponentInChildren<Text>();
	}
	
	// Update is called once per frame
	void Update (){
	}
}
