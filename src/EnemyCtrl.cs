/*
 * Drives one enemy: it loads its model and an optional head popup, shows hp as blue balls, hops
 * when below a height, and turns toward the player each frame. Hits from other enemies can be
 * filtered by enemy id. Only foot hits record the killer, which Die checks before possibly handing
 * the body to the player. OnHitChange swaps the enemy for another type, carrying over rewards and
 * filters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using TDStruct;

public class EnemyCtrl : NpcCtrl
{
	/// <summary>
	/// Update jumps whenever y is below this value and JumpInterval seconds have passed since the
	/// last jump.
	/// </summary>
	public float JumpHeight = -4f;

	public float JumpInterval = 1f;

	public E_Jump_Direction NextJumpDirection = E_Jump_Direction.up;

	public int ActorId = 1;

	//以下3个变量是为了做碰撞判断是否可攻击
	public int EnemyId;  //用于关联enemy表
	public List<int> dontAttack = new List<int>();
	public bool dontAttackAll;


	public float LookAtPlayerAnglePerSecond = 100;

	public EnemyPop PopUp;
	public string PopUpName;
	private GameObject tempPopGO;
	private GameObject newball;

	public int AwardScore;
	public int AwardCoin;
	public bool IsAwardGodPower;

	private Quaternion tempRot;
	private Quaternion tempTargetRot;
	private Vector3 tempDirection;

	private NpcCtrl LastKiller;
	private bool lastJumpUpLeft; //最后一次跳跃tap方向,用于做下次跳跃方向
	private GameObject CreateEnemyContainer;
	private bool IsReplace;

	public override void Start()
	{
		base.Start();

	}

	public override void SetView(int characterId)
	{
		base.SetView(characterId);
		ActorId = characterId;
		// The popup prefab is loaded from "headpop/" plus the name, attached to the head bone and
		// given the player camera.
		if (PopUpName != "none")
		{
			tempPopGO = GUtil.InstancePrefab("headpop/" + PopUpName);
			if (tempPopGO)
			{
				PopUp = tempPopGO.GetComponent<EnemyPop>();
				PopUp.target = GUtil.FindGameObjectInChildren("Bip001 Head", transform).transform;
				PopUp.cam = PlayerCtrl.Instance.camCtrl.gameObject;
			}
		}
	}

	public override void SetBallByHp()
	{
		base.SetBallByHp();
		// hp 3 shows both ball2 parts and ball3, hp 2 only the ball2 pair, hp 1 only ball1; any
		// other value hides all.
		if (hp == 3)
		{
			ball1_blue.SetActive(false);
			ball2a_blue.SetActive(true);
			ball2b_blue.SetActive(true);
			ball3_blue.SetActive(true);
		}
		else if (hp == 2)
		{
			ball1_blue.SetActive(false);
			ball2a_blue.SetActive(true);
			ball2b_blue.SetActive(true);
			ball3_blue.SetActive(false);
		}
		else if (hp == 1)
		{
			ball1_blue.SetActive(true);
			ball2a_blue.SetActive(false);
			ball2b_blue.SetActive(false);
			ball3_blue.SetActive(false);
		}
		else
		{
			ball1_blue.SetActive(false);
			ball2a_blue.SetActive(false);
			ball2b_blue.SetActive(false);
			ball3_blue.SetActive(false);
		}
	}

	/// <summary>
	/// reset all balls active for enemy
	/// </summary>
	public override void ReSetBall()
	{
		base.ReSetBall();
	}

	public override void Die()
	{
		base.Die();


		foreach (var boxCollider in GetComponentsInChildren<BoxCollider>())
		{
			boxCollider.enabled = false;
		}
		PlayerCtrl.Instance.isKillEnemy = true;
		var bcEnemy = GetComponent<BoxCollider>();
		if (PopUp)
		{
			PopUp.gameObject.SetActive(false);
		}

		if (LastKiller != null && (LastKiller.tag == "Player"))
		{
			// Integer roll 0–99; with CatchFeetProbability 0.3, rolls 0–29 pass (30%), and only
			// while the player has neither power and zhengzha is null.
			int feedbackRandom = (int)Random.Range(0, 100);
			if (feedbackRandom < PlayerCtrl.Instance.CatchFeetProbability * 100 && !PlayerCtrl.Instance.GodPower && !PlayerCtrl.Instance.HitEnemyPower && PlayerCtrl.Instance.zhengzha == null)
			{
				Destroy(gameObject);
				PlayerCtrl.Instance.AddZhengZha(ActorId);
			}
		}

	}

	public override void Update()
	{
		if (transform.position.y < JumpHeight && !isDead)
		{
			// Returning here also skips the turning below for this frame.
			if (Time.time < lastJumpTime + JumpInterval)
			{
				return;
			}
			switch (NextJumpDirection)
			{
				case E_Jump_Direction.up:
					JumpUp();
					break;
				case E_Jump_Direction.left:
					JumpLeft();
					break;
				case E_Jump_Direction.right:
					JumpRight();
					break;
				default:
					break;
			}
			lastJumpTime = Time.time;
		}

		if (!isDead)
		{
			float speed;
			if (!PlayerCtrl.Instance.isDead)
			{
				tempDirection = new Vector3(PlayerCtrl.Instance.transform.position.x, transform.position.y, PlayerCtrl.Instance.transform.position.z) - transform.position;
				speed = LookAtPlayerAnglePerSecond;
			}
			else
			{
				tempDirection = Vector3.forward;
				speed = 360;
			}

			tempRot = transform.rotation;
			tempTargetRot = Quaternion.LookRotation(tempDirection, Vector3.up);
			// Caps the turn per frame: at 100 degrees per second and a 0.02 s frame the step is 2
			// degrees, so a 30 degree gap is lerped 2/30 of the way; smaller gaps snap directly.
			var NowAngle = Quaternion.Angle(tempRot, tempTargetRot);
			var frameSpeed = speed * Time.deltaTime;
			if (NowAngle > frameSpeed)
			{
				tempTargetRot = Quaternion.Lerp(tempRot, tempTargetRot, frameSpeed / NowAngle);
			}

			transform.rotation = tempTargetRot;
		}
	}

	public override void OnHitFeet(NpcCtrl other)
	{
		if (other.tag == "Enemy")
		{
			// Enemy hitters are ignored if dontAttackAll is set or their EnemyId is in dontAttack;
			// other tags always pass.
			if (dontAttackAll) return;
			else
			{
				if (dontAttack.Exists(x => x == other.gameObject.GetComponent<EnemyCtrl>().EnemyId)) return;

			}


		}
		// Set before the base call so Die can see who landed the foot hit; OnHitHead never sets
		// it.
		LastKiller = other;
		base.OnHitFeet(other);
	}


	public override void BallsBombByHp(bool left)
	{
		// Spawns the burst at the ball SetBallByHp stops showing at this hp: ball3 for 2, ball2a
		// or ball2b by side for 1, ball1 otherwise.
		if (hp == 2)
		{
			ObjectPool.InstancePrefab("BlueBall_Effect", ball3_blue.transform.position);
		}
		else if (hp == 1)
		{
			if (left)
				ObjectPool.InstancePrefab("BlueBall_Effect", ball2a_blue.transform.position);
			else
				ObjectPool.InstancePrefab("BlueBall_Effect", ball2b_blue.transform.position);
		}
		else
		{
			ObjectPool.InstancePrefab("BlueBall_Effect", ball1_blue.transform.position);

		}
	}

	public override void OnHitHead(NpcCtrl other)
	{
		if (other.tag == "Enemy")
		{
			if (dontAttackAll) return;
			else
			{
				if (dontAttack.Exists(x => x == other.gameObject.GetComponent<EnemyCtrl>().EnemyId)) return;

			}
		}
		base.OnHitHead(other);
	}

	public void SetSpeed(float speed)
	{
		moveCtrl.RootSpeed = speed;
		moveCtrl.mSpeed = speed;
	}

	public override void JumpUp()
	{
		// Schedules a right and a left hop half a second apart, flipping their order each call.
		if (lastJumpUpLeft)
		{
			Invoke("JumpRight", 0);
			Invoke("JumpLeft", 0.5f);
			lastJumpUpLeft = false;
		}
		else
		{
			Invoke("JumpLeft", 0);
			Invoke("JumpRight", 0.5f);
			lastJumpUpLeft = true;
		}
	}

	public void SetJumpHeight(float height)
	{
		JumpHeight = height;
	}

	public void OnHitChange()
	{
		if (IsReplace) return;
		IsReplace = true;

		Enemy changeEnemy = Tuner.Singleton<Tuner.Data.TDRoot>.Instance.getTable("Enemy").GetStruct<Enemy>(Tuner.Singleton<DataPool>.Instance.SelectCharacterData.ChangeEnemyID);
		// If the replacement row uses the same model nothing is swapped, and IsReplace stays set
		// so later calls return at once.
		if (changeEnemy.ActorId == ActorId)
		{
			return;
		}
		CreateEnemyContainer = ObjectPool.InstancePrefab("EnemyContainer", transform.position);
		StartUp.Instance.enemy = CreateEnemyContainer.GetComponentInChildren<EnemyCtrl>();
		// Marked so the replacement cannot swap again; dontAttack entries are copied into its own
		// list.
		StartUp.Instance.enemy.IsReplace = true;
		StartUp.Instance.enemy.PopUpName = PopUpName;
		StartUp.Instance.enemy.AwardScore = this.AwardScore;
		StartUp.Instance.enemy.AwardCoin = this.AwardCoin;
		StartUp.Instance.enemy.EnemyId = Tuner.Singleton<DataPool>.Instance.SelectCharacterData.ChangeEnemyID;
		StartUp.Instance.enemy.dontAttackAll = this.dontAttackAll;
		StartUp.Instance.enemy.dontAttack.AddRange(this.dontAttack);
		StartUp.Instance.enemy.IsAwardGodPower = this.IsAwardGodPower;

		// Runs after PopUpName is copied because SetView reads it to load the popup.
		StartUp.Instance.enemy.SetView(changeEnemy.ActorId);
		StartUp.Instance.enemy.JumpUp();
		StartUp.Instance.enemy.GetComponent<PlayMakerFSM>().SendEvent("gofront");
		Destroy(this.gameObject);


	}


}
