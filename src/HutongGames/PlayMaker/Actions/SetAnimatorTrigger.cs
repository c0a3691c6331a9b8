/*
 * On entry, sets triggerName on the Animator attached to the FSM's own GameObject.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class SetAnimatorTrigger : FsmStateAction
	{
		public override void OnEnter()
		{
			base.Fsm.GameObject.GetComponent<Animator>().SetTrigger(this.triggerName);
		}

		public string triggerName;
	}
}
