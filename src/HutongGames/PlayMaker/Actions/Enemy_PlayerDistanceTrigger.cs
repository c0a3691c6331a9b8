/*
 * Sends onTrigger when the enemy is more than Distance behind the player in z (IsBack) or more
 * than Distance ahead.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class Enemy_PlayerDistanceTrigger : Enemy_Base
	{
		public override void OnEnter()
		{
			base.OnEnter();
		}

		public override void OnUpdate()
		{
			base.OnUpdate();
			if (this.IsBack)
			{
				// Example: with Distance 2 and player z 10, the event fires once the enemy's z
				// drops below 8.
				if (this.ctrl != null && this.ctrl.transform.position.z < PlayerCtrl.Instance.transform.position.z - this.Distance)
				{
					base.Fsm.Event(this.onTrigger);
					return;
				}
			}
			else if (this.ctrl != null && this.ctrl.transform.position.z > PlayerCtrl.Instance.transform.position.z + this.Distance)
			{
				base.Fsm.Event(this.onTrigger);
				return;
			}
		}

		public FsmEvent onTrigger;

		public bool IsBack = true;

		public float Distance = 2f;
	}
}
