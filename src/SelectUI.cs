/*
 * Drives the character selection panel: texts, buy and select buttons, gift markers and the
 * try-by-ad button for the character SelectView has focused. Enabling it switches to UI lighting,
 * closes the main camera, shows selectVIEW, sets UI music volume and moves the gold display;
 * disabling reverses most of those steps. SelectView calls SetTitle, SetDescription, SetButtonShow
 * and SetNeedGold whenever focus moves, and the buttons call SelectIt, IapBuy, TryAcotr or Close.
 */
using Tuner;
using Tuner.Data;
using UnityEngine;
using UnityEngine.UI;

public class SelectUI : MonoBehaviour
{
	public GameObject gift_yes;

	public GameObject try_noAD;

	public GameObject gift_no;

	public Text number;

	private Text title;

	private Text description;

	public ScrollRect scrollRect;

	public GameObject selectBtn;

	public GameObject buyBtn;

	public GameObject iapBtn;

	public Text IapText;

	public Text needGold;

	public Button tryActorBtn;

	public bool fromThomas;

	public bool IsUpdate;

	private void Start()
	{
		// Children are looked up by name, so these names must exist under this panel.
		title = GUtil.FindGameObjectInChildren("name", base.transform).GetComponent<Text>();
		description = GUtil.FindGameObjectInChildren("description", base.transform).GetComponent<Text>();
		selectBtn = GUtil.FindGameObjectInChildren("select_it", base.transform);
		buyBtn = GUtil.FindGameObjectInChildren("buy_it", base.transform);
		iapBtn = GUtil.FindGameObjectInChildren("iap_buy_it", base.transform);
		IapText = GUtil.FindGameObjectInChildren("iap_txt", base.transform).GetComponent<Text>();
		needGold = GUtil.FindGameObjectInChildren("buy_num", base.transform).GetComponent<Text>();
	}

	public void OpenThomas()
	{
		StartUp.Instance.ReFlushCurtain(DoOpenThomas, 0f);
	}

	public void DoOpenThomas()
	{
		// Before leaving, a score above the best is recorded and the current score is reset to 0.
		if (Singleton<DataPool>.Instance.Score > Singleton<DataPool>.Instance.Top)
		{
			Singleton<DataPool>.Instance.SetTopAndRoport(Singleton<DataPool>.Instance.Score);
		}
		Singleton<DataPool>.Instance.Score = 0;
		StartUp.Instance.thomasUI.GetComponent<ThomasUI>().fromselect = true;
		StartUp.Instance.selectUI.gameObject.SetActive(value: false);
		StartUp.Instance.thomasUI.gameObject.SetActive(value: true);
	}

	private void Update()
	{
		// While enabled, try_noAD is hidden once a free-player ad is available, and shown when
		// none is and the try button is visible.
		if (IsUpdate)
		{
			if (Yomob.Instance.CouldShowAd(LD_AdManager.VoideAdEnum.FreePlayerShop))
			{
				if (try_noAD.activeInHierarchy)
				{
					try_noAD.SetActive(value: false);
				}
			}
			else if (tryActorBtn.gameObject.activeInHierarchy && !try_noAD.activeInHierarchy)
			{
				try_noAD.SetActive(value: true);
			}
		}
	}

	public void SetNumber(string str)
	{
		number.text = str;
	}

	public void Set2yes()
	{
		if (!gift_yes.activeInHierarchy)
		{
			gift_yes.SetActive(value: true);
		}
		if (gift_no.activeInHierarchy)
		{
			gift_no.SetActive(value: false);
		}
	}

	public void Set2no()
	{
		if (gift_yes.activeInHierarchy)
		{
			gift_yes.SetActive(value: false);
		}
		if (!gift_no.activeInHierarchy)
		{
			gift_no.SetActive(value: true);
		}
	}

	public void OnDisable()
	{
		IsUpdate = false;
		Singleton<DataPool>.Instance.GamingVolume = 1f;
		fromThomas = false;
		StartUp.Instance.GoldUI.MoveToPos1();
		if (StartUp.Instance.selectVIEW)
		{
			StartUp.Instance.selectVIEW.gameObject.SetActive(value: false);
		}
	}

