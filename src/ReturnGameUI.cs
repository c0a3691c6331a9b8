/*
 * Shows a 3-2-1 countdown before handing control back to the player. Enabling the panel starts it:
 * Continue stops SpeedCtrlJust and shows 3, Update changes the digit each second, and DoContinue
 * resumes play and hides the panel.
 */
using Tuner;
using Tuner.Data;
using UnityEngine;
using UnityEngine.UI;

public class ReturnGameUI : MonoBehaviour
{
	public Text time;

	private float readytime;

	private bool isStartReady;

	private void Awake()
	{
		time = GUtil.FindGameObjectInChildren("time", base.transform).GetComponent<Text>();
	}

	private void Start()
	{
	}

	private void Update()
	{
		// Real time since startup is used, so the count is not affected by the game's time scale.
		if (isStartReady)
		{
			if (Time.realtimeSinceStartup > readytime + 3f)
			{
				DoContinue();
			}
			else if (Time.realtimeSinceStartup > readytime + 2f)
			{
				SetTime1();
			}
			else if (Time.realtimeSinceStartup > readytime + 1f)
			{
				SetTime2();
			}
		}
	}

	public void Continue()
	{
		SpeedCtrlJust.Instance.Stop();
		isStartReady = true;
		readytime = Time.realtimeSinceStartup;
		SetTime3();
	}

	public void DoContinue()
	{
		Singleton<DataPool>.Instance.GamingVolume = 1f;
		PlayerCtrl.Instance.AllowCtrl();
		SpeedCtrlJust.Instance.Begin();
		StartUp.Instance.returngameUI.SetActive(value: false);
		isStartReady = false;
	}

	public void OnEnable()
	{
		time.text = string.Empty;
		Continue();
	}

	public void SetTime3()
	{
		time.text = "3";
	}

	public void SetTime2()
	{
		time.text = "2";
	}

	public void SetTime1()
	{
		time.text = "1";
	}
}
