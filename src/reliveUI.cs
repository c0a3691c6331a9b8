/*
 * Runs the revive offer: the score against the best, a 10-second countdown, and revive by coins or
 * by a rewarded ad. OnEnable fills the texts and buttons and starts the countdown, and Update
 * advances it and calls closeReliveUI, which opens the clearing screen, when time runs out. A
 * revive rebuilds the player through relive, which hides this panel and opens the returngame panel
 * with its own countdown.
 */
using Tuner;
using Tuner.Data;
using Tuner.Event;
using UnityEngine;
using UnityEngine.UI;

public class reliveUI : MonoBehaviour
{
	private Button VideoAdBtn;

	private Button CoinBtn;

	private Text CoinTxt;

	public Text time;

	public bool isStartReady;

	public float readytime;

	/// <summary>
	/// Starts equal to readytime and grows by deltaTime, so the countdown halts whenever Update
	/// returns early, such as while focus is lost.
	/// </summary>
	public float addTime;

	public bool isFocue;

	public Text score;

	public GameObject isTop;

	public GameObject notTop;

	private Text not_top_txt;

	private bool IsUpdate;

	private Vector3 relivePos = new Vector3(0f, 7f, 0f);

	public void SetTime9()
	{
		time.text = "9";
	}

	public void SetTime8()
	{
		time.text = "8";
	}

	public void SetTime7()
	{
		time.text = "7";
	}

	public void SetTime6()
	{
		time.text = "6";
	}

	public void SetTime5()
	{
		time.text = "5";
	}

