using UnityEngine;

public class GiftAnimReceiver : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Called by name from an animation event; it forwards to the GiftView instance held by
    /// StartUp.
    /// </summary>
    public void OnReadyAnimEnd()
    {
        StartUp.Instance.giftVIEW.OnReadyAnimEnd();
    }

}
