/*
 * Shows the current score with an "m" suffix, refreshed at most every 0.25 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class Score : MonoBehaviour {

    int score;
    Text txt;
    float lastUpdate = 0;
    float intervalUpdate = 0.25f;
    public void Awake()
    {
        txt = GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () {
        // Throttles the text rebuild to once per interval instead of once per frame.
        if (Time.time > lastUpdate + intervalUpdate) {
            txt.text = Tuner.Singleton<DataPool>.Instance.Score.ToString() + "m";
            lastUpdate = Time.time;
        }
	}
}
