/*
 * Init copies column 0 into ID and column 1 into Interval, both as integers.
 */
using Tuner;
using Tuner.Data;

namespace TDStruct
{
	public class AwardInterval: ITDStruct
	{
		public void Init(Row row)
		{
			this.ID=row.GetField(0).GetInt();
			this.Interval=row.GetField(1).GetInt();
		}
		public int ID = 0;
		public int Interval = 0;

	}
}
