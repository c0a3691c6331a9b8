using UnityEngine;

public class FadeOutColider : MonoBehaviour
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
    /// Walls are left opaque. Every other collider gets a FadeOut component, and entering the
    /// trigger again adds another one.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {

        if (other.tag == "wall")
        {
            return;
        }
        other.gameObject.AddComponent<FadeOut>();
    }

}
