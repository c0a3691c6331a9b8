/*
 * Updates a TextMesh about every 0.22 s with the player's air power, truncated to a whole number
 * and followed by a percent sign; if reading it throws, the text keeps its last value.
 */
using UnityEngine;

public class PopBallNumberUI : MonoBehaviour {
    TextMesh text;
    void Awake()
    {
        text = this.GetComponent<TextMesh>();
    }
    float lastUpdate = 0;
    float intervalUpdate = 0.22f;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time > lastUpdate + intervalUpdate)
        {
            lastUpdate = Time.time;
            if (text)
            {
                try
                {
                    // The cast truncates, so a power of 57.9 shows as 57.
                    text.text = ((int)PlayerCtrl.Instance.airPower.power).ToString() + " %";
                }
                catch (System.Exception)
                {
                }
            }

        }
    }
}
