/*
 * Drives one character body through jumps, hit reactions and several kinds of death, using a
 * Rigidbody, an Animator and a swappable view model. It shares a MoveCtrl taken from its
 * container: jumps start that forward run, and every death path calls Die, which stops the run 5 s
 * later. SetView has to run before most other members, because it fills in the ball, head,
 * animator and audio references they use. hp counts hits taken on the feet and chooses which head
 * is shown. Most deaths also send a delayed SaveP message to this object.
 */
using System;
using UnityEngine;
using Tuner;
using Tuner.Data;

public class NpcCtrl : MonoBehaviour
{
    public MoveCtrl moveCtrl;
    public bool isDead;
    public GameObject cotainner;
    public float lastJumpTime;
    public Animator anim;
    public GameObject ViewObject;
    public GameObject ball1_red;
    public GameObject ball2a_red;
    public GameObject ball2b_red;
    public GameObject ball3_red;

    public GameObject ball1_blue;
    public GameObject ball2a_blue;
    public GameObject ball2b_blue;
    public GameObject ball3_blue;



    private FlashHit flashHit;
    public AudioPlayer audioplayer;

    protected GameObject head;
    protected GameObject head2;


    public bool StandPause = false;
    public float velocityVertical = 4f;
    public float velocityHorizontal = 2f;

    public Vector3 ConstantForce = Vector3.zero;

    public int hp = 3;

    private Vector3 fixPosRight = new Vector3(0.06f, 0.1f, 0);
    private Vector3 fixPosLeft = new Vector3(-0.06f, 0.1f, 0);
    private Vector3 fixPosUp = new Vector3(0.0f, 0.1f, 0);
    private Vector3 fixVelocityUp = new Vector3(0.0f, 2f, 0);




    // Use this for initialization
    public virtual void Start()
    {

    }


    // Update is called once per frame
    public virtual void Update()
    {
    }

    /// <summary>
    /// Falls back to the container that PlayerContainer.Awake registers on StartUp. Awake therefore
    /// relies on that registration having already run whenever cotainner is left unassigned.
    /// </summary>
    public GameObject GetCotainner()
    {
        if (cotainner)
        {
            return cotainner;
        }

        return StartUp.Instance.playerContainer.gameObject;
    }

    public virtual void Awake()
    {
        isDead = false;

        moveCtrl = GetCotainner().GetComponent<MoveCtrl>();
    }

    /// <summary>
    /// Every death route funnels through here. It marks the body dead, bursts the blue balls that
    /// are still visible, and halts the shared MoveCtrl through stop after 5 s.
    /// </summary>
    public virtual void Die()
    {
        isDead = true;
        BallBomb();
        Invoke("stop", 5f);
    }

    /// <summary>
    /// Only blue balls that are active in the hierarchy are hidden, and each is replaced by a
    /// pooled BlueBall_Effect at its position. Red balls are left as they are.
    /// </summary>
    public virtual void BallBomb()
    {
        if (ball1_blue.activeInHierarchy)
        {
            ball1_blue.SetActive(false);
            ObjectPool.InstancePrefab("BlueBall_Effect", ball1_blue.transform.position);
        }

        if (ball2a_blue.activeInHierarchy)
        {
            ball2a_blue.SetActive(false);
            ObjectPool.InstancePrefab("BlueBall_Effect", ball2a_blue.transform.position);
        }

        if (ball2b_blue.activeInHierarchy)
        {
            ball2b_blue.SetActive(false);
            ObjectPool.InstancePrefab("BlueBall_Effect", ball2b_blue.transform.position);
        }

        if (ball3_blue.activeInHierarchy)
        {
            ball3_blue.SetActive(false);
            ObjectPool.InstancePrefab("BlueBall_Effect", ball3_blue.transform.position);
        }
    }


    public void OnDestroy()
    {
        // Drops pending Invoke timers (stop, SendSaveP, ElectrocuteDone, the head and pause
        // resets) so they don't fire on a destroyed object.
        CancelInvoke();
    }

    public void stop()
    {
        moveCtrl.Stop();
    }

