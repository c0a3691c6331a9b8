/*
 * Removes this object's own MeshRenderer and puts in its place an instance of the obstacle prefab
 * named by the current level's ObstacleTag. The instance is parented at this object's local
 * origin.
 */
using UnityEngine;
using Tuner;

public class ObstacleTag : MonoBehaviour
{
    public ObstacleTag()
    {

    }


    // Use this for initialization
	void Start () 
    {
        MeshRenderer mr = GetComponent<MeshRenderer>();
        if (mr != null)
        {
            GameObject.Destroy(mr);
        }

        GameObject prefab = GUtil.InstancePrefab("obstacle/" + LevelMgr.Instance.LevelData.ObstacleTag);
        GameObject go = GameObject.Instantiate(prefab);
        go.transform.parent = this.transform;
        go.transform.localPosition = Vector3.zero;
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
