/*
 * Handles buttons and screen state around GiftView. Enabling shows the go and back buttons,
 * activates the view, hides the gaming UI and main camera, and sets the UI music volume; disabling
 * restores volume 1.
 */
using UnityEngine;

public class GiftViewUI : MonoBehaviour
{
    public GiftView view;
    public GameObject gobackbtn;
    public GameObject gobtn;
    public GameObject OK;
    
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
        // Both buttons are hidden before GO so the sequence cannot be started twice.
        gobackbtn.SetActive(false);
        gobtn.SetActive(false);
        view.GO();
    }

    public void OnEnable()
    {
        gobackbtn.SetActive(true);
        gobtn.SetActive(true);
        OK.SetActive(false);
        view.gameObject.SetActive(true);
        StartUp.Instance.gamingUI.SetActive(false);
        StartUp.Instance.CloseMainCamera();
        DataPool.Instance.GamingVolume = StartUp.Instance.UIBgmVolume;
    }


    public void OnDisable()
    {
        if (view != null)
        {
            view.gameObject.SetActive(false);
        }
        DataPool.Instance.GamingVolume = 1;
    }


    /// <summary>
    /// Hides the view and gift UI before restarting; Close runs the same steps with the restart
    /// first.
    /// </summary>
    public void ReStart()
    {
        view.gameObject.SetActive(false);
        StartUp.Instance.giftUI.gameObject.SetActive(false);
        StartUp.Instance.ReStart();
    }

    public void Close()
    {
        StartUp.Instance.ReStart();
        StartUp.Instance.giftUI.SetActive(false);
        StartUp.Instance.giftVIEW.gameObject.SetActive(false);
    }

}
