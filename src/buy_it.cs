/*
 * Buy button on the character selection screen. It spends the selected character's price if the
 * player can afford it, otherwise shows the message screen, then refreshes the buttons from the
 * stored ownership.
 */
using UnityEngine;
using UnityEngine.UI;
using Tuner.Data;

public class buy_it : MonoBehaviour
{
    public Text num;

	// Use this for initialization
	void Start ()
    {
        num = GUtil.FindGameObjectInChildren("buy_num", transform).GetComponent<Text>();
	}

    public void SetNum(int number)
    {
        num.text = number.ToString();
    }

    public void BuyIt()
    {
        int cost = StartUp.Instance.selectVIEW.GetSelectGold();
        if (DataPool.Instance.Gold >= cost)
        {
            PlayerPrefs.SetInt("hasactor" + StartUp.Instance.selectVIEW.GetSelectingId().ToString(), 1);
            DataPool.Instance.setGold(DataPool.Instance.Gold - cost);
        }
        else
        {
            StartUp.Instance.messageUI.gameObject.SetActive(true);
        }
        // Ownership is re-read after the attempt, defaulting to the character's isDefaultHas; 0
        // means not owned, so the price is shown again.
        int hasIt = PlayerPrefs.GetInt("hasactor" + StartUp.Instance.selectVIEW.GetSelectingId().ToString(), StartUp.Instance.selectVIEW.selecting.mData.isDefaultHas);
        StartUp.Instance.selectUI.SetButtonShow((E_IsHasIt)hasIt);

        if (hasIt == 0)
        {
            StartUp.Instance.selectUI.SetNeedGold(StartUp.Instance.selectVIEW.GetSelectGold());
        }

        StartUp.Instance.selectVIEW.ResetButtons();
        StartUp.Instance.selectVIEW.ReFlushColor();
    }
    
	// Update is called once per frame
	void Update ()
    {
	
	}
}
