using UnityEngine;
using UnityEngine.UI ;


public class topNum : MonoBehaviour {
	
	private Text top;
	
	// Use this for initialization
	void Start () {
		top = this.GetComponent<Text>();
	}
	float lastUpdate = 0;
	float intervalUpdate = 0.2f; //每0.2秒更新一次，否则太费CPU.

	// Update is called once per frame
	void Update () {
		// Refreshes the best distance at most every 0.2 s, followed by "m".
		if(Time.time>lastUpdate+intervalUpdate){
			top.text = DataPool.Instance.Top.ToString()+"m" ;
			lastUpdate = Time.time;
		}
	}
}
