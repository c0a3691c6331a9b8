/*
 * Drives the player character on top of NpcCtrl: it turns touch and A/D key input into impulse
 * jumps, caps speed, refills air power near the start, and shows or hides on-screen tips each
 * frame. Per-character numbers come from the selected character's table row and, when the view has
 * one, from its PlayerParam component; refreshPlayer copies them in and rebuilds the coin magnet
 * trigger. Control stays off until the table-loaded event calls AllowCtrl, and Die turns it off
 * again. A timed invincible state runs between GodPowerStart and GodPowerEnd, and while it or the
 * hit-enemy power is on, head and feet hits are ignored once the recovery window has passed.
 */
using UnityEngine;
using System;
using Tuner.Audio;
using Tuner.Data;
using Tuner.Event;
public class PlayerCtrl : NpcCtrl
{
    //static variable
    public static PlayerCtrl Instance;

    /// <summary>
    /// Gates CheckInput in Update; it is false until the On_TD_Loaded callback runs AllowCtrl, and
    /// Die and BanCtrl clear it.
    /// </summary>
    private bool IsCtrl = false;
    public float CatchFeetProbability = 0.6f;
    public float MaxVelocity = 10f;
    /// <summary>
    /// Held-input jumps per second: CheckTouchContinuous waits 1 / this seconds between repeats, so
    /// 5 gives one jump every 0.2 s.
    /// </summary>
    public float HoldTouchTimePerSecond = 5f;
    public float ForgeVertical = 0f;
    public float ForgeHorizontal = 0f;
    /// <summary>
    /// Time of the last accepted jump, shared by CheckTouch and CheckTouchContinuous to rate-limit
    /// held input.
    /// </summary>
    private float LastTouchTime = 0f;
    public bool isKillEnemy = false;
    public AirPower airPower;
    public Camera shareCam;
    public CameraCtrl camCtrl;
    //人物说话
    private AudioPlayer audioplay2;

    public EnemyPop quantouPopUp;

