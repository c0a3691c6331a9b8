using UnityEngine;
using UnityEngine.UI;


public class TunerDebug : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Appends each message on its own line to the Text on this object, which must have one.
    /// </summary>
    public void Log(string str)
    {
        Text text = GetComponent<Text>();
        text.text += "\n" + str;
    }
}
