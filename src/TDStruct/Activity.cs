/*
 * Copies one data row into ten public fields by fixed column index, 0 to 9. Each field holds 0 or
 * an empty string until Init runs.
 */
using Tuner;
using Tuner.Data;

namespace TDStruct
{
	public class Activity: ITDStruct
	{
		/// <summary>
		/// Reward_id and Reward_id2 come from the last two columns, 8 and 9, and both are read as
		/// integers.
		/// </summary>
		public void Init(Row row)
		{
			this.ID=row.GetField(0).GetInt();
			this.LevelID=row.GetField(1).GetInt();
			this.beizhu=row.GetField(2).GetString();
			this.Level=row.GetField(3).GetInt();
			this.IconName=row.GetField(4).GetString();
			this.Difficulty=row.GetField(5).GetInt();
			this.ActivityType=row.GetField(6).GetInt();
			this.Describe=row.GetField(7).GetString();
			this.Reward_id=row.GetField(8).GetInt();
			this.Reward_id2=row.GetField(9).GetInt();
		}
		public int ID = 0;
		public int LevelID = 0;
		public string beizhu = string.Empty;
		public int Level = 0;
		public string IconName = string.Empty;
		public int Difficulty = 0;
		public int ActivityType = 0;
		public string Describe = string.Empty;
		public int Reward_id = 0;
		public int Reward_id2 = 0;

	}
}