    public ZhengZhaCtrl zhengzha;
    /// <summary>
    /// Snapshot of the table's vertical jump force, taken in refreshPlayer, that ClearZhengZha
    /// restores.
    /// </summary>
    public float lastForgeV;
    //敌人吸附免疫 timer
    public float lastHitGod = 0f;
    public void PlayAudio(string name)
    {
        audioplay2.Play(name);
    }
    //创建正义章
    public void AddZhengZha(int actorId)
    {
        // The badge is parented under the player and offset 0.6 below its origin so it follows the
        // body.
        zhengzha = GUtil.InstancePrefab("ZhengZhaCtrl", transform.position).GetComponent<ZhengZhaCtrl>();
        zhengzha.transform.parent = transform;
        zhengzha.transform.localPosition = new Vector3(0, -0.6f, 0);
        zhengzha.ActorId = actorId;
        // The scale is applied to the current value, so calling this twice compounds it;
        // ClearZhengZha resets to lastForgeV rather than dividing back.
        this.ForgeVertical *= zhengzha.ForgeVerticalPercent;
    }
    //丢弃正义章
    public void ClearZhengZha()
    {
        // Only restores the force and drops the reference; nothing here destroys the badge object.
        this.ForgeVertical = lastForgeV;
        zhengzha = null;
    }
    public override void Awake()
    {
        // The audio player and Instance are set before base.Awake runs.
        audioplay2 = gameObject.AddComponent<AudioPlayer>();
        Instance = this;
        base.Awake();
        // Input stays blocked until this event fires and the (int, object) overload of AllowCtrl
        // sets IsCtrl.
        Tuner.Singleton<TunerEventMgr>.Instance.addEventCallBack(tEventType.On_TD_Loaded, AllowCtrl, true);
        airPower = GetComponent<AirPower>();
        Input.multiTouchEnabled = true;
        //临时预加载特效
        TempPreLoading();
        // shareCam must sit under the camera controller with the child name "sharecam"; SaveP and
        // the P key render through it.
        camCtrl = GetCotainner().GetComponentInChildren<CameraCtrl>();
        shareCam = GUtil.FindGameObjectInChildren("sharecam", camCtrl.transform).GetComponent<Camera>();
    }
    public void BanCtrl()
    {
        IsCtrl = false;
    }
    public void AllowCtrl()
    {
        IsCtrl = true;
    }
    public void AllowCtrl(int id, object value)
    {
        IsCtrl = true;
    }
    /// <summary>
    /// True once GodRecoverTime seconds have passed since lastHitGod; the hit handlers and the head
    /// pop-up both use it.
    /// </summary>
    public bool IsGodRecover()
    {
        return Time.time > this.lastHitGod + StartUp.Instance.GodRecoverTime;
    }
    // Use this for initialization
    public override void Start()
    {
        base.Start();
        refreshPlayer();
        Tuner.Singleton<DataPool>.Instance.isDie = false;

        // Only 1 and 0 change the flag; any other table value leaves whatever the inspector set,
        // and the same holds for FlipTouch below.
        if (Tuner.Singleton<DataPool>.Instance.SelectCharacterData.HitAllEnemy == 1)
        {
            HitEnemyPower = true;
        }
        else if (Tuner.Singleton<DataPool>.Instance.SelectCharacterData.HitAllEnemy == 0)
        {
            HitEnemyPower = false;
        }
        //是否翻转滑动
        if (Tuner.Singleton<DataPool>.Instance.SelectCharacterData.FlipTouch == 1)
        {
            FlipTouch = true;
        }
        else if (Tuner.Singleton<DataPool>.Instance.SelectCharacterData.FlipTouch == 0)
        {
            FlipTouch = false;
        }

        // The head pop-up is only built for characters that can hit enemies.
        if (HitEnemyPower == true)
        {
            InitGodPop();
        }
    }
    /// <summary>
    /// If the prefab fails to load, PopUp stays null and Update skips all pop-up handling.
    /// </summary>
    public void InitGodPop()
    {
        //敌人弹出框初始化
        tempPopGO = GUtil.InstancePrefab("headpop/quantou");
        if (tempPopGO)
        {
            PopUp = tempPopGO.GetComponent<EnemyPop>();
            PopUp.target = GUtil.FindGameObjectInChildren("Bip001 Head", this.transform).transform;
            PopUp.cam = Instance.camCtrl.gameObject;
        }
    }
    /// <summary>
    /// For each red balloon still showing, it hides it and spawns the burst effect at the matching
    /// blue balloon's position.
    /// </summary>
    public override void BallBomb()
    {
        //气球炸了
        if (ball1_red.activeInHierarchy)
        {
            ball1_red.SetActive(false);
            ObjectPool.InstancePrefab("RedBall_Effect", ball1_blue.transform.position);
        }
        if (ball2a_red.activeInHierarchy)
        {
            ball2a_red.SetActive(false);
            ObjectPool.InstancePrefab("RedBall_Effect", ball2a_blue.transform.position);
        }
        if (ball2b_red.activeInHierarchy)
        {
            ball2b_red.SetActive(false);
            ObjectPool.InstancePrefab("RedBall_Effect", ball2b_blue.transform.position);
        }
        if (ball3_red.activeInHierarchy)
        {
            ball3_red.SetActive(false);
            ObjectPool.InstancePrefab("RedBall_Effect", ball3_blue.transform.position);

        }
    }
    /// <summary>
    /// Loads hp and the view for the selected character and points the camera at the head. When the
    /// view carries a PlayerParam, its physics and jump numbers replace the defaults; otherwise
    /// they are left unchanged. It then rebuilds the magnet trigger with the resulting sizes.
    /// </summary>
    public void refreshPlayer()
    {
        //根据表获得数值
        hp = Tuner.Singleton<DataPool>.Instance.SelectCharacterData.HP;
        SetView(Tuner.Singleton<DataPool>.Instance.UsingPlayerId);

        CameraCtrl.Instance.SetFocus(GUtil.FindGameObjectInChildren("Head", transform));
        // The ball-number pop-up starts hidden and is anchored to the single red balloon.
        StartUp.Instance.popNumber.gameObject.SetActive(false);
        StartUp.Instance.popNumber.Target = this.ball1_red;

        //声音处理
        Tuner.Singleton<AudioClipCache>.Instance.GetClip(Tuner.Singleton<DataPool>.Instance.SelectCharacterData.audio_bomb);
        Tuner.Singleton<AudioClipCache>.Instance.GetClip(Tuner.Singleton<DataPool>.Instance.SelectCharacterData.audio_die);
        Tuner.Singleton<AudioClipCache>.Instance.GetClip(Tuner.Singleton<DataPool>.Instance.SelectCharacterData.audio_e);
        Tuner.Singleton<AudioClipCache>.Instance.GetClip(Tuner.Singleton<DataPool>.Instance.SelectCharacterData.audio_jump);
        Tuner.Singleton<AudioClipCache>.Instance.GetClip(Tuner.Singleton<DataPool>.Instance.SelectCharacterData.audio_pop);
        Tuner.Singleton<AudioClipCache>.Instance.GetClip(Tuner.Singleton<DataPool>.Instance.SelectCharacterData.audio_win);

        PlayerParam playerParam = ViewObject.GetComponent<PlayerParam>();

        if (playerParam != null)
        {
            magnetDistanceX = playerParam.magnetDistanceX;
            magnetDistanceY = playerParam.magnetDistanceY;
            magnetDistanceZ = playerParam.magnetDistanceZ;
            magnetSpeed = playerParam.magnetSpeed;
            this.GetComponent<Rigidbody>().mass = playerParam.Mass;
            this.GetComponent<Rigidbody>().drag = playerParam.Drag;
            ForgeVertical = playerParam.JumpForceVertical;
            // Taken right after the table value is read, so a badge multiplier applied later never
            // ends up in the snapshot.
            lastForgeV = ForgeVertical;
            ForgeHorizontal = playerParam.JumpForgeHorizontal;
            this.ConstantForce.y = playerParam.ForceVertical;
            this.ConstantForce.x = playerParam.ForceHorizontal;
            MaxVelocity = playerParam.MaxVelocity;
            HoldTouchTimePerSecond = playerParam.HoldTouchTimePreSecond;
        }

        //金币吸力生成
        if (MagnetBox)
        {
            // Removes the old box first, so calling refreshPlayer again never leaves two magnet
            // triggers on the player.
            GameObject.Destroy(MagnetBox);
        }
        MagnetBox = new GameObject("NagnetBox");
        MagnetBox.transform.parent = this.transform;
        MagnetBox.transform.localPosition = Vector3.zero;
        magnetCollider = MagnetBox.AddComponent<BoxCollider>();
        MagnetBox.tag = "magnet";
        magnetCollider.size = new Vector3(magnetDistanceX, magnetDistanceY, magnetDistanceZ);
        // The center sits at half the depth, so the box reaches only ahead of the player: with Z =
        // 2 it spans local z 0 to 2.
        magnetCollider.center = new Vector3(0, 0, magnetDistanceZ / 2);
        magnetCollider.isTrigger = true;
    }