	public void OnEnable()
	{
		LevelMgr.Instance.SetUILighting();
		IsUpdate = true;
		StartUp.Instance.thomasUI.GetComponent<ThomasUI>().fromselect = false;
		StartUp.Instance.CloseMainCamera();
		StartUp.Instance.selectVIEW.gameObject.SetActive(value: true);
		Singleton<DataPool>.Instance.GamingVolume = StartUp.Instance.UIBgmVolume;
		StartUp.Instance.GoldUI.MoveToPos2();
	}

	public void SetTitle(string str)
	{
		title.text = str;
	}

	public void SetDescription(string str)
	{
		description.text = str;
	}

	public void SetButtonShow(E_IsHasIt ishas)
	{
		// All three buttons are hidden first, so afterwards at most one of them is shown.
		if (!(selectBtn == null))
		{
			selectBtn.SetActive(value: false);
			buyBtn.SetActive(value: false);
			iapBtn.SetActive(value: false);
			if (ishas == E_IsHasIt.has)
			{
				selectBtn.SetActive(value: true);
			}
			if (ishas == E_IsHasIt.dont)
			{
				// Not owned: a buyType of 0 shows the gold button; any other value shows the IAP
				// button, and only when product info for this ID exists, labelled with its
				// formatted price.
				if (StartUp.Instance.selectVIEW.selecting.mData.buyType_0_gold_1_Iap == 0)
				{
					buyBtn.SetActive(value: true);
				}
				else
				{
					IAPProduct product = PurchaseManager.me.GetActorProductInfo(StartUp.Instance.selectVIEW.selecting.mData.ID);
					if (product != null)
					{
						IapText.text = product.formattedPrice;
						iapBtn.SetActive(value: true);
					}
				}
			}
		}
	}

	public void IapBuy()
	{
		// A purchase starts only while the saved ownership flag for this ID is 0; the product ID
		// is the fixed prefix followed by the character ID.
		if (PlayerPrefs.GetInt("hasactor" + StartUp.Instance.selectVIEW.GetSelectingId(), 0) == 0)
		{
			PurchaseManager.me.OnPurchaseClicked("com.milafen.balloon.acotr" + StartUp.Instance.selectVIEW.selecting.mData.ID);
		}
	}

	public void TryAcotr()
	{
		// Records the focused character's ID in TryAcotrId before showing the ad; nothing happens
		// when no ad is available.
		if (Yomob.Instance.CouldShowAd(LD_AdManager.VoideAdEnum.FreePlayerShop))
		{
			Singleton<DataPool>.Instance.TryAcotrId = StartUp.Instance.selectVIEW.selecting.mData.ID;
			Yomob.Instance.ShowAd(LD_AdManager.VoideAdEnum.FreePlayerShop);
		}
	}

	public void SetNeedGold(int gold)
	{
		needGold.text = gold.ToString();
	}

	public void Close()
	{
		// Close restarts through StartUp, while DoClose is the direct switch back to the prepare
		// screen with game lighting and the main camera.
		StartUp.Instance.ReStart();
	}

	public void DoClose()
	{
		LevelMgr.Instance.SetGameLighting();
		StartUp.Instance.OpenMainCamera();
		StartUp.Instance.selectUI.gameObject.SetActive(value: false);
		StartUp.Instance.selectVIEW.gameObject.SetActive(value: false);
		StartUp.Instance.prepareUI.gameObject.SetActive(value: true);
	}

	public void SelectIt()
	{
		// Saves the focused ID in PlayerPrefs and DataPool, then reads its data at ID minus 1, so
		// IDs must run 1, 2, 3 in table order; e.g. ID 4 reads datalist[3].
		PlayerPrefs.SetInt("UsingPlayerId", StartUp.Instance.selectVIEW.GetSelectingId());
		Singleton<DataPool>.Instance.UsingPlayerId = StartUp.Instance.selectVIEW.GetSelectingId();
		Singleton<DataPool>.Instance.SelectCharacterData = StartUp.Instance.selectVIEW.datalist[Singleton<DataPool>.Instance.UsingPlayerId - 1];
		StartUp.Instance.ReStart();
	}
}
