/*
 * Each frame while a player exists, copies the camera's height and depth onto this view; Init
 * swaps the shown actor for a newly loaded one.
 */
using UnityEngine;
using Tuner;

public class ClearingTryView : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    public Transform ActorCotainer;
    Vector3 pos;
    GameObject actor;
    // Update is called once per frame
    void Update()
    {
        if (PlayerCtrl.Instance)
        {
            pos = transform.position;
            pos.z = CameraCtrl.Instance.transform.position.z;
            pos.y = CameraCtrl.Instance.transform.position.y;
            transform.position = pos;
        }
    }

    public void Init(float tryid)
    {
        Debug.Log(tryid);
        // Destroy waits until the frame ends, so child indices stay valid throughout this loop.
        int count = ActorCotainer.childCount;
        for (int i = 0; i < count; i++)
        {
            Destroy(ActorCotainer.GetChild(i).gameObject);
        }

        // A tryid of 3 yields "Actors/actor3".
        actor = GUtil.InstancePrefab("Actors/actor" + tryid);
        actor.transform.parent = ActorCotainer;
        actor.transform.localPosition = Vector3.zero;
        actor.transform.localRotation = Quaternion.identity;
    }
}
