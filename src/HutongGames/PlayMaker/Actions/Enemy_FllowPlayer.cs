/*
 * Steers the enemy's next jump toward the player's x position on each update, and resets the
 * direction to up on exit.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class Enemy_FllowPlayer : Enemy_Base
	{
		public override void OnEnter()
		{
			base.OnEnter();
		}

		public override void OnUpdate()
		{
			base.OnUpdate();
			// Example: enemy x 2 and player x 0 give 2, so left; any gap within half a unit gives
			// up.
			float num = this.ctrl.transform.position.x - PlayerCtrl.Instance.transform.position.x;
			if (Mathf.Abs(num) < 0.5f)
			{
				this.ctrl.NextJumpDirection = E_Jump_Direction.up;
			}
			else if (num > 0f)
			{
				this.ctrl.NextJumpDirection = E_Jump_Direction.left;
			}
			else
			{
				this.ctrl.NextJumpDirection = E_Jump_Direction.right;
			}
		}

		public override void OnExit()
		{
			base.OnExit();
			this.ctrl.NextJumpDirection = E_Jump_Direction.up;
		}
	}
}