    /// <summary>
    /// Shows red balloons by remaining hp: 3 shows the left, right and third balloons, 2 only left
    /// and right, 1 only ball1, and anything else hides them all.
    /// </summary>
    public override void SetBallByHp()
    {
        base.SetBallByHp();
        if (hp == 3)
        {
            ball1_red.SetActive(false);
            ball2a_red.SetActive(true);
            ball2b_red.SetActive(true);
            ball3_red.SetActive(true);
        }
        else if (hp == 2)
        {
            ball1_red.SetActive(false);
            ball2a_red.SetActive(true);
            ball2b_red.SetActive(true);
            ball3_red.SetActive(false);
        }
        else if (hp == 1)
        {
            ball1_red.SetActive(true);
            ball2a_red.SetActive(false);
            ball2b_red.SetActive(false);
            ball3_red.SetActive(false);
        }
        else
        {
            ball1_red.SetActive(false);
            ball2a_red.SetActive(false);
            ball2b_red.SetActive(false);
            ball3_red.SetActive(false);
        }
    }
    /// <summary>
    /// hp is the value after the loss: 2 bursts the third balloon, 1 bursts the left or right one
    /// depending on the side, and 0 or less bursts ball1.
    /// </summary>
    public override void BallsBombByHp(bool left)
    {

        if (hp == 2)
        {
            //stayBall是右气球&hp==2
            ObjectPool.InstancePrefab("RedBall_Effect", ball3_blue.transform.position);
        }
        else if (hp == 1)
        {
            //hp==2 左右气球都炸了
            if (left)
            {
                ObjectPool.InstancePrefab("RedBall_Effect", ball2a_blue.transform.position);
            }
            else
            {
                ObjectPool.InstancePrefab("RedBall_Effect", ball2b_blue.transform.position);
            }
        }
        else
        {
            //hp==0三个都炸了
            ObjectPool.InstancePrefab("RedBall_Effect", ball1_blue.transform.position);
        }
    }
    public void TempPreLoading()
    {
    }
    public override void onElectrocute(FlashHit flashhit)
    {
        base.onElectrocute(flashhit);
    }
    public override void onInWater()
    {
        // Cancelling first means repeated water contacts restart the 2.4 s countdown instead of
        // queuing several calls.
        this.CancelInvoke("ShowReStartButton");
        this.Invoke("ShowReStartButton", 2.4f);
        base.onInWater();
    }
    public virtual void onBigFishEaten(System.Object value)
    {
        BigFishCheck bigfish = this.GetComponent<BigFishCheck>();
        if (bigfish != null)
        {
            bigfish.isEnable = false;
        }
        base.onBigFishEaten(value);
    }
    //被风刮走
    public void onDropFly(DropHit hit)
    {
        // Die runs first so control and movement stop before the fall force is applied.
        Die();
        Invoke("SaveP", 0.1f);
        SetAnimTrigger("t_flp");
        this.GetComponent<Rigidbody>().useGravity = true;
        Vector3 falldir = Vector3.zero;
        falldir.x = 0;
        falldir.y += UnityEngine.Random.Range(1.5f, 2f); ;
        falldir.z = -0.5f;
        // With y = 2 the direction is (0, 2, -0.5), normalized to about (0, 0.97, -0.24), so
        // roughly 1455 up and 364 backward is applied.
        this.GetComponentInChildren<Rigidbody>().AddForce(falldir.normalized * 1500f);
    }
    ///死亡，进行游戏结束，以及GameCtrl的回调
    public override void Die()
    {
        // The pop-up is hidden before base.Die runs, and the death flag, control lock and movement
        // stop follow it.
        StartUp.Instance.popNumber.gameObject.SetActive(false);
        base.Die();
        Tuner.Singleton<DataPool>.Instance.isDie = true;
        this.IsCtrl = false;
        audioplay2.Play(Tuner.Singleton<DataPool>.Instance.SelectCharacterData.audio_die);
        this.moveCtrl.Stop();
    }
    /// <summary>
    /// The camera is enabled only for this one manual Render call and then disabled again, so it
    /// never draws on its own each frame.
    /// </summary>
    public void SaveP()
    {
        shareCam.gameObject.SetActive(true);
        shareCam.Render();
        shareCam.gameObject.SetActive(false);
    }
    public void StopCamFocus()
    {
        camCtrl.FocusObject = null;
    }
    public override void DieFall()
    {
        base.DieFall();
        TDStruct.audio windaudio = Tuner.Singleton<TDRoot>.Instance.getTable("audio").GetStruct<TDStruct.audio>(10);
        audioplayer.Play(windaudio.Name);
    }
    public void ReStart()
    {
        // Clears every registered event callback before the scene reloads; the new player
        // registers again in Awake.
        Tuner.Singleton<TunerEventMgr>.Instance.Clear();
        Application.LoadLevel("Game");
    }
    /// <summary>
    /// Runs at most once per life because of isShowReStart. God mode always shows the relive panel.
    /// Otherwise, with reliveNum below 1 the relive panel is shown, and with one or more the
    /// clearing panel is reset and shown.
    /// </summary>
    public void ShowReStartButton()
    {
        if (isShowReStart)
        {
            return;
        }
        isShowReStart = true;
        if (StartUp.Instance.IsGodMode)
        {
            StartUp.Instance.reliveUI.gameObject.SetActive(true);
            return;
        }
        if (Tuner.Singleton<DataPool>.Instance.reliveNum < 1)
        {
            StartUp.Instance.reliveUI.gameObject.SetActive(true);
        }
        else
        {
            StartUp.Instance.clearingUI.ResetFunction();
            StartUp.Instance.clearingUI.gameObject.SetActive(true);
        }
    }

