/*
 * Loads one row holding an integer ID and eight string fields from columns 1 to 8, one per named
 * language. Every field holds 0 or an empty string until Init runs.
 */
using Tuner;
using Tuner.Data;

namespace TDStruct
{
	public class language: ITDStruct
	{
		/// <summary>
		/// Reads by position only, so the table must list English first at column 1 and Russian
		/// last at column 8, in field order.
		/// </summary>
		public void Init(Row row)
		{
			this.ID=row.GetField(0).GetInt();
			this.English=row.GetField(1).GetString();
			this.SimplifiedChinese=row.GetField(2).GetString();
			this.TraditionalChinese=row.GetField(3).GetString();
			this.French=row.GetField(4).GetString();
			this.Japanese=row.GetField(5).GetString();
			this.German=row.GetField(6).GetString();
			this.Korean=row.GetField(7).GetString();
			this.Russian=row.GetField(8).GetString();
		}
		public int ID = 0;
		public string English = string.Empty;
		public string SimplifiedChinese = string.Empty;
		public string TraditionalChinese = string.Empty;
		public string French = string.Empty;
		public string Japanese = string.Empty;
		public string German = string.Empty;
		public string Korean = string.Empty;
		public string Russian = string.Empty;

	}
}
