/*
 * Runs the gift-ball reward screen. Enabling it rolls a gold amount, and GO plays a sound and
 * starts the "ready" animation. GiftAnimReceiver forwards that animation's end to OnReadyAnimEnd,
 * which bursts the ball, shows the amount and spawns one coin per 6 gold. The coins scatter and
 * then fly to the top-right corner; each arrival adds its share of gold, and SetGold1 adds the
 * remainder. gift and coinlist are shared between these steps, so CreateCoins must run before
 * MoveToRight, and gift must not change in between.
 */
using UnityEngine;
using Tuner.Data;
using Tuner.Audio;
using System.Collections.Generic;

public class GiftView : MonoBehaviour
{
    public Animator anim;
    private GameObject goldPrefab;
    public GameObject ball;
    public int gift;
    public UnityEngine.UI.Text txtNum;
    public GameObject okBtn;


    public Vector3 ballPosition;
    public List<GameObject> coinlist = new List<GameObject>();

    public void Awake()
    {
        goldPrefab = Resources.Load("Gold") as GameObject;
    }


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnEnable()
    {
        LevelMgr.Instance.SetUILighting();
        ball.SetActive(true);
        txtNum.gameObject.SetActive(false);
        ballPosition = ball.transform.position;
        int gold = DataPool.Instance.Gold;
        // The int overload excludes the maximum, so the first branch gives 50 to 99. Below 50 gold
        // the lower bound is 100 - gold, so gold plus gift reaches at least 100: gold 20 gives a
        // gift of 80 to 99.
        if(gold >= 50)
        {
            gift = Random.Range(50, 100);
        }
        else
        {
            gift = Random.Range(100 - gold, 100);
        }

    }

    /// <summary>
    /// Only starts the sequence; the payout continues in OnReadyAnimEnd once the "ready" animation
    /// calls back.
    /// </summary>
    public void GO()
    {
        TDStruct.audio audioRow = TDRoot.Instance.getTable("audio").GetStruct<TDStruct.audio>(14);
        AudioClip aSound = AudioClipCache.Instance.GetClip(audioRow.Name);
        AudioSource.PlayClipAtPoint(aSound, transform.position, DataPool.Instance.Volume);
        anim.SetTrigger("ready");
    }

    public void AnimPush()
    {
        
    }

	/// <summary>
	/// Restores the game lighting that OnEnable switched to UI lighting.
	/// </summary>
	public void OnDestroy()
	{
		LevelMgr.Instance.SetGameLighting();
	}

    public void OnReadyAnimEnd()
    {
        TDStruct.audio audioRow = TDRoot.Instance.getTable("audio").GetStruct<TDStruct.audio>(15);
        AudioClip aSound = AudioClipCache.Instance.GetClip(audioRow.Name);
        AudioSource.PlayClipAtPoint(aSound, transform.position, DataPool.Instance.Volume);
        ball.SetActive(false);

        GameObject effectPrefab = Resources.Load("GiftBallEffect") as GameObject;

        GameObject goEffect = GameObject.Instantiate(effectPrefab);
        goEffect.transform.position = ball.transform.position;
        
        if (gift >= 100)
        {
            txtNum.text = gift.ToString() + " ";
        }
        else
        {
            txtNum.text = gift.ToString() + " ";
        }
        txtNum.gameObject.SetActive(true);
        CreateCoins();
    }


