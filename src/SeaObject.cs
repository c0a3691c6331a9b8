/*
 * Keeps one created sea piece in step with the level's current sea. While the object is enabled it
 * listens for an event, and when the level's sea name differs from mName it builds the matching
 * view from that name plus postfix.
 */
using UnityEngine;
using Tuner;
using Tuner.Data;
using Tuner.Event;

public class SeaObject : MonoBehaviour
{
    public string postfix;
    public string mName;




    void Awake()
    {
    }

    void OnEnable()
    {
        TunerEventMgr.Instance.addEventCallBack((int)TnEventConst.E_电压改变, OnStyleChanged, true);
    }

    void OnDisable()
    {
        TunerEventMgr.Instance.removeEventListener((int)TnEventConst.E_电压改变, OnStyleChanged);
    }

    void OnStyleChanged(int id, object value)
    {
        // Also acts as a duplicate guard: pieces already showing the current sea do nothing.
        if (LevelMgr.Instance.sea.mName == this.mName) return;
        this.mName = LevelMgr.Instance.sea.mName;

        GameObject newView = LevelMgr.Instance.CreateObject(LevelMgr.Instance.sea.mName + postfix);

        if (newView)
        {
            // The old view is assumed to be the first child and is handed back to the pool before
            // the new view takes its place at the local origin.
            Transform child = transform.GetChild(0);
            if (child)
            {
                ObjectPool.Instance.Add(this.gameObject.name, child.gameObject);
            }

            newView.transform.parent = this.transform;
            newView.transform.localPosition = Vector3.zero;
        }
    }


    void OnDestroy()
    {


    }

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {

	}
}
