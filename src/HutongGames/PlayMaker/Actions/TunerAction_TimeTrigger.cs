/*
 * Sends onTrigger from each update once DelayTime seconds have passed since the state was entered.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class TunerAction_TimeTrigger : FsmStateAction
	{
		public override void OnEnter()
		{
			base.OnEnter();
			this.StartTime = Time.time;
		}

		public override void OnUpdate()
		{
			base.OnUpdate();
			if (Time.time > this.StartTime + this.DelayTime)
			{
				base.Fsm.Event(this.onTrigger);
			}
		}

		public FsmEvent onTrigger;

		public float DelayTime = 3f;

		/// <summary>
		/// Starts at float max so the delay check stays false until OnEnter records Time.time.
		/// </summary>
		private float StartTime = 3.40282347E+38f;
	}
}
