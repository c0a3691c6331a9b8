/*
 * Builds and runs the scrolling character list on the selection screen. Refresh reads the
 * character table, spawns one SelectActorItem per row 2 units apart on x and sizes the scroll bar.
 * The scroll bar moves listview through SetValue, and every frame CheckSelect picks the item
 * nearest the camera on x. Select then returns the old item, fills SelectUI for the new one and
 * shows it, and ResetButtons decides which buy, select and try buttons appear.
 */
using System.Collections.Generic;
using Tuner;
using Tuner.Data;
using UnityEngine;

public class SelectView : MonoBehaviour
{
	private AudioPlayer audioplay;

	private int tempTryNumber;

	public GameObject listview;

	public Camera cam;

	public float CheckInterval = 0.1f;

	public float LastCheck;

	public SelectActorItem selecting;

	public GameObject SelectingTemplate;

	public List<SelectActorItem> list = new List<SelectActorItem>();

	public TDStruct.character[] datalist;

	public float speedScale = 1f;

	public void OnEnable()
	{
		ReFlushColor();
	}

	public void ReFlushColor()
	{
		// Starts at index 1, so the first item is never recoloured here; the others get colour if
		// owned or with trials left.
		for (int i = 1; i < list.Count; i++)
		{
			if (PlayerPrefs.GetInt("hasactor" + list[i].mData.ID, 0) != 0 || Singleton<DataPool>.Instance.GetTryNumber(list[i].mData.ID) > 0)
			{
				list[i].SetColor();
			}
			else
			{
				list[i].SetNoColor();
			}
		}
	}

	public void Awake()
	{
		audioplay = base.gameObject.AddComponent<AudioPlayer>();
		audioplay.Isgaming = false;
		cam = GetComponentInChildren<Camera>();
		SelectingTemplate = GUtil.FindGameObjectInChildren("Selecting", base.transform);
	}

	private void Start()
	{
	}

	public void Refresh()
	{
		datalist = Singleton<TDRoot>.Instance.getTable("character").GetAllStruct<TDStruct.character>();
		// Also picks the current character's data at UsingPlayerId minus 1 and a random level type
		// from its "|"-separated LevelID list.
		Singleton<DataPool>.Instance.SelectCharacterData = datalist[Singleton<DataPool>.Instance.UsingPlayerId - 1];
		string[] levelIds = Singleton<DataPool>.Instance.SelectCharacterData.LevelID.Split('|');
		Singleton<DataPool>.Instance.LevelTypeId = levelIds[Random.Range(0, levelIds.Length)];
		RectTransform barRect = StartUp.Instance.SelectViewBar.GetComponent<RectTransform>();
		// Bar width is 100 per character scaled by 1/speedScale; e.g. 12 characters at speedScale
		// 1 give 1200.
		barRect.sizeDelta = new Vector2(datalist.Length * 100f * (1f / speedScale), barRect.sizeDelta.y);
		int index = 0;
		foreach (SelectActorItem item in list)
		{
			Object.Destroy(item.gameObject);
		}
		list.Clear();
		Vector3 itemPosition = new Vector3(0f, 0f, 0f);
		foreach (TDStruct.character data in datalist)
		{
			GameObject itemObject = GUtil.InstancePrefab("SelectActorItem");
			SelectActorItem actorItem = itemObject.GetComponent<SelectActorItem>();
			actorItem.SetData(data);
			list.Add(actorItem);
			itemObject.transform.parent = listview.transform;
			// Items go at x 0, -2, -4 and so on in listview space.
			itemPosition.x = -2 * index;
			itemObject.transform.localPosition = itemPosition;
			index++;
		}
		foreach (SelectActorItem listItem in list)
		{
			listItem.CameraPos = cam.transform.position;
			listItem.ShowingPositon = SelectingTemplate.transform.position;
			listItem.ShowingScale = SelectingTemplate.transform.localScale;
		}
	}

	private void Update()
	{
		CheckSelect();
	}

