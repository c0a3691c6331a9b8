/*
 * Holds a power value that drains over time once Begin is called and can be topped up with Add.
 */
using UnityEngine;

public class AirPower : MonoBehaviour {
	public bool isStart = false;
	public float power = 100;
	public float maxPower = 100;
	public float speed = 1;

	// Use this for initialization
	void Start () {
		power = 100;
	}

	public void Begin()
	{
		isStart = true;
	}

	public void Add(float num)
	{
		float newPower = power + num;
		if (newPower > 100) {
			power = 100;
		} else {
			power = newPower;
		}
	}

	// Update is called once per frame
	void Update () {
		if(isStart)
		{
			if (power > 0)
			{
				// The drain does not depend on frame rate: speed 1 removes 1 unit per second, and
				// the check below catches any overshoot past zero.
				power -= (speed * Time.deltaTime);
			}
			if (power < 0)
			{
				power = 0;
			}
		}
	}
}
