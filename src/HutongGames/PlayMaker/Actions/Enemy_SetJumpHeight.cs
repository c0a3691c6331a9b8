/*
 * On entry, when IsEnter is set, passes JumpHeight to the enemy's SetJumpHeight; otherwise it does
 * nothing.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class Enemy_SetJumpHeight : Enemy_Base
	{
		public override void OnEnter()
		{
			base.OnEnter();
			if (this.IsEnter)
			{
				this.ctrl.SetJumpHeight(this.JumpHeight);
			}
		}

		public bool IsEnter;

		public float JumpHeight;
	}
}
