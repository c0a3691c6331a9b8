/*
 * Sets the enemy's speed once on entry when IsEnter is true, otherwise on every update.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class Enemy_SetSpeed : Enemy_Base
	{
		public override void OnEnter()
		{
			base.OnEnter();
			if (this.IsEnter)
			{
				this.doSet();
			}
		}

		public override void OnUpdate()
		{
			if (!this.IsEnter)
			{
				this.doSet();
			}
		}

		/// <summary>
		/// GodPower wins with 10, then absoluteMode uses speed; otherwise player speed times 1 +
		/// offset, so 8 and -0.25 give 6.
		/// </summary>
		public void doSet()
		{
			if (PlayerCtrl.Instance.GodPower)
			{
				this.ctrl.SetSpeed(10f);
				return;
			}
			if (this.absoluteMode)
			{
				this.ctrl.SetSpeed(this.speed);
				return;
			}
			this.ctrl.SetSpeed(PlayerCtrl.Instance.moveCtrl.mSpeed * (1f + this.offset));
		}

		public bool IsEnter;

		public bool absoluteMode;

		public float offset;

		public float speed;
	}
}
