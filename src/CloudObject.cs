using UnityEngine;
using Tuner.Event;

/// <summary>
/// Swaps a spawned cloud's model when the style changes, keeping its container, position and
/// rotation.
/// </summary>
public class CloudObject : MonoBehaviour {
    public string postfix;
    public string mName;
	// Use this for initialization
	void Awake () {
        
    }
    
    void OnStyleChanged(int id,object value)
    {
        // This compares against the sea's name, not the cloud's. Because mName is then set from
        // the sea, each container swaps once per sea change.
        if (LevelMgr.Instance.sea.mName == mName)
        {
            return;
        }

        mName = LevelMgr.Instance.sea.mName;
        GameObject newView = LevelMgr.Instance.CreateObject(LevelMgr.Instance.cloud.mName + postfix);
        if (newView)
        {
            // This assumes the current model is child 0. The new model is parented first, and the
            // old one is pooled by its own name.
            Transform oldView = this.transform.GetChild(0);
            newView.transform.parent = this.transform;
            newView.transform.localPosition = Vector3.zero;
            if (oldView)
            {
                newView.transform.localRotation = oldView.transform.localRotation;
                
                Tuner.Singleton<ObjectPool>.Instance.Add(oldView.gameObject.name, oldView.gameObject);
            }
        }
    }

    void OnDestroy()
    {
        
    }

    /// <summary>
    /// The style listener lives only while the object is active, so pooled or disabled clouds miss
    /// style changes that happen meanwhile.
    /// </summary>
    void OnEnable()
    {
        Tuner.Singleton<TunerEventMgr>.Instance.addEventCallBack((int)TunerEventType.StyleChanged,OnStyleChanged);
    }

    void OnDisable()
    {
        Tuner.Singleton<TunerEventMgr>.Instance.removeEventListener((int)TunerEventType.StyleChanged, OnStyleChanged);
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
