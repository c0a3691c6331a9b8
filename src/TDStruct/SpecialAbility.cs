/*
 * Init reads an integer ID from column 0 and a Name string from column 1.
 */
using Tuner;
using Tuner.Data;

namespace TDStruct
{
	public class SpecialAbility: ITDStruct
	{
		public void Init(Row row)
		{
			this.ID=row.GetField(0).GetInt();
			this.Name=row.GetField(1).GetString();
		}
		public int ID = 0;
		public string Name = string.Empty;

	}
}
