using UnityEngine;

public class EggAnimReceiver : MonoBehaviour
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
    /// Called by name from an animation event, so renaming it breaks that event.
    /// </summary>
    public void OnEggAnimEnd()
    {
        StartUp.Instance.thomasView.OnEggAnimEnd();
    }
}