	private void CheckSelect()
	{
		float minDistance = 1000f;
		SelectActorItem selectActorItem = null;
		foreach (SelectActorItem item in list)
		{
			float distance = item.getDistance();
			if (distance < minDistance)
			{
				minDistance = distance;
				selectActorItem = item;
			}
		}
		// A new item is taken when nothing is selected yet, or when it is closer than the current
		// one and under 1 unit from the camera; items 1000 or more away are never candidates.
		if ((selecting == null || (minDistance < selecting.getDistance() && minDistance < 1f)) && selectActorItem != null)
		{
			Select(selectActorItem);
		}
	}

	private void Select(SelectActorItem actor)
	{
		if (actor == null)
		{
			Debug.LogError(333);
		}
		if (!(actor.core == null))
		{
			if (selecting != null)
			{
				selecting.recover();
			}
			selecting = actor;
			string text = LanguageText.GetLanguageText(selecting.mData.Name);
			if (text == null)
			{
				text = selecting.mData.NameBak;
			}
			StartUp.Instance.selectUI.SetTitle(text);
			StartUp.Instance.selectUI.SetDescription(GUtil.GetLanguageString(selecting.mData.Description));
			Debug.Log("hasactor" + StartUp.Instance.selectVIEW.GetSelectingId());
			ResetButtons();
			TDStruct.audio audioData = Singleton<TDRoot>.Instance.getTable("audio").GetStruct<TDStruct.audio>(7);
			audioplay.StopPlay(audioData.Name);
			selecting.Show();
		}
	}

	public void ResetButtons()
	{
		if (!(StartUp.Instance.selectVIEW.selecting == null))
		{
			// The saved flag defaults to the character's isDefaultHas. Trials left also count as
			// owned for the buttons, but the gold price and the try button depend on the saved
			// flag alone.
			int hasActor = PlayerPrefs.GetInt("hasactor" + StartUp.Instance.selectVIEW.GetSelectingId(), selecting.mData.isDefaultHas);
			tempTryNumber = Singleton<DataPool>.Instance.GetTryNumber(StartUp.Instance.selectVIEW.GetSelectingId());
			bool isOwned = hasActor != 0 || tempTryNumber > 0;
			StartUp.Instance.selectUI.SetButtonShow((!isOwned) ? E_IsHasIt.dont : E_IsHasIt.has);
			if (hasActor == 0)
			{
				if (tempTryNumber > 0)
				{
					StartUp.Instance.selectUI.SetNeedGold(GetSelectGold());
					StartUp.Instance.selectUI.tryActorBtn.gameObject.SetActive(value: false);
					StartUp.Instance.selectUI.try_noAD.gameObject.SetActive(value: false);
				}
				else
				{
					StartUp.Instance.selectUI.SetNeedGold(GetSelectGold());
					StartUp.Instance.selectUI.tryActorBtn.gameObject.SetActive(value: true);
				}
			}
			else
			{
				StartUp.Instance.selectUI.tryActorBtn.gameObject.SetActive(value: false);
				StartUp.Instance.selectUI.try_noAD.gameObject.SetActive(value: false);
			}
		}
	}

	public int GetSelectingId()
	{
		if (selecting == null)
		{
			return 1;
		}
		return selecting.mData.ID;
	}

	public int GetSelectGold()
	{
		return selecting.mData.gold;
	}

	public void SetValue(Vector2 value)
	{
		if (listview != null)
		{
			Vector3 localPosition = listview.transform.localPosition;
			// Maps 0..1 onto listview x 0..(count*2-2); e.g. with 12 items a value of 1 gives 22,
			// which lines the last item, at -22, up with listview's origin.
			localPosition.x = value.x * (list.Count * 2 - 2);
			listview.transform.localPosition = localPosition;
		}
	}

	public void FocusByIndex(int index)
	{
		RectTransform barRect = StartUp.Instance.SelectViewBar.GetComponent<RectTransform>();
		float offset;
		if (index > 10)
		{
			offset = 0.05f;
		}
		else
		{
			offset = -0.05f;
		}
		// Inverse of the bar layout: index 3 with speedScale 1 and a 1200-wide bar gives
		// 100*(3-0.5-0.05)/1200, about 0.204; indexes above 10 add 0.05 instead.
		float value = 100f * (1f / speedScale) * (index - 0.5f + offset) / barRect.sizeDelta.x;
		StartUp.Instance.selectUI.scrollRect.horizontalScrollbar.value = value;
	}
}
