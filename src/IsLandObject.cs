/*
 * Swaps an island's model when a StyleChanged event arrives. The listener is registered in
 * OnEnable and removed in OnDisable, so only active islands react. The handler builds a model from
 * LevelMgr.inland's current name plus this island's postfix, pools the old child under its own
 * name and parents the new one at the container's origin.
 */
using Tuner.Event;
using UnityEngine;

public class IsLandObject : MonoBehaviour
{
    public string postfix;
    public string mName;
    // Use this for initialization
    void Awake()
    {

    }

    void OnStyleChanged(int id, object value)
    {
        // The guard compares with LevelMgr.sea's name and stores that name, so a repeated event
        // with an unchanged sea name is skipped.
        if (LevelMgr.Instance.sea.mName == mName)
        {
            return;
        }
        
        mName = LevelMgr.Instance.sea.mName;
        GameObject newView = LevelMgr.Instance.CreateObject(LevelMgr.Instance.inland.mName + postfix);
        if (newView)
        {
            // The old model is taken as child 0 before the new one is parented, so the new model
            // is never the one pooled.
            Transform child = this.transform.GetChild(0);
            if (child)
            {
                Tuner.Singleton<ObjectPool>.Instance.Add(child.gameObject.name, child.gameObject);
            }

            newView.transform.parent = this.transform;
            newView.transform.localPosition = Vector3.zero;
        }
    }

    void OnDestroy()
    {
        
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnEnable()
    {
        Tuner.Singleton<TunerEventMgr>.Instance.addEventCallBack((int)TunerEventType.StyleChanged, OnStyleChanged);
    }

    void OnDisable()
    {
        Tuner.Singleton<TunerEventMgr>.Instance.removeEventListener((int)TunerEventType.StyleChanged, OnStyleChanged);
    }
}
