/*
 * Title button that opens character selection behind a curtain transition, focused on the player
 * currently in use.
 */
using UnityEngine;

public class title_select : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void select()
    {
        // DoSelect runs as the curtain's callback.
        StartUp.Instance.ReFlushCurtain(DoSelect, 0);
    }

    public void DoSelect()
    {
        StartUp.Instance.selectUI.gameObject.SetActive(true);
        StartUp.Instance.selectVIEW.gameObject.SetActive(true);

        StartUp.Instance.prepareUI.gameObject.SetActive(false);
        StartUp.Instance.selectVIEW.FocusByIndex(DataPool.Instance.UsingPlayerId);
    }
}
