/*
 * Level action that sends the "ToTunder" event to the FSM right after reading LevelMgr's current
 * LevelData, on every entry.
 */
using System;
using HutongGames.PlayMaker;
using Tuner;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class Level_Enemy : Level_Base
	{
		public override void OnEnter()
		{
			base.OnEnter();
			if (LevelMgr.Instance.LevelData.Type == 0)
			{
				int groupLength = LevelMgr.Instance.LevelData.GroupLength;
			}
			else
			{
				int number = LevelMgr.Instance.LevelData.Number;
			}
			base.Fsm.Event("ToTunder");
		}

		public override void OnUpdate()
		{
			base.OnUpdate();
		}

		public float jumpPosZ;
	}
}
