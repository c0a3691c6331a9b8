using UnityEngine;

public class DelayDestory : MonoBehaviour {
    public float time = 0.1f;
	// Use this for initialization
	void Start () {
        // Destroys the whole object, not just this component, time seconds after Start.
        Destroy(gameObject, time);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