    public virtual void onElectrocute(FlashHit hit)
    {

        // The default effect name is written into the hit before the isDead check, so it is
        // applied even when the hit is then ignored.
        if (String.IsNullOrEmpty(hit.DieEffectPrefabName))
        {
            hit.DieEffectPrefabName = "20000V_Effect";
        }

        if (isDead) return;
        // Kept so that ElectrocuteDone, which runs DieAnimationTime seconds later, can read the
        // drop settings from the same hit.
        this.flashHit = hit;

        if (flashHit.DieAnimationTrigger != null)
        {
            anim.SetTrigger(flashHit.DieAnimationTrigger);
        }
        // Gravity is turned off and the velocity cleared, so the body hangs in place during the
        // die animation. DieFall turns gravity back on later.
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().velocity = Vector3.zero;

        

        if (hit.IsHidePlayerOnDie)
        {
            ViewObject.SetActive(false);
        }
        else
        {
            ViewObject.SetActive(true);
        }

        GameObject effect = ObjectPool.InstancePrefab("DieEffect/" + hit.DieEffectPrefabName, ViewObject.transform.position);
        if (effect != null)
        {
            // The effect is made to track the view with speeds of 100 on each axis, so it follows
            // the body.
            Fllow fllow = effect.AddComponent<Fllow>();
            fllow.target = ViewObject.transform;
            fllow.speedX = 100;
            fllow.speedY = 100;
            fllow.speedZ = 100;
        }


        // All eight balls are hidden here before Die runs. As a result, BallBomb finds no active
        // blue ball and spawns no blue effects on this path.
        ball1_blue.SetActive(false);
        ball1_red.SetActive(false);
        ball2a_blue.SetActive(false);
        ball2a_red.SetActive(false);
        ball2b_blue.SetActive(false);
        ball2b_red.SetActive(false);
        ball3_blue.SetActive(false);
        ball3_red.SetActive(false);

        // The die effect is removed, and the drop phase begins, at the same moment
        // DieAnimationTime seconds from now.
        Destroy(effect, hit.DieAnimationTime);
        Invoke("ElectrocuteDone", hit.DieAnimationTime);
        Die();

        Invoke("SendSaveP", 0.5f);
    }

    public void SendSaveP()
    {
        // DontRequireReceiver lets the message pass silently when no component on this object
        // handles SaveP.
        gameObject.SendMessage("SaveP", null, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// This is the second phase of electrocution and depends on flashHit having been set by
    /// onElectrocute. It sets the view's visibility for the drop, plays the drop trigger and
    /// effect, turns the model black, and then lets the body fall.
    /// </summary>
    public virtual void ElectrocuteDone()
    {

        if (flashHit.IsHidePlayerOnDrop)
        {
            ViewObject.SetActive(false);
        }
        else
        {
            ViewObject.SetActive(true);
        }

        if (flashHit.DropAnimationTrigger != null)
        {
            anim.SetTrigger(flashHit.DropAnimationTrigger);
        }



        GameObject drop_effect = ObjectPool.InstancePrefab("DieEffect/" + flashHit.DropEffectPrefabName, ViewObject.transform.position);
        if (drop_effect != null)
        {
            Fllow fllow = drop_effect.AddComponent<Fllow>();
            fllow.target = ViewObject.transform;
            fllow.speedX = 100;
            fllow.speedY = 100;
            fllow.speedZ = 100;
        }

        // Reading .material gives each renderer its own material instance, so the black tint is
        // applied to this body only and not to a shared material.
        SkinnedMeshRenderer[] hs = ViewObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer h in hs)
        {
            h.material.color = new Color(0.0f, 0.0f, 0.0f);
        }

        MeshRenderer[] ms = ViewObject.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer m in ms)
        {
            m.material.color = new Color(0.0f, 0.0f, 0.0f);
        }

        DieFall();
    }

    //进水处理
    public virtual void onInWater()
    {



        // Only the first fatal event runs the death, the save message and the fall. The splash and
        // its sound in VaterEffect play on every call.
        if (!isDead)
        {
            
            Die();
            Invoke("SendSaveP", 0.5f);
            SetAnimTrigger("t_Fall");
            GetComponent<Rigidbody>().useGravity = true;
        }


        VaterEffect();

    }

    public void VaterEffect()
    {
        // Plays the sound stored in row 12 of the "audio" table. The water effect prefab is chosen
        // by the level's WaterEffectId and placed 1 unit above the body.
        TDStruct.audio audioData = TDRoot.Instance.getTable("audio").GetStruct<TDStruct.audio>(12);

        Vector3 pos = this.transform.position;
        audioplayer.Play(audioData.Name);
        ObjectPool.InstancePrefab("Water_Effect/Water_Effect" + LevelMgr.Instance.WaterEffectId, transform.position + new Vector3(0f,1f,0f));
    }
    //不可见
    public virtual void HidePlayer()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// value has to be the mouth GameObject. The body becomes a trigger with no gravity or velocity
    /// and is parented at the mouth's origin, so it moves with the mouth.
    /// </summary>
    public virtual void onBigFishEaten(object value)
    {
        GameObject mouth = value as GameObject;

        GetComponent<Collider>().isTrigger = true;
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        this.transform.parent = mouth.transform;
        this.transform.localPosition = Vector3.zero;

        // Plays row 11 of the "audio" table on each call. Die and the save message run only if the
        // body is not already dead.
        TDStruct.audio audioData = TDRoot.Instance.getTable("audio").GetStruct<TDStruct.audio>(11);
        audioplayer.Play(audioData.Name);
        if (!isDead)
        {
            Die();
            Invoke("SendSaveP", 0.5f);
        }


    }

