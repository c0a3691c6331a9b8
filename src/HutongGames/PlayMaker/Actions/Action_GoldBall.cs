/*
 * While its state is active, adds a GoldBallCtrl to the FSM's GameObject, initialized with
 * LevelMgr's last z position, ticks it from each OnUpdate, and destroys that component on exit.
 */
using System;
using HutongGames.PlayMaker;
using Tuner;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class Action_GoldBall : Level_Base
	{
		public override void OnEnter()
		{
			base.OnEnter();
			this.ctrl = base.Fsm.GameObject.AddComponent<GoldBallCtrl>();
			this.ctrl.Init(20f, 2f, "GoldBall", LevelMgr.Instance.mLastPos.z);
		}

		public override void OnUpdate()
		{
			base.OnUpdate();
			if (this.ctrl)
			{
				this.ctrl.Update();
			}
		}

		public override void OnExit()
		{
			base.OnExit();
			UnityEngine.Object.Destroy(this.ctrl);
		}

		private GoldBallCtrl ctrl;
	}
}
