/*
 * Loads an integer ID plus Name and Value, both read as text from columns 1 and 2.
 */
using Tuner;
using Tuner.Data;

namespace TDStruct
{
	public class Constants: ITDStruct
	{
		public void Init(Row row)
		{
			this.ID=row.GetField(0).GetInt();
			this.Name=row.GetField(1).GetString();
			this.Value=row.GetField(2).GetString();
		}
		public int ID = 0;
		public string Name = string.Empty;
		public string Value = string.Empty;

	}
}
