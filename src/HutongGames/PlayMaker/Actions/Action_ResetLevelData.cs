/*
 * Loads the current level row and prepares the next one on entering, then finishes at once. The
 * row comes from the table named "level" plus DataPool's LevelTypeId, looked up with
 * DataPool.levelId. Its Speed goes to the player's move control.
 */
using System;
using HutongGames.PlayMaker;
using TDStruct;
using Tuner;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class Action_ResetLevelData : Level_Base
	{
		public override void OnEnter()
		{
			base.OnEnter();
			string[] array = Singleton<DataPool>.Instance.SelectCharacterData.LevelID.Split(new char[]
			{
				'|'
			});
			LevelMgr.Instance.LevelData = Singleton<Tuner.Data.TDRoot>.Instance.getTable("level" + Singleton<DataPool>.Instance.LevelTypeId).GetStruct<level>(Singleton<DataPool>.Instance.levelId);
			string groupName = LevelMgr.Instance.LevelData.GroupName;
			groupName = LevelMgr.Instance.LevelData.GroupName;
			PlayerCtrl.Instance.moveCtrl.levelFix = LevelMgr.Instance.LevelData.Speed;
			// From this line on, levelId already names the following level, so each entry moves
			// one level forward.
			Singleton<DataPool>.Instance.levelId = LevelMgr.Instance.LevelData.NextLevel;
			LevelMgr.Instance.NextLevelData = Singleton<Tuner.Data.TDRoot>.Instance.getTable("level" + Singleton<DataPool>.Instance.LevelTypeId).GetStruct<level>(Singleton<DataPool>.Instance.levelId);
			base.Finish();
		}

		public override void OnUpdate()
		{
			base.OnUpdate();
		}

		private Vector3 lastPosOffset = new Vector3(0f, 0f, 10f);
	}
}
