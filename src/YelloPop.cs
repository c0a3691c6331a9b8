/*
 * A collectible that flies toward the player once a magnet-tagged trigger touches it, and is
 * collected on contact with the player or the player's head. Collecting hides it, dispatches event
 * 1, adds 100 airPower, plays the character's pop sound, adds CoinScale gold and attaches a gold
 * fly effect to the player. Each frame it also shows the first battle tip once, when within
 * battleTipsDistance1 of the player.
 */
using UnityEngine;
using Tuner;
using Tuner.Event;
using DG.Tweening;

public class YelloPop : MonoBehaviour
{

    bool isMagneting = false;
    private AudioPlayer audioplay;

    // Use this for initialization
    void Awake()
    {
        audioplay = gameObject.AddComponent<AudioPlayer>();
    }
    public void Start()
    {

    }
    float magnetSpeed = 15;
    // Update is called once per frame
    void Update()
    {
        if (isMagneting)
        {
            // If the gap is shorter than one frame's step the pickup snaps onto the player;
            // otherwise it covers magnetSpeed times deltaTime of the gap, e.g. 15 * 0.02 = 0.3 of
            // it, so it slows as it closes in.
            if (Vector3.Distance(PlayerCtrl.Instance.transform.position, transform.position) < magnetSpeed * Time.deltaTime)
            {
                transform.position = PlayerCtrl.Instance.transform.position;
            }
            else
                transform.position = transform.position + (PlayerCtrl.Instance.transform.position - transform.position) * magnetSpeed * Time.deltaTime;
        }
      if ((Vector3.Distance(gameObject.transform.position, PlayerCtrl.Instance.transform.position) < StartUp.Instance.battleTipsDistance1)
            && !StartUp.Instance.battleTips1Showed)
        {
            StartUp.Instance.battleTips1Showed = true;
            StartUp.Instance.battletips1.FadeShow();
        }
    }

    void HitMagnetBox()
    {
        isMagneting = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "magnet")
        {
            HitMagnetBox();
        }

        if (other.tag == "Player")
        {
            HitPlayer();
        }

        if (other.tag == "Head")
        {
            // A Head collider is judged by its parent's tag; an enemy's head calls HitEnemy only
            // while that enemy is alive.
            if (other.transform.parent.tag == "Player")
            {
                HitPlayer();
            }
            else if (other.transform.parent.tag == "Enemy")
            {
                EnemyCtrl enemyctrl = other.transform.parent.GetComponent<EnemyCtrl>();
                if (!enemyctrl.isDead)
                    HitEnemy();
            }
        }

    }

    public void HitPlayer()
    {
        gameObject.SetActive(false);
        Tuner.Singleton<TunerEventMgr>.Instance.DispatchEvent(1, 1);
        PlayerCtrl.Instance.airPower.Add(100f);
        audioplay.Play(Tuner.Singleton<DataPool>.Instance.SelectCharacterData.audio_pop);
        Tuner.Singleton<DataPool>.Instance.setGold(Tuner.Singleton<DataPool>.Instance.Gold + 1 * Tuner.Singleton<DataPool>.Instance.SelectCharacterData.CoinScale);
        GameObject goldFlyEffect = ObjectPool.InstancePrefab("GoldFly_Effect", transform.position);
        goldFlyEffect.transform.parent = PlayerCtrl.Instance.gameObject.transform;
    }

    public void HitEnemy()
    {
    }


}