    bool isShowReStart = false;

    /// <summary>
    /// When true, CheckTouch and CheckTouchContinuous swap the left and right jumps.
    /// </summary>
    public bool FlipTouch = false;
    public bool GodPower = false;//无敌
    public bool HitEnemyPower = false;//主动碰撞敌人
    public bool reliveGodPower = false;//触发碰撞
    public EnemyPop PopUp;
    GameObject tempPopGO = null;
    BoxCollider magnetCollider;
    /// <summary>
    /// 金币吸力
    /// </summary>
    [HideInInspector]
    public float magnetDistanceX = 3f;
    [HideInInspector]
    public float magnetDistanceY = 3f;
    [HideInInspector]
    public float magnetDistanceZ = 2f;
    [HideInInspector]
    public float magnetSpeed = 10;
    GameObject MagnetBox;

    /// <summary>
    /// Starts the invincible timer that Update checks. Its length depends on reliveGodPower, so
    /// callers set that flag before calling this.
    /// </summary>
    public void GodPowerStart()
    {
        if (this.zhengzha != null)
        {
            this.zhengzha.Fly();
        }
        lastStartGoldPower = Time.time;
        GodPower = true;
        anim.SetTrigger("godon");
    }

    public void GodPowerEnd()
    {
        GodPower = false;
        anim.SetTrigger("godoff");
        // Putting the sentinel back stops Update from calling GodPowerEnd again every frame.
        lastStartGoldPower = float.MaxValue;
        Instance.reliveGodPower = false;
    }
    /// <summary>
    /// float.MaxValue means not running: adding 10 or 3 to it still gives float.MaxValue, so
    /// Time.time never exceeds it.
    /// </summary>
    float lastStartGoldPower = float.MaxValue;
    public float GoldPowerTime = 10f;
    public float GoldPowerSpeed = 30f;
    /// <summary>
    /// Used instead of GoldPowerTime while reliveGodPower is set: 3 s rather than 10 s.
    /// </summary>
    public float ReliveGoldPowerTime = 3f;
    /// <summary>
    /// Starts at 1 and is never assigned in this class, so jumps use ForgeVertical unscaled.
    /// </summary>
    private float ForgeVerticalRatio = 1f;
    public void ShowGodPowerEffect()
    {
    }

