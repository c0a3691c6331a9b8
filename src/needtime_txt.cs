/*
 * Shows the time left until the next award, rebuilt every frame from the last award time.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class needtime_txt : MonoBehaviour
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
		TimeSpan sp = DateTime.Now.Subtract (Tuner.Singleton<DataPool>.Instance.LastAwardTime ());
		// Multiplying the interval by 60 treats it as minutes before the elapsed seconds are
		// subtracted. For example, a 30-minute interval with 600 s elapsed leaves 1200 s.
		int needSecond = Tuner.Singleton<DataPool>.Instance.getAwardInterval () * 60 - (int)sp.TotalSeconds;
		int h = needSecond / 3600;
		if (h > 60) {
			h = 60;
		}
		if (h < 0) {
			h = 0;
		}
		// Continuing that example, 1200 s gives h = 0 and m = 20, shown as "0H 20M". A negative
		// remaining time gives negative parts, and both are clamped to 0.
		int m = needSecond % 3600 / 60;
		if (m > 60) {
			m = 60;
		}
		if (m < 0) {
			m = 0;
		}
		string lanString =  GUtil.GetLanguageString (77);
		txt.text = lanString.Replace("{time}", h.ToString () + "H " + m.ToString () + "M");
	}
}
