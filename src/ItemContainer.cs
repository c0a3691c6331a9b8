/*
 * Hides its own mesh and spawns one random entry of list as a child at its origin.
 */
using UnityEngine;

public class ItemContainer : MonoBehaviour {

    public  GameObject[] list;
	// Use this for initialization
	void Start () {
        GetComponent<MeshRenderer>().enabled = false;
        if (list != null && list.Length > 0)
        {
            // Integer Range excludes the max, so id is a valid index.
            int id = UnityEngine.Random.Range(0, list.Length);
            GameObject go = GameObject.Instantiate(list[id]);
            go.transform.parent = transform;
            go.transform.localPosition = Vector3.zero;
        }
	}
	

}