    public void CreateCoins()
    {
        float far = 30;

        // One coin per 6 gold; the leftover gift % 6 is paid by SetGold1.
        int num = gift / 6;

        coinlist.Clear();

        for (int i = 0; i < num; i++)
        {
            far = Random.Range(20f, 30f);
            GameObject go = GameObject.Instantiate(goldPrefab);
            go.transform.parent = this.transform;
            // Each coin starts straight ahead at a random depth of 20 to 30. It then tweens in 1 s
            // to a random point within 80% of the half-extents GetTopRightPos gives for that
            // depth, offset by this object's world position.
            go.transform.localPosition = new Vector3(0, 0, far);
            coinlist.Add(go);
            Vector3 pos = GetTopRightPos(far);
            float x = Random.Range(-pos.x * 0.8f, pos.x * 0.8f);
            float y = Random.Range(-pos.y * 0.8f, pos.y * 0.8f);
            iTween.MoveTo(go, new Vector3(x, y, far) + transform.position, 1f);
            go.transform.Rotate(go.transform.forward, Random.Range(0f, 359f));
        }

        // Both timers start now: MoveToRight sends the coins off at 0.5 s, before the 1 s scatter
        // tween would end, and the close button appears at 2.6 s.
        Invoke("MoveToRight", 0.5f);

        Invoke("ShowClose", 2.6f);

    }


    public void ShowClose()
    {
        // The check covers a button that is unassigned or already destroyed when the 2.6 s timer
        // fires.
        if (okBtn)
        {
            okBtn.SetActive(true);
        }
    }
    public void MoveToRight()
    {
		// Counts this award and stamps its time before any gold is added.
		int curtimes = DataPool.Instance.AwardTimes();
        DataPool.Instance.AwardTimes(curtimes + 1);
        DataPool.Instance.LastAwardTime(System.DateTime.Now);

        int num = gift / 6;
        Vector3 endPos;
        float time;
        float delay;
        for (int i = 0; i < num; i++)
        {
            endPos = GetTopRightPos(30f);
            // Later coins fly longer and start later: with num 13, coin 12 gets a time of 0.777 s
            // and a delay of 0.190 s.
            time = 0.5f + 0.3f / num * i;
            delay = 0.017f * i - 0.015f / num * i;
			iTween.MoveTo(coinlist[i], iTween.Hash("easetype", iTween.EaseType.easeInCirc,
                "position", endPos + transform.position,
                "time", time,
                "delay", delay
                ));
            // Each coin is destroyed and pays its share at the same moment, 0.1 s after its tween
            // ends.
            Destroy(coinlist[i], time + delay + 0.1f);
            Invoke("SetGold", time + delay + 0.1f);
        }

        // The +1 terms cancel, so lastTime + lastDelay + 0.1 equals 0.885 + 0.017 * num. For num
        // 13 that is 1.106 s, just after the last coin pays at 1.067 s.
        float lastTime = 0.5f + (0.3f / num + 1f) * num;
        float lastDelay = 0.017f * num - (0.015f / num + 1) * num;

        Invoke("SetGold1", lastTime + lastDelay + 0.1f);
    }


    public void SetGold1()
    {
        // Pays the gold the coins do not carry: a gift of 80 gives 13 coins and a remainder of 2.
        int remainder = gift % 6;
        if (remainder > 0)
        {
            DataPool.Instance.setGold(DataPool.Instance.Gold + remainder);
        }
    }
    public void SetGold()
    {
        TDStruct.audio audioRow = TDRoot.Instance.getTable("audio").GetStruct<TDStruct.audio>(13);
        AudioClip aSound = AudioClipCache.Instance.GetClip(audioRow.Name);
        AudioSource.PlayClipAtPoint(aSound, transform.position, DataPool.Instance.Volume);

        int num = gift / 6;
        // For a gift of 50 or more, num is at least 8 and the remainder stays under 6, so gift /
        // num is 6. Thirteen coins of 6 plus the remainder 2 pay exactly 80.
        DataPool.Instance.setGold(DataPool.Instance.Gold + gift / num);
    }



    public Vector3 GetTopRightPos(float far)
    {
        // Uses 30° as the vertical half-angle and widens it by the screen aspect. At far 30 on
        // 1920x1080 this gives about 17.3 up and about 40 across.
        float halfHeight = Mathf.Tan(Mathf.Deg2Rad * 30f) * far;
        float horizontalAngle = 30f * Screen.width / Screen.height;
        float halfWidth = Mathf.Tan(horizontalAngle * Mathf.Deg2Rad) * far;

        return new Vector3(halfWidth, halfHeight, far);
    }
}