    public virtual void SetView(int characterId)
    {
        // The current view is handed back to the pool under its name before the model for
        // characterId is taken from the pool.
        if (ViewObject != null)
        {
            ObjectPool.Instance.Add(ViewObject.name, ViewObject);
            ViewObject = null;
        }
        ViewObject = ObjectPool.InstancePrefab("Players/player" + characterId);
        ViewObject.transform.parent = this.transform;
        // The ball lookups search only the new view. The head lookups below search this whole
        // object, which now includes that view.
        ball1_red = GUtil.FindGameObjectInChildren("ballRed_1", ViewObject.transform);
        ball2a_red = GUtil.FindGameObjectInChildren("ballRed_2A", ViewObject.transform);
        ball2b_red = GUtil.FindGameObjectInChildren("ballRed_2B", ViewObject.transform);
        ball3_red = GUtil.FindGameObjectInChildren("ballRed_3", ViewObject.transform);
        ball1_blue = GUtil.FindGameObjectInChildren("ballBlue_1", ViewObject.transform);
        ball2a_blue = GUtil.FindGameObjectInChildren("ballBlue_2A", ViewObject.transform);
        ball2b_blue = GUtil.FindGameObjectInChildren("ballBlue_2B", ViewObject.transform);
        ball3_blue = GUtil.FindGameObjectInChildren("ballBlue_3", ViewObject.transform);



        head = GUtil.FindGameObjectInChildren("Head1", transform);
        head2 = GUtil.FindGameObjectInChildren("Head2", transform);


        // Puts the model at local (0, -0.48, 0), replacing any position it had when it came out of
        // the pool.
        Vector3 lp = ViewObject.transform.localPosition;
        lp.y = -0.48f;
        lp.z = 0;
        lp.x = 0;
        ViewObject.transform.localPosition = lp;

        anim = ViewObject.GetComponent<Animator>();
        audioplayer = ViewObject.AddComponent<AudioPlayer>();
        // All balls start hidden, and the head shown matches the current hp.
        ReSetBall();
        SetBallByHp();
    }

    /// <summary>
    /// With hp above 1 (for example the default 3), head is hidden at once and head2 appears 0.5 s
    /// later. At hp 1 or less, head2 is hidden at once and head appears 0.5 s later.
    /// </summary>
    public virtual void SetBallByHp()
    {
        if (hp > 1)
        {
            head.SetActive(false);
            Invoke("DoShowHead2", 0.5f);
        }
        else
        {
            Invoke("DoShowHead1", 0.5f);
            head2.SetActive(false);
        }
    }

    public void DoShowHead1()
    {
        head.SetActive(true);
    }

    public void DoShowHead2()
    {
        head2.SetActive(true);
    }

    public virtual void ReSetBall()
    {
        ball1_red.SetActive(false);
        ball2a_red.SetActive(false);
        ball2b_red.SetActive(false);
        ball3_red.SetActive(false);

        ball1_blue.SetActive(false);
        ball2a_blue.SetActive(false);
        ball2b_blue.SetActive(false);
        ball3_blue.SetActive(false);
    }

    public virtual void DieFall()
    {
        SetAnimTrigger("t_Fall");
        GetComponent<Rigidbody>().useGravity = true;
    }

    /// <summary>
    /// Does nothing when no animator is set. At or before the wall line of the shared MoveCtrl,
    /// StandPause is held true for 0.667 s around each trigger.
    /// </summary>
    public void SetAnimTrigger(string triggerName)
    {
        if (anim==null) return;

        if (this.transform.position.z <= moveCtrl.passWall_Z)
        {
            StandPause = true;
            Invoke("resetStandPause", 0.667f);
        }
        anim.SetTrigger(triggerName);
    }

    public void resetStandPause()
    {
        StandPause = false;
    }

