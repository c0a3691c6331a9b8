using UnityEngine;

/// <summary>
/// Stops game time and runs it again; real time goes on, so a countdown during the stop counts in real time.
/// </summary>
public class SpeedCtrlJust : Tuner.Singleton<SpeedCtrlJust>
{
	public void Stop()
	{
		Time.timeScale = 0f;
	}

	public void Begin()
	{
		Time.timeScale = 1f;
	}
}
