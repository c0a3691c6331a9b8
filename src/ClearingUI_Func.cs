/*
 * Component with no behaviour of its own; ClearingUI holds references to it to reach and toggle
 * each result action panel's GameObject.
 */
using UnityEngine;

public class ClearingUI_Func : MonoBehaviour
{

	void Start ()
	{
	
	}
	 
	void Update ()
	{
	
	}
}
