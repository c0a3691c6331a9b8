/*
 * Base for level actions, with an empty OnEnter that subclasses call first.
 */
using HutongGames.PlayMaker;
using Tuner;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class Level_Base : FsmStateAction
	{
		public override void OnEnter()
		{
		}
	}
}
