/*
 * On entering, builds a ThunderCtrl from LevelMgr's current LevelData and decides how many groups
 * to create and the z at which the state ends. Each update then creates the next group and appends
 * a ThunderMatrix to a chain kept in LevelMgr. The state leaves via "ToTunder" once the player
 * passes jumpPosZ or nears the last group.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using Tuner;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class Level_Thunder : Level_Base
	{
		public override void OnExit()
		{
			base.OnExit();
			this.levelNumber = 1;
			UnityEngine.Object.Destroy(this.levelctrl);
			this.levelctrl = null;
		}

		public override void OnEnter()
		{
			base.OnEnter();
			if (LevelMgr.Instance.LevelData.Type == 2)
			{
				base.Fsm.Event("ToTunder");
			}
			this.levelctrl = base.Fsm.GameObject.AddComponent<ThunderCtrl>();
			this.levelctrl.Init(LevelMgr.Instance.LevelData.Interval, 0f, "Level/" + LevelMgr.Instance.LevelData.GroupName + "/" + LevelMgr.Instance.LevelData.GroupName, LevelMgr.Instance.mLastPos.z);
			this.levelctrl.type = (LevelType)LevelMgr.Instance.LevelData.Type;
			this.levelctrl.StartNumber = LevelMgr.Instance.LevelData.StartNumber;
			this.levelctrl.EndNumber = LevelMgr.Instance.LevelData.EndNumber;
			this.levelctrl.GroupLength = LevelMgr.Instance.LevelData.GroupLength;
			if (LevelMgr.Instance.LevelData.Type == 0)
			{
				// Type 0 uses EndNumber only when it lies strictly between 0 and GroupLength:
				// GroupLength 8 with EndNumber 5 gives 5, and with EndNumber 0 or 9 gives 8.
				if (LevelMgr.Instance.LevelData.EndNumber > 0 && LevelMgr.Instance.LevelData.EndNumber < LevelMgr.Instance.LevelData.GroupLength)
				{
					this.levelNumber = this.levelctrl.EndNumber;
				}
				else
				{
					this.levelNumber = LevelMgr.Instance.LevelData.GroupLength;
				}
				// A StartNumber above 1 becomes the controller's starting currentNumber.
				if (LevelMgr.Instance.LevelData.StartNumber > 1)
				{
					this.levelctrl.currentNumber = LevelMgr.Instance.LevelData.StartNumber;
				}
			}
			else
			{
				this.levelNumber = LevelMgr.Instance.LevelData.Number;
			}
			this.levelctrl.LevelCount = this.levelNumber;
			if (LevelMgr.Instance.LevelData.LevelEnemyPerNumber > 0)
			{
				this.levelctrl.IsHasEnemy = this.CreateEnemyTagList(this.levelctrl.LevelCount, LevelMgr.Instance.LevelData.LevelEnemyPerNumber, LevelMgr.Instance.LevelData.LevelEnemyInterval);
			}
			// The state's exit point in z: a last z of 100, Interval 10 and levelNumber 5 give
			// 150.
			this.jumpPosZ = LevelMgr.Instance.mLastPos.z + LevelMgr.Instance.LevelData.Interval * this.levelNumber;
		}

		/// <summary>
		/// Builds max - 1 flags as runs of perNumber trues separated by perInverval falses, so 10,
		/// 3, 2 gives TTTFFTTTF. It returns null for a non-positive perNumber and an empty list
		/// when max is 1 or less.
		/// </summary>
		public List<bool> CreateEnemyTagList(int max, int perNumber, int perInverval)
		{
			if (perNumber <= 0)
			{
				return null;
			}
			if (perNumber > max)
			{
				perNumber = max;
			}
			List<bool> list = new List<bool>();
			while (list.Count < max - 1)
			{
				for (int i = 0; i < perNumber; i++)
				{
					list.Add(true);
					if (list.Count >= max - 1)
					{
						return list;
					}
				}
				if (perInverval > 0)
				{
					for (int j = 0; j < perInverval; j++)
					{
						list.Add(false);
						if (list.Count >= max - 1)
						{
							return list;
						}
					}
				}
			}
			return list;
		}

		public override void OnUpdate()
		{
			base.OnUpdate();
			// Passing jumpPosZ ends the state even if groups are still pending; the null checks
			// below then skip the rest of the update.
			if (PlayerCtrl.Instance.transform.position.z > this.jumpPosZ)
			{
				if (this.levelctrl)
				{
					UnityEngine.Object.Destroy(this.levelctrl);
					this.levelctrl = null;
				}
				base.Fsm.Event("ToTunder");
			}
			if (this.levelctrl != null && this.levelctrl.currentNumber <= this.levelctrl.LevelCount)
			{
				GameObject gameObject = this.levelctrl.CreateCheck();
				if (gameObject != null)
				{
					ThunderMatrix thunderMatrix = gameObject.AddComponent<ThunderMatrix>();
					// Appends to LevelMgr's chain: the old tail's next points here, this one
					// becomes LastTM, and the first one becomes crossingTM.
					if (LevelMgr.Instance.LastTM != null)
					{
						LevelMgr.Instance.LastTM.next = thunderMatrix;
					}
					LevelMgr.Instance.LastTM = thunderMatrix;
					if (LevelMgr.Instance.crossingTM == null)
					{
						LevelMgr.Instance.crossingTM = thunderMatrix;
					}
				}
			}
			else if (this.levelctrl != null && PlayerCtrl.Instance.transform.position.z + 60f + this.levelctrl.mInterval / 2f > this.levelctrl.mLastZ + this.levelctrl.mInterval)
			{
				// Reached once all groups exist; with Interval 10 and mLastZ 200, the state ends
				// when the player's z exceeds 200 + 10 - 60 - 5 = 145.
				if (this.levelctrl)
				{
					UnityEngine.Object.Destroy(this.levelctrl);
					this.levelctrl = null;
				}
				base.Fsm.Event("ToTunder");
			}
		}

		private ThunderCtrl levelctrl;

		public FsmEvent AllThunderCreated;

		public float jumpPosZ;

		private int levelNumber = 1;
	}
}
