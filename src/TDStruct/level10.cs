/*
 * Copies one data row into sixteen public fields by fixed column index 0 to 15, twelve as integers
 * and four as strings. Fields hold 0 or empty strings until Init runs.
 */
using System;
using Tuner;
using Tuner.Data;

namespace TDStruct
{
	public class level10: ITDStruct
	{
		/// <summary>
		/// Columns are matched by position alone, so an inserted or reordered table column would
		/// misplace every field after it.
		/// </summary>
		public void Init(Row row)
		{
			this.ID=row.GetField(0).GetInt();
			this.Name=row.GetField(1).GetString();
			this.Type=row.GetField(2).GetInt();
			this.LevelEnemyPerNumber=row.GetField(3).GetInt();
			this.LevelEnemyInterval=row.GetField(4).GetInt();
			this.GroupName=row.GetField(5).GetString();
			this.GroupLength=row.GetField(6).GetInt();
			this.Number=row.GetField(7).GetInt();
			this.Interval=row.GetField(8).GetInt();
			this.Speed=row.GetField(9).GetInt();
			this.NextLevel=row.GetField(10).GetInt();
			this.StartNumber=row.GetField(11).GetInt();
			this.EndNumber=row.GetField(12).GetInt();
			this.StyleId=row.GetField(13).GetInt();
			// ObstacleTag and EnemyId are stored as raw text from the last two columns, with no
			// parsing here.
			this.ObstacleTag=row.GetField(14).GetString();
			this.EnemyId=row.GetField(15).GetString();
		}
		public int ID = 0;
		public string Name = string.Empty;
		public int Type = 0;
		public int LevelEnemyPerNumber = 0;
		public int LevelEnemyInterval = 0;
		public string GroupName = string.Empty;
		public int GroupLength = 0;
		public int Number = 0;
		public int Interval = 0;
		public int Speed = 0;
		public int NextLevel = 0;
		public int StartNumber = 0;
		public int EndNumber = 0;
		public int StyleId = 0;
		public string ObstacleTag = string.Empty;
		public string EnemyId = string.Empty;

	}
}
