/*
 * Component added to each created object; Level_Thunder chains them through next.
 */
using UnityEngine;

public class ThunderMatrix : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public int number;

	public ThunderMatrix next;

	public bool IsTheCalssLast;
}
