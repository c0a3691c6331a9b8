/*
 * Level action that calls Finish as soon as its state is entered and does nothing else.
 */
using HutongGames.PlayMaker;
using Tuner;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class Action_ChangeStyle : Level_Base
	{
		public override void OnEnter()
		{
			base.OnEnter();
			base.Finish();
		}

		public override void OnUpdate()
		{
			base.OnUpdate();
		}
	}
}
