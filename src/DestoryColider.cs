using UnityEngine;

public class DestoryColider : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        // Walls and the big fish pass through; any other object entering is destroyed.
        if (other.tag == "wall" || other.tag == "BigFish")
        {
            return;
        }
        Destroy(other.gameObject);

    }
}
