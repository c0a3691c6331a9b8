/*
 * Each frame, checks whether the player is below CheckHeight and, if so, dispatches the big-fish
 * event after delay seconds, at most once per intervalTime seconds.
 */
using UnityEngine;
using Tuner.Event;
public class BigFishCheck : MonoBehaviour
{

    public float intervalTime = 5;
    public float CheckHeight = -5.5f;
    public float delay = 0.3f;

    /// <summary>
    /// Starting at -100 lets the first dip trigger at once, since -100 + 5 is below any
    /// non-negative Time.time.
    /// </summary>
    public float lastJumpTime = -100;

    public bool isEnable = true;

    // Use this for initialization
    void Start()
    {
        
    }

    void Reset()
    {
        intervalTime = 5;
        CheckHeight = -5.5f;
        delay = 0.3f;

        lastJumpTime = -100;

        isEnable = true;
    }
	

    // Update is called once per frame
    void Update()
    {
        if (PlayerCtrl.Instance.transform.position.y < CheckHeight && isEnable)
        {
            if (lastJumpTime + intervalTime <= Time.time)
            {
                lastJumpTime = Time.time;
                Invoke("SendJump",delay);
            }
        }


    }
    public void SendJump()
    {
        if (DataPool.Instance.isDie)
        {
            // A dead player switches the check off, so Update schedules no further jumps.
            isEnable = false;
            return;
        }
        TunerEventMgr.Instance.DispatchEvent(ELobbyEvent.EVENT_CHECK_BIGFISH,"bigfish");
    }
}