	public void SetTime4()
	{
		time.text = "4";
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

	public void SetTime0()
	{
		time.text = "0";
	}

	private void Awake()
	{
		VideoAdBtn = GUtil.FindGameObjectInChildren("Btn_AdRelive", base.transform).GetComponent<Button>();
		CoinBtn = GUtil.FindGameObjectInChildren("Btn_Coin", base.transform).GetComponent<Button>();
		CoinTxt = GUtil.FindGameObjectInChildren("Btn_Coin_txt", base.transform).GetComponent<Text>();
		score = GUtil.FindGameObjectInChildren("score", base.transform).GetComponent<Text>();
		isTop = GUtil.FindGameObjectInChildren("is_top", base.transform);
		notTop = GUtil.FindGameObjectInChildren("not_top", base.transform);
		time = GUtil.FindGameObjectInChildren("time", base.transform).GetComponent<Text>();
		not_top_txt = GUtil.FindGameObjectInChildren("not_top_txt", base.transform).GetComponent<Text>();
		isFocue = true;
	}

	public void OnEnable()
	{
		IsUpdate = true;
		Singleton<DataPool>.Instance.GamingVolume = StartUp.Instance.UIBgmVolume;
		// Beaten best: the score is shown. Otherwise the text names Top - Score + 1 and the score
		// label shows Top - Score; e.g. Top 50 and Score 40 give 11 and 10.
		if (Singleton<DataPool>.Instance.Score > Singleton<DataPool>.Instance.Top)
		{
			isTop.SetActive(value: true);
			notTop.SetActive(value: false);
			score.text = Singleton<DataPool>.Instance.Score.ToString();
		}
		else
		{
			notTop.SetActive(value: true);
			isTop.SetActive(value: false);
			int distance = Singleton<DataPool>.Instance.Top - Singleton<DataPool>.Instance.Score + 1;
			string text = LanguageText.GetLanguageText(22);
			// Falls back to English text when the language entry is empty.
			if (text == string.Empty)
			{
				text = "Distance to the highest score :";
			}
			not_top_txt.text = text + " " + distance + " ";
			score.text = (Singleton<DataPool>.Instance.Top - Singleton<DataPool>.Instance.Score).ToString();
		}
		if (Yomob.Instance.CouldShowAd(LD_AdManager.VoideAdEnum.relive))
		{
			VideoAdBtn.gameObject.SetActive(value: true);
		}
		else
		{
			VideoAdBtn.gameObject.SetActive(value: false);
		}
		if (Yomob.Instance.CouldShowAd(LD_AdManager.VoideAdEnum.relive))
		{
			if (!VideoAdBtn.interactable)
			{
				VideoAdBtn.interactable = true;
			}
		}
		else if (VideoAdBtn.interactable)
		{
			VideoAdBtn.interactable = false;
		}
		// The coin price is a third of the score, truncated; e.g. 100 gives 33, and a score of 0
		// costs nothing.
		int reliveCost = (int)(Singleton<DataPool>.Instance.Score / 3f);
		CoinTxt.text = reliveCost.ToString();
		CoinBtn.interactable = true;
		isStartReady = true;
		readytime = Time.time;
		addTime = Time.time;
		SetTime9();
	}

	private void Start()
	{
	}

	private void Update()
	{
		// No ad checks and no countdown while the app lacks focus.
		if (!isFocue)
		{
			return;
		}
		if (IsUpdate)
		{
			if (Yomob.Instance.CouldShowAd(LD_AdManager.VoideAdEnum.relive))
			{
				if (!VideoAdBtn.interactable)
				{
					VideoAdBtn.interactable = true;
				}
			}
			else if (VideoAdBtn.interactable)
			{
				VideoAdBtn.interactable = false;
			}
		}
		if (isStartReady)
		{
			addTime += Time.deltaTime;
			// Checked from the top down so the latest passed threshold wins: over 1 s shows 8,
			// over 9 s shows 0, over 10 s ends the offer.
			if (addTime > readytime + 10f)
			{
				closeReliveUI();
			}
			else if (addTime > readytime + 9f)
			{
				SetTime0();
			}
			else if (addTime > readytime + 8f)
			{
				SetTime1();
			}
			else if (addTime > readytime + 7f)
			{
				SetTime2();
			}
			else if (addTime > readytime + 6f)
			{
				SetTime3();
			}
			else if (addTime > readytime + 5f)
			{
				SetTime4();
			}
			else if (addTime > readytime + 4f)
			{
				SetTime5();
			}
			else if (addTime > readytime + 3f)
			{
				SetTime6();
			}
			else if (addTime > readytime + 2f)
			{
				SetTime7();
			}
			else if (addTime > readytime + 1f)
			{
				SetTime8();
			}
		}
	}

	private void OnDisable()
	{
		IsUpdate = false;
		isStartReady = false;
	}

	public void CoinRelive()
	{
		int cost = (int)(Singleton<DataPool>.Instance.Score / 3f);
		if (Singleton<DataPool>.Instance.Gold >= cost)
		{
			Singleton<DataPool>.Instance.setGold(Singleton<DataPool>.Instance.Gold - cost);
			relive();
			return;
		}
		else
		{
			// Short of gold: this panel and the gaming UI are hidden and queued in CloseToShow,
			// then the gold shop opens.
			StartUp.Instance.buyGoldUI.GetComponent<buygoldUI>().CloseToShow.Add(StartUp.Instance.reliveUI);
			StartUp.Instance.buyGoldUI.GetComponent<buygoldUI>().CloseToShow.Add(StartUp.Instance.gamingUI);
			StartUp.Instance.reliveUI.SetActive(value: false);
			StartUp.Instance.gamingUI.SetActive(value: false);
			StartUp.Instance.buyGoldUI.SetActive(value: true);
		}
		// In god mode a player short of gold is revived as well.
		if (StartUp.Instance.IsGodMode)
		{
			relive();
		}
	}

	public void AdRelive()
	{
		if (Yomob.Instance.CouldShowAd(LD_AdManager.VoideAdEnum.relive))
		{
			Singleton<DataPool>.Instance.ClickReiveAd = true;
			// The countdown is frozen while the ad plays; OnAdFailed restarts it from where it
			// stopped.
			isStartReady = false;
			Yomob.Instance.ShowAd(LD_AdManager.VoideAdEnum.relive);
		}
	}

	public void OnAdFailed()
	{
		isStartReady = true;
		Singleton<DataPool>.Instance.ClickReiveAd = false;
	}

	public void relive()
	{
		Object.Destroy(PlayerCtrl.Instance.gameObject);
		GUtil.InstancePrefab("Player");
		PlayerCtrl.Instance.refreshPlayer();
		PlayerCtrl.Instance.gameObject.transform.parent = StartUp.Instance.playerContainer.transform;
		PlayerCtrl.Instance.gameObject.transform.localPosition = relivePos;
		PlayerCtrl.Instance.gameObject.transform.localRotation = Quaternion.identity;
		// The new player sits at relivePos (0, 7, 0) under playerContainer, and its moveCtrl is
		// then moved 20 units back on z.
		Vector3 position = PlayerCtrl.Instance.moveCtrl.transform.position;
		position.z -= 20f;
		PlayerCtrl.Instance.moveCtrl.transform.position = position;
		CameraCtrl.Instance.SetFocus(GUtil.FindGameObjectInChildren("Head", PlayerCtrl.Instance.gameObject.transform));
		Singleton<TunerEventMgr>.Instance.DispatchEvent((int)E_Event.AllowCtrl, null);
		// Delays set the order: glide trigger after 0.01 s, returngame countdown after 0.02 s, and
		// GodPower on a 0-second Invoke rather than inline.
		Invoke("SetAvatorGlide", 0.01f);
		StartUp.Instance.reliveUI.gameObject.SetActive(value: false);
		Invoke("returnToGame", 0.02f);
		Singleton<DataPool>.Instance.reliveNum++;
		Invoke("GodPower", 0f);
	}

	private void GodPower()
	{
		// Flags the protection as coming from a revive before starting it.
		PlayerCtrl.Instance.reliveGodPower = true;
		PlayerCtrl.Instance.GodPowerStart();
	}

	private void SetAvatorGlide()
	{
		PlayerCtrl.Instance.anim.SetTrigger("t_Glide");
	}

	private void returnToGame()
	{
		StartUp.Instance.returngameUI.SetActive(value: true);
	}

	public void ReStart()
	{
		StartUp.Instance.ReStart();
	}

	public void closeReliveUI()
	{
		StartUp.Instance.reliveUI.SetActive(value: false);
		StartUp.Instance.clearingUI.ResetFunction();
		StartUp.Instance.clearingUI.gameObject.SetActive(value: true);
	}

	public void OnApplicationFocus(bool focus)
	{
		// Losing focus pauses Update, and regaining it resumes the countdown.
		isFocue = focus;
	}
}
