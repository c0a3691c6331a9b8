using UnityEngine;

/// <summary>
/// Copies Target's world position plus Offset every frame, with no rotation and no smoothing. A
/// null Target freezes it in place.
/// </summary>
public class Follow : MonoBehaviour {
    public GameObject Target;
    public Vector3 Offset = Vector3.zero;
    // Use this for initialization
    void Start () {
	}

    // Update is called once per frame
    void Update()
    {
        if (Target != null)
        {
            transform.position = Target.transform.position + Offset;
        }
    }
}
