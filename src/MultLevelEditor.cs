using UnityEngine;

/// <summary>
/// Holds a list of level names and their spacing, with no behaviour of its own.
/// </summary>
public class MultLevelEditor : MonoBehaviour
{
    public string[] Levels;
    public float interval = 5f;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
