/*
 * Holds one level-table row, populated by Init from a Tuner.Data Row whose sixteen columns follow
 * the order read here.
 */
using System;
using Tuner;
using Tuner.Data;

namespace TDStruct
{
	public class level9 : ITDStruct
	{
		/// <summary>
		/// Columns are taken by index 0 through 15, so any added or moved column misaligns the
		/// fields after it; GetInt needs a boxed int, or it throws InvalidCastException.
		/// </summary>
		public void Init(Row row)
		{
			this.ID = row.GetField(0).GetInt();
			this.Name = row.GetField(1).GetString();
			this.Type = row.GetField(2).GetInt();
			this.LevelEnemyPerNumber = row.GetField(3).GetInt();
			this.LevelEnemyInterval = row.GetField(4).GetInt();
			this.GroupName = row.GetField(5).GetString();
			this.GroupLength = row.GetField(6).GetInt();
			this.Number = row.GetField(7).GetInt();
			this.Interval = row.GetField(8).GetInt();
			this.Speed = row.GetField(9).GetInt();
			this.NextLevel = row.GetField(10).GetInt();
			this.StartNumber = row.GetField(11).GetInt();
			this.EndNumber = row.GetField(12).GetInt();
			this.StyleId = row.GetField(13).GetInt();
			this.ObstacleTag = row.GetField(14).GetString();
			this.EnemyId = row.GetField(15).GetString();
		}

		public int ID;

		/// <summary>
		/// The string fields are initialized to empty rather than null until Init assigns them.
		/// </summary>
		public string Name = string.Empty;

		public int Type;

		public int LevelEnemyPerNumber;

		public int LevelEnemyInterval;

		public string GroupName = string.Empty;

		public int GroupLength;

		public int Number;

		public int Interval;

		public int Speed;

		public int NextLevel;

		public int StartNumber;

		public int EndNumber;

		public int StyleId;

		public string ObstacleTag = string.Empty;

		public string EnemyId = string.Empty;
	}
}
