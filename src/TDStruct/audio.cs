/*
 * Init fills ID, Name and Description from columns 0, 1 and 2; until then they hold 0 or empty.
 */
using Tuner;
using Tuner.Data;

namespace TDStruct
{
	public class audio: ITDStruct
	{
		public void Init(Row row)
		{
			this.ID=row.GetField(0).GetInt();
			this.Name=row.GetField(1).GetString();
			this.Description=row.GetField(2).GetString();
		}
		public int ID = 0;
		public string Name = string.Empty;
		public string Description = string.Empty;

	}
}
