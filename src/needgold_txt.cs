/*
 * Shows how much gold is still needed to reach 100, rebuilt every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class needgold_txt : MonoBehaviour
{

	public Text txt;

	void Awake ()
	{
		txt = GetComponent<Text> ();
	}

	void Start ()
	{
	
	}

	void Update ()
	{
		string lanString =  GUtil.GetLanguageString (76);
		// For example, with 35 gold the "{coins}" placeholder becomes 65.
		txt.text = lanString.Replace("{coins}", (100 - Tuner.Singleton<DataPool>.Instance.Gold).ToString());
	}
}
