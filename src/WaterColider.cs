using UnityEngine;

public class WaterColider : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        // Objects with these tags need an onInWater handler, because SendMessage requires a
        // receiver by default.
        if(other.tag == "Player"|| other.tag == "Enemy")
        {
            
            other.SendMessage("onInWater");
        }
    }
}
