/*
 * Holds one row of the style table; Init copies columns 0 to 8 as ints and column 9, GroupName1,
 * as a string.
 */
using Tuner;
using Tuner.Data;

namespace TDStruct
{
	public class style : ITDStruct
	{
		public void Init(Row row)
		{
			// The reads are positional, so the table's column order must match this sequence
			// exactly.
			this.ID = row.GetField(0).GetInt();
			this.NearFish = row.GetField(1).GetInt();
			this.FarFish = row.GetField(2).GetInt();
			this.ObstacleSkin = row.GetField(3).GetInt();
			this.Light = row.GetField(4).GetInt();
			this.Cloud = row.GetField(5).GetInt();
			this.Island = row.GetField(6).GetInt();
			this.Sea = row.GetField(7).GetInt();
			this.Water_Effect = row.GetField(8).GetInt();
			this.GroupName1 = row.GetField(9).GetString();
		}

		public int ID;

		public int NearFish;

		public int FarFish;

		public int ObstacleSkin;

		public int Light;

		public int Cloud;

		public int Island;

		public int Sea;

		public int Water_Effect;

		public string GroupName1 = string.Empty;
	}
}
