/*
 * Base spawner for scenery repeated along z. Update runs CreateUpdate, which creates one item
 * whenever the player nears the last spawn z. Subclasses override GetXY for the X/Y position,
 * GetNamePostfix for the model variant and OnCreated to add components. Each item is a container
 * object under LevelMgr.container, holding the instantiated prefab at its origin.
 */
using UnityEngine;

public class LevelItem : MonoBehaviour {
    public string mName;
    public float mInterval;
    public float mIntervalOffset;
    public float mLastZ;

    /// <summary>
    /// lastZ is the z treated as the previous spawn. The first item lands at lastZ + interval +
    /// interval_offset.
    /// </summary>
    public void Init(float interval,float interval_offset,string name,float lastZ)
    {
        this.mName = name;
        this.mInterval = interval;
        this.mIntervalOffset = interval_offset;
        this.mLastZ = lastZ;
    }

    // Use this for initialization
    virtual public void Start () {
        
    }
	
	// Update is called once per frame
	virtual public void Update () {
        CreateUpdate();
    }

    virtual public GameObject CreateUpdate()
    {
        GameObject re = null;
        // Example: with interval 33 and mLastZ -33, a player at z 0 gives 76.5 > 0, so an item
        // spawns. One item at most per call, so a large gap is filled over several frames.
        if (PlayerCtrl.Instance.transform.position.z + 60 + mInterval / 2 > mLastZ + mInterval)
        {
            re = Create();
        }
        return re;
    }

    virtual public Vector2 GetXY()
    {
        return Vector2.zero;
    }

    virtual public string GetNamePostfix()
    {
        return string.Empty;
    }

    virtual public GameObject Create()
    {
        Vector2 newPos = GetXY();
        // mLastZ advances before the prefab loads, so a failed load still moves the spawn point
        // on.
        float currentZ = mLastZ + mInterval + mIntervalOffset;
        mLastZ = currentZ;
        string postfix = GetNamePostfix();
        GameObject view = GUtil.InstancePrefab(mName + postfix);
        if(view != null)
        {
            GameObject containObj = new GameObject("contain");
            // The container is named after the prefab path without the postfix. SeaObject pools old
            // models under this name.
            containObj.name = mName;
            containObj.transform.position = new Vector3(newPos.x, newPos.y, currentZ);
            containObj.transform.parent = LevelMgr.Instance.container.transform;
            view.transform.parent = containObj.transform;
            view.transform.localPosition = Vector3.zero;
            // OnCreated gets the container, not the view, and the postfix, so later swaps can
            // rebuild the matching variant name.
            OnCreated(containObj, postfix, mName, view);
        }
        return view;
    }

    virtual public void OnCreated(GameObject go,string postfix,string name,GameObject view)
    {

    }
}
