using UnityEngine;

public class ThomasAnimReceiver : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnThomasAnimEnd()
    {
        StartUp.Instance.thomasView.OnThomasAnimEnd();
    }

}
