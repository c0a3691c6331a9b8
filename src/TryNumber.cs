/*
 * Displays the current character's remaining tries as a localized label plus " X " and the count,
 * refreshing on enable and on each try-change event, which it subscribes to only while enabled.
 */
using UnityEngine;
using UnityEngine.UI ;


public class TryNumber : MonoBehaviour {
	private Text txt;
	int tempTryNumber;
	public TryNumber(){
	}
	
	void Awake(){
		txt = GetComponent<Text>();
	}
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		
	}
	void OnEnable(){
		DataPool.Instance.OnTryNumberChange += Change;
		tempTryNumber = DataPool.Instance.GetTryNumber(DataPool.Instance.UsingPlayerId);
		txt.text = GUtil.GetLanguageString(49)+" X "+tempTryNumber;
	}
	void Change(){
		tempTryNumber = DataPool.Instance.GetTryNumber(DataPool.Instance.UsingPlayerId);
		txt.text = GUtil.GetLanguageString(49)+" X "+tempTryNumber;
	}
	void OnDisable(){
		DataPool.Instance.OnTryNumberChange -= Change;
	}
}
