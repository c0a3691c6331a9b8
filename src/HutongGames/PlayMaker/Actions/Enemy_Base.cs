/*
 * Base for enemy actions: on entry it caches the EnemyCtrl found in the FSM GameObject's children,
 * searching again on later entries while none is found.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class Enemy_Base : FsmStateAction
	{
		public override void OnEnter()
		{
			if (this.ctrl == null)
			{
				this.ctrl = base.Fsm.GameObject.GetComponentInChildren<EnemyCtrl>();
			}
		}

		protected EnemyCtrl ctrl;
	}
}
