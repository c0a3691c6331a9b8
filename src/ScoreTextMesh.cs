/*
 * Shows the current score with an "m" suffix on a TextMesh, refreshing at most every 0.25 seconds
 * instead of every frame.
 */
using UnityEngine;

using Tuner.Event;


public class ScoreTextMesh : MonoBehaviour {
	
	int score;
	private TextMesh txt;
	public void Awake(){
		txt = this.GetComponent<TextMesh>();
	}
	float lastUpdate = 0;
	float intervalUpdate = 0.25f; //每0.25秒更新一次，否则太费CPU.
	// Update is called once per frame
	void Update () {
		if(Time.time>lastUpdate+intervalUpdate){
			txt.text = DataPool.Instance.Score.ToString()+"m" ;
			lastUpdate = Time.time;
		}
	}
}