    public virtual void JumpRight()
    {
        // Begin only takes effect on the first jump, because it does nothing while the run is
        // already started.
        moveCtrl.Begin();
        FixPos(fixPosRight);
        SetAnimTrigger("t_FanLeft");
        // Replaces any existing velocity, including its z part. With the defaults, the result is
        // (2, 4, 0).
        GetComponent<Rigidbody>().velocity = Vector3.up * velocityVertical;
        GetComponent<Rigidbody>().velocity += Vector3.right * velocityHorizontal;

    }

    public virtual void JumpLeft()
    {
        moveCtrl.Begin();
        FixPos(fixPosLeft);
        SetAnimTrigger("t_FanRight");
        GetComponent<Rigidbody>().velocity = Vector3.up * velocityVertical;
        GetComponent<Rigidbody>().velocity += Vector3.right * -velocityHorizontal;
    }

    public virtual void JumpUp()
    {
        SetAnimTrigger("t_Glide");
        moveCtrl.Begin();
        FixPos(fixPosUp);
        // Adds fixVelocityUp on top of velocityVertical, so with the defaults the body leaves at 6
        // units per second straight up.
        GetComponent<Rigidbody>().velocity = Vector3.up * velocityVertical + fixVelocityUp;
    }

    /// <summary>
    /// Shifts the body before the jump velocity is set: by 0.06 sideways and 0.1 up for side jumps,
    /// and by 0.1 up only for JumpUp.
    /// </summary>
    private void FixPos(Vector3 offset)
    {
        Vector3 position = transform.position;
        position += offset;
        transform.position = position;
    }

    void FixedUpdate()
    {
        // ConstantForce is multiplied by mass, so it acts as the same acceleration whatever the
        // body weighs. The zero default adds nothing.
        GetComponent<Rigidbody>().AddForce(ConstantForce * GetComponent<Rigidbody>().mass);
    }

    public virtual void OnHitHead(NpcCtrl other)
    {
        // A hit is ignored only when GodPower or HitEnemyPower is on and IsGodRecover also reports
        // true. In every other case the body bounces straight up.
        if (PlayerCtrl.Instance.GodPower || PlayerCtrl.Instance.HitEnemyPower)
        {
            if (PlayerCtrl.Instance.IsGodRecover()) return;
        }

        JumpUp();
    }

    public virtual void OnHitGod(NpcCtrl other)
    {

        Die();
        SetAnimTrigger("t_flp");
        GetComponent<Rigidbody>().useGravity = true;
        
        // The push points away from other, jittered by x in [-2, 2] and y in [0, 2] with 1 added
        // to z. It is then renormalised and scaled to a force of 2000.
        Vector3 newForce = (transform.position - other.gameObject.transform.position).normalized;
        newForce.x += UnityEngine.Random.Range(-2f, 2f);
        newForce.y += UnityEngine.Random.Range(0f, 2f);
        newForce.z ++;
        GetComponent<Rigidbody>().AddForce(newForce.normalized * 2000);

        GUtil.PlayAudioAtPot(DataPool.Instance.SelectCharacterData.audio_win, CameraCtrl.Instance.transform.position, DataPool.Instance.Volume * DataPool.Instance.GamingVolume);
    }

    /// <summary>
    /// Empty hook. left is true when this body lies at a lower x than the other one.
    /// </summary>
    public virtual void BallsBombByHp(bool left)
    {

    }

    public virtual void OnHitFeet(NpcCtrl other)
    {
        if (PlayerCtrl.Instance.GodPower || PlayerCtrl.Instance.HitEnemyPower)
        {
            if (PlayerCtrl.Instance.IsGodRecover()) return;
        }

        // Above 1 hp, a hit costs one hp and pushes both bodies 150 apart. For example, hp 2 drops
        // to 1, and SetBallByHp then brings back head. At hp 1 the hit kills.
        if (hp > 1)
        {
            GUtil.PlayAudioAtPot(DataPool.Instance.SelectCharacterData.audio_win, CameraCtrl.Instance.transform.position, DataPool.Instance.Volume * DataPool.Instance.GamingVolume);
                hp--;
                SetBallByHp();
                BallsBombByHp(transform.position.x < other.transform.position.x);

                gameObject.GetComponent<Rigidbody>().AddForce((transform.position - other.transform.position).normalized * 150);
                other.gameObject.GetComponent<Rigidbody>().AddForce((other.transform.position - transform.position).normalized * 150);
            return;
        }
        Die();

        // On this path the save message is sent at once, not 0.5 s later as in the other deaths.
        SendSaveP();
        DieFall();
    }
}