    public void HideGodPowerEffect()
    {
    }
    public override void Update()
    {
        // The head pop-up shows only while the player is alive and the recovery window has passed.
        if (PopUp != null)
        {
            if (IsGodRecover() && (Tuner.Singleton<DataPool>.Instance.isDie == false))
            {
                PopUp.gameObject.SetActive(true);
            }
            else
            {
                PopUp.gameObject.SetActive(false);
            }
        }

        if (Input.GetKeyDown(KeyCode.P))
        {
            shareCam.Render();
        }
        base.Update();

        // Picks which duration ends the invincibility: with the defaults it ends 3 s after start
        // when reliveGodPower is set, 10 s otherwise.
        if (reliveGodPower)
        {
            if (Time.time > lastStartGoldPower + ReliveGoldPowerTime)
            {
                GodPowerEnd();
            }
        }
        else
        {
            if (Time.time > lastStartGoldPower + GoldPowerTime)
            {
                GodPowerEnd();
            }
        }
        if (!this.isDead)
        {
            // Score follows distance travelled: one point per 5 units of z, truncated, so z = 123
            // gives 24. It only ever rises.
            int distanceScore = (int)(Instance.transform.position.z / 5f);
            if (Tuner.Singleton<DataPool>.Instance.Score < distanceScore)
            {
                Tuner.Singleton<DataPool>.Instance.Score = distanceScore;
            }
        }
        if (IsCtrl)
        {
            CheckInput();
        }
        if (this.GetComponent<Rigidbody>())
        {
            // Caps speed at MaxVelocity but keeps any downward y so falling is not slowed. With
            // MaxVelocity 10, (0, -12, 5) becomes (0, -12, 3.85), while (0, 12, 5) becomes (0,
            // 9.23, 3.85).
            if (this.GetComponent<Rigidbody>().velocity.magnitude > MaxVelocity)
            {
                float y = this.GetComponent<Rigidbody>().velocity.y;
                Vector3 forceDir = this.GetComponent<Rigidbody>().velocity.normalized * MaxVelocity;
                if (y < 0)
                {
                    forceDir.y = y;
                }
                this.GetComponent<Rigidbody>().velocity = forceDir;
            }
        }
        //加气
        if (this.transform.position.z <= this.moveCtrl.passWall_Z)
        {
            // Before the pass wall, standing low enough (y at or below -2.5) and not paused puts
            // the player in the ready pose and refills air.
            if (this.transform.position.y <= -2.5f && !this.StandPause)
            {
                anim.SetBool("is_ready", true);
                if (StartUp.Instance.gamingUI.gameObject.activeInHierarchy)
                {
                    if (this.transform.position.z < 0.1f)
                    {
                        StartUp.Instance.tip.SetActive(true);
                    }
                }
                // Fills air power at 20 per second regardless of frame rate.
                Instance.airPower.Add(20f * Time.deltaTime);
            }
            else
            {
                anim.SetBool("is_ready", false);
                if (StartUp.Instance.gamingUI.gameObject.activeInHierarchy)
                {
                    if (this.transform.position.z > 0.1f)
                    {
                        StartUp.Instance.tip.SetActive(false);
                    }
                }
            }
        }
        // The battle tip shows while any object tagged Enemy is within 7 units on z, unless
        // isKillEnemy is set or the player is dead.
        bool isShowBattleTip = false;
        if (!this.isDead)
        {
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
            for (int i = 0; i < enemies.Length; i++)
            {
                if (!this.isKillEnemy && enemies[i] != null)
                {
                    if (Mathf.Abs(enemies[i].transform.position.z - this.transform.position.z) < 7f)
                    {
                        isShowBattleTip = true;
                        break;
                    }
                }
            }
        }
        if (isShowBattleTip)
        {
            // battletips3 fades in only once, tracked by the flag on StartUp; the head pop-up
            // follows the condition every frame.
            if (StartUp.Instance.battleTips3Showed == false)
            {
                StartUp.Instance.battleTips3Showed = true;
                StartUp.Instance.battletips3.FadeShow();
            }
            if (!StartUp.Instance.headpop_pop.activeInHierarchy)
            {
                StartUp.Instance.headpop_pop.SetActive(true);
            }
        }
        else
        {
            if (StartUp.Instance.headpop_pop.activeInHierarchy)
            {
                StartUp.Instance.headpop_pop.SetActive(false);
            }
        }
        // The fish warning shows while the player is alive and below y = -5.5; after death it is
        // always hidden.
        bool isShowFishDie = false;
        if (!this.isDead)
        {
            if (this.transform.position.y < -5.5f)
            {
                isShowFishDie = true;
            }
            else
            {
                isShowFishDie = false;
            }
        }
        if (isShowFishDie)
        {
            if (!StartUp.Instance.headpop_fish.activeInHierarchy)
            {
                StartUp.Instance.headpop_fish.SetActive(true);
            }
        }
        else
        {
            if (StartUp.Instance.headpop_fish.activeInHierarchy)
            {
                StartUp.Instance.headpop_fish.SetActive(false);
            }
        }
    }
    /// <summary>
    /// With either power active, the hit is ignored once the recovery window has passed. Inside the
    /// window it still goes to base and plays the bomb sound.
    /// </summary>
    public override void OnHitFeet(NpcCtrl other)
    {
        if (GodPower || HitEnemyPower)
        {
            if (IsGodRecover())
            {
                return;
            }
        }

        base.OnHitFeet(other);
        audioplayer.Play(Tuner.Singleton<DataPool>.Instance.SelectCharacterData.audio_bomb);
    }
    public override void OnHitHead(NpcCtrl other)
    {
        if (GodPower || HitEnemyPower)
        {
            if (IsGodRecover())
            {
                return;
            }
        }
        base.OnHitHead(other);
        // The other NPC must carry an EnemyCtrl. Its coin award is scaled by the character's
        // CoinScale, and its score award is added unscaled.
        Tuner.Singleton<DataPool>.Instance.setGold(Tuner.Singleton<DataPool>.Instance.Gold + other.gameObject.GetComponent<EnemyCtrl>().AwardCoin * Tuner.Singleton<DataPool>.Instance.SelectCharacterData.CoinScale);
        Tuner.Singleton<DataPool>.Instance.Score = Tuner.Singleton<DataPool>.Instance.Score + other.gameObject.GetComponent<EnemyCtrl>().AwardScore;
        if (other.gameObject.GetComponent<EnemyCtrl>().IsAwardGodPower)
        {
            // Clearing the relive flag first makes the awarded invincibility last GoldPowerTime
            // rather than ReliveGoldPowerTime.
            Instance.reliveGodPower = false;
            Instance.gameObject.SendMessage("GodPowerStart", null);
        }
        GUtil.PlayAudioAtPot(Tuner.Singleton<DataPool>.Instance.SelectCharacterData.audio_win, CameraCtrl.Instance.transform.position, Tuner.Singleton<DataPool>.Instance.Volume * Tuner.Singleton<DataPool>.Instance.GamingVolume);

    }
    /// <summary>
    /// Screen.width / 2 is integer division: with a width of 1081 the split is at 540, so a touch
    /// at x = 540.5 counts as right.
    /// </summary>
    public bool TouchLeft(Vector2 pos)
    {
        if (pos.x < Screen.width / 2)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Only touches that began this frame count. Both sides together give JumpUp; one side gives a
    /// sideways jump. It has no rate limit, so each new tap jumps at once.
    /// </summary>
    public void CheckTouch()
    {
        if (Input.touchCount > 0)
        {
            bool left = false;
            bool right = false;
            for (int i = 0; i < Input.touches.Length; i++)
            {
                if (Input.touches[i].phase != TouchPhase.Began)
                {
                    continue;
                }
                bool isLeft = TouchLeft(Input.touches[i].position);
                if (isLeft)
                {
                    left = true;
                }
                else
                {
                    right = true;
                }
            }
            //jump
            LastTouchTime = Time.time;
            // Updated even when no new touch began this frame, which pushes back the next held
            // repeat in CheckTouchContinuous.
            if (left && right)
            {
                JumpUp();
                return;
            }
            else if (left)
            {
                if (!FlipTouch)
                {
                    JumpLeft();
                }
                else
                {
                    JumpRight();
                }
            }
            if (right)
            {
                if (!FlipTouch)
                {
                    JumpRight();
                }
                else
                {
                    JumpLeft();
                }
            }
        }
    }
    /// <summary>
    /// Handles held input: touches still down, plus the A and D keys, repeat jumps at most
    /// HoldTouchTimePerSecond times a second. Any touch that began this frame hands the whole frame
    /// to CheckTouch instead.
    /// </summary>
    public void CheckTouchContinuous()
    {
        bool isTouch = false;
        bool left = false;
        bool right = false;
        if (Input.touchCount > 0)
        {
            isTouch = true;
        }
        if (isTouch)
        {
            for (int i = 0; i < Input.touches.Length; i++)
            {
                // Returns right away, so the other touches in this frame are not also counted as
                // held.
                if (Input.touches[i].phase == TouchPhase.Began)
                {
                    CheckTouch();
                    return;
                }
                else if (Input.touches[i].phase == TouchPhase.Ended || Input.touches[i].phase == TouchPhase.Canceled)
                {
                    continue;
                }
                bool isLeft = TouchLeft(Input.touches[i].position);
                if (isLeft)
                {
                    left = true;
                }
                else
                {
                    right = true;
                }
            }
        }
        // The keys count as held input only, so they always go through the rate limit below.
        if (Input.GetKey(KeyCode.A))
        {
            isTouch = true;
            left = true;
        }
        if (Input.GetKey(KeyCode.D))
        {
            isTouch = true;
            right = true;
        }
        if (isTouch)
        {
            // Example: at 5 per second, a jump accepted at t = 1.0 blocks held repeats until after
            // t = 1.2.
            if (Time.time < LastTouchTime + 1f / HoldTouchTimePerSecond)
            {
                return;
            }
            LastTouchTime = Time.time;
            if (left && right)
            {
                JumpUp();
                return;
            }
            else if (left)
            {
                if (!FlipTouch)
                {
                    JumpLeft();
                }
                else
                {
                    JumpRight();
                }
            }
            if (right)
            {
                if (!FlipTouch)
                {
                    JumpRight();
                }
                else
                {
                    JumpLeft();
                }
            }
        }
    }
    /// <summary>
    /// False until the first jump. The first jump of each kind stops the start voice line.
    /// </summary>
    bool ismovebegin = false;//是否开始运动
    void CheckInput()
    {
        CheckTouchContinuous();
    }
    /// <summary>
    /// Every jump starts movement and air use, then adds one-off upward and sideways forces. With
    /// the PlayerParam defaults of 150 and 75 this adds (75, 150, 0).
    /// </summary>
    public override void JumpRight()
    {
        if (!ismovebegin)
        {
            audioplay2.StopPlay(Tuner.Singleton<DataPool>.Instance.SelectCharacterData.audio_start);
            Debug.Log("ssss");
        }
        ismovebegin = true;
        this.moveCtrl.Begin();
        airPower.Begin();
        SetAnimTrigger("t_FanLeft");
        // ForgeVertical already includes any badge multiplier from AddZhengZha.
        float forgev = ForgeVertical * ForgeVerticalRatio;
        float forgeh = ForgeHorizontal;
        this.GetComponent<Rigidbody>().AddForce(Vector3.up * forgev);
        this.GetComponent<Rigidbody>().AddForce(Vector3.right * forgeh);
        audioplayer.Play(Tuner.Singleton<DataPool>.Instance.SelectCharacterData.audio_jump);
    }
    /// <summary>
    /// Mirror of JumpRight: the sideways force points toward negative x.
    /// </summary>
    public override void JumpLeft()
    {
        if (!ismovebegin)
        {
            audioplay2.StopPlay(Tuner.Singleton<DataPool>.Instance.SelectCharacterData.audio_start);
        }
        this.moveCtrl.Begin();
        airPower.Begin();
        ismovebegin = true;
        SetAnimTrigger("t_FanRight");
        float forgev = ForgeVertical * ForgeVerticalRatio;
        float forgeh = ForgeHorizontal;
        this.GetComponent<Rigidbody>().AddForce(Vector3.up * forgev);
        this.GetComponent<Rigidbody>().AddForce(-Vector3.right * forgeh);

        audioplayer.Play(Tuner.Singleton<DataPool>.Instance.SelectCharacterData.audio_jump);
    }
    /// <summary>
    /// A double jump: 1.5 times the vertical force and no sideways force, so 150 becomes 225. It
    /// plays no jump sound.
    /// </summary>
    public override void JumpUp()
    {
        if (!ismovebegin)
        {
            audioplay2.StopPlay(Tuner.Singleton<DataPool>.Instance.SelectCharacterData.audio_start);
            Debug.Log("ssss");
        }
        SetAnimTrigger("t_FanDouble");
        ismovebegin = true;
        this.moveCtrl.Begin();
        airPower.Begin();
        float forgev = ForgeVertical * ForgeVerticalRatio;
        this.GetComponent<Rigidbody>().AddForce(Vector3.up * forgev * 1.5f);
    }
}
