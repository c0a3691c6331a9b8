/*
 * Moves this object forward along +z each frame while started. Begin and Stop toggle the run, and
 * the event callback registered in Awake also stops it. While this object is short of passWall_Z
 * and the player is below passWall_Y, the speed is zeroed and the object holds still.
 */
using UnityEngine;
using Tuner.Event;
using Tuner;

public class MoveCtrl : MonoBehaviour
{
    private bool isStart = false;
    public float mSpeed;
    public float levelFix;
    public float passWall_Z =2;
    public float passWall_Y = 1.8f;

    public float RootSpeed = 5f;
    private float begintime;

    // Use this for initialization
    public void Awake()
    {
        TunerEventMgr.Instance.addEventCallBack((int)TnEventConst.E_角色死亡, OnDie, true);

        mSpeed = RootSpeed;
    }

    public void OnDie(int id, object value)
    {
        isStart = false;
    }

    public void Begin()
    {
        if (!isStart)
        {
            isStart = true;
            begintime = Time.time;
        }
    }

    public void Stop()
    {
        if (isStart)
        {
            isStart = false;
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isStart)
        {
            if (transform.position.z < passWall_Z)
            {
                if (PlayerCtrl.Instance.transform.position.y < passWall_Y)
                {
                    mSpeed =0;
                    return;
                }
            }

            // Moves with the speed computed on the previous frame (RootSpeed on the first), then
            // rebuilds it. The rebuild starts from levelFix, or GoldPowerSpeed while GodPower is
            // on outside reliveGodPower, and adds BaseSpeed. For example, levelFix 3 and BaseSpeed
            // 2 give 5 units per second on the next frame.
            transform.position += new Vector3(0, 0, mSpeed * Time.deltaTime);
            mSpeed = levelFix;

            if (PlayerCtrl.Instance.GodPower && !(PlayerCtrl.Instance.reliveGodPower))
            {
                mSpeed = PlayerCtrl.Instance.GoldPowerSpeed;
            }

            mSpeed = mSpeed + DataPool.Instance.SelectCharacterData.BaseSpeed;
        }
    }






}
