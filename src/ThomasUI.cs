/*
 * Controls the screen around ThomasView. The go button calls ThomasView.GO when gold is at least
 * 100; otherwise it hands off to the buy-gold screen. ReStart picks the way out from the flags:
 * back to character selection, on to the clearing screen, or closing and re-showing the objects
 * queued in CloseToShow.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThomasUI : MonoBehaviour
{
    public ThomasView view;
    public GameObject gobackbtn;
    public GameObject gobtn;
    public bool fromselect = false;
    public bool fromclearup = false;
    public bool CloseVolume = false;
    public List<GameObject> CloseToShow = new List<GameObject>();

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PressGoButton()
    {
        // Uses the same 100 gold that ThomasView.GO deducts. Below that, this view and UI are
        // queued in the buy-gold screen's own CloseToShow list and then hidden.
        if (DataPool.Instance.Gold < 100)
        {
            StartUp.Instance.buyGoldUI.GetComponent<buygoldUI>().CloseToShow.Add(StartUp.Instance.thomasView.gameObject);
            StartUp.Instance.buyGoldUI.GetComponent<buygoldUI>().CloseToShow.Add(StartUp.Instance.thomasUI);
            StartUp.Instance.thomasUI.SetActive(false);
            StartUp.Instance.thomasView.gameObject.SetActive(false);
            StartUp.Instance.buyGoldUI.SetActive(true);
        }
        else
        { 
            gobackbtn.SetActive(false);
            gobtn.SetActive(false);
            view.GO();
        }
    }


    public void OnEnable()
    {
        gobackbtn.SetActive(true);
        gobtn.SetActive(true);
        view.gameObject.SetActive(true);
        DataPool.Instance.GamingVolume = StartUp.Instance.UIBgmVolume;
    }


    public void OnDisable()
    {
        // Reopens the main camera that ThomasView.OnEnable closed.
        StartUp.Instance.OpenMainCamera();
        if (view != null)
        {
            view.gameObject.SetActive(false);
        }
    }


    public void ReStart()
    {
        // fromselect is checked before fromclearup, so when both are set the selection screen
        // wins.
        if (fromselect)
        {
            OpenSelect();
        }
        else if (fromclearup)
        {
            OpenClearUp();
        }
        else
        {
            StartUp.Instance.thomasUI.gameObject.SetActive(false);
            if (CloseToShow.Count > 0)
            {
                // Re-shows each queued object, then empties the list so a later close does not
                // show them again.
                for (int i = 0; i < CloseToShow.Count; i++)
                {
                    CloseToShow[i].SetActive(true);
                }
                CloseToShow.Clear();
            }

            // Volume goes back to 1 only when CloseVolume was set, and the flag is cleared so this
            // happens once.
            if (CloseVolume)
            {
                CloseVolume = false;
                DataPool.Instance.GamingVolume = 1;
            }
        }
    }

    public void OpenClearUp()
    {
        // DoOpenClearUp runs as the callback of the curtain transition rather than directly;
        // DoOpenSelect is reached the same way.
        StartUp.Instance.ReFlushCurtain(DoOpenClearUp, 0);
    }

    public void DoOpenClearUp()
    {
        StartUp.Instance.gamingUI.SetActive(true);
        StartUp.Instance.clearingUI.gameObject.SetActive(true);
        StartUp.Instance.thomasUI.gameObject.SetActive(false);
    }

    public void OpenSelect()
    {
        StartUp.Instance.ReFlushCurtain(DoOpenSelect, 0);
    }

    public void DoOpenSelect()
    {
        StartUp.Instance.selectUI.gameObject.SetActive(true);
        StartUp.Instance.thomasUI.gameObject.SetActive(false);
    }


}
