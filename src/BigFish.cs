/*
 * Reacts to the big-fish event from BigFishCheck and BigFishColider: when the payload is "bigfish"
 * it waits 0.1 s, moves the fish container to the player and plays the container's animation.
 * Separately, any Player-tagged collider entering its trigger receives onBigFishEaten.
 */
using UnityEngine;
using Tuner.Event;
public class BigFish : MonoBehaviour {
    public GameObject cotainner;
	// Use this for initialization
	void Start () {
        TunerEventMgr.Instance.addEventCallBack(ELobbyEvent.EVENT_CHECK_BIGFISH, onPlayerEnter, true);
	}
    void OnDestroy()
    {
        TunerEventMgr.Instance.removeEventListener(ELobbyEvent.EVENT_CHECK_BIGFISH, onPlayerEnter);
    }
    private void onPlayerEnter(int id, object value)
    {
        if (value.ToString() == "bigfish")
        {
            // Invoke finds Jump by its name, so renaming that method silently breaks this call.
            Invoke("Jump", 0.1f);
        }
    }
    //跳跃方法
    private void Jump()
    {
        DoJump(PlayerCtrl.Instance.gameObject);
    }


	// Update is called once per frame
	void Update () {
	
	}

    #region 碰撞到玩家吞噬玩家
    /// <summary>
    /// 大鱼游到玩家身边
    /// </summary>
    /// <param name="value">玩家GameObject</param>
    public void DoJump(object value)
    {
        // Only x and z follow the player, and y stays 0. For a player at z 10, the container goes
        // to z 15 while the player is alive and to z 10 once the player is dead.
        Vector3 setPos = Vector3.zero;
        setPos.x = (value as GameObject).transform.position.x;
        if (DataPool.Instance.isDie)
        {
            setPos.z = (value as GameObject).transform.position.z;
        }
        else
        {
            setPos.z = (value as GameObject).transform.position.z + 5;
        }
        cotainner.transform.position = setPos;

        PlayerAnim();
    }
    #endregion
    #region 玩家消失动画
    /// <summary>
    /// 播放玩家被吃动画
    /// </summary>
    public void PlayerAnim()
    {
        Animation fishAnimation = cotainner.GetComponentInChildren<Animation>();
        if (fishAnimation)
        {
            fishAnimation.Play();
        }
    }
    #endregion

    //碰撞到气球玩家
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            other.SendMessage("onBigFishEaten", gameObject);
        }
    }
}
