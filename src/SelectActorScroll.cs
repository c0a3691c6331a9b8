/*
 * Logs the x value of a scroll position it is handed and does nothing else.
 */
using UnityEngine;

public class SelectActorScroll : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SetValue(Vector2 value)
	{
		Debug.Log(value.x);
	}
}
