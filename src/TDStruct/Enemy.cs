/*
 * Copies one data row into ten public fields by fixed column index 0 to 9, seven read as integers
 * and three as strings.
 */
using Tuner;
using Tuner.Data;

namespace TDStruct
{
	public class Enemy: ITDStruct
	{
		/// <summary>
		/// Pop and DontAttack are kept as raw text, and Init does no further parsing of them.
		/// </summary>
		public void Init(Row row)
		{
			this.ID=row.GetField(0).GetInt();
			this.ActorId=row.GetField(1).GetInt();
			this.Description=row.GetField(2).GetString();
			this.Pop=row.GetField(3).GetString();
			this.Hp=row.GetField(4).GetInt();
			this.M=row.GetField(5).GetInt();
			this.G=row.GetField(6).GetInt();
			this.Item=row.GetField(7).GetInt();
			this.DontAttack=row.GetField(8).GetString();
			this.ChangeEnemy=row.GetField(9).GetInt();
		}
		public int ID = 0;
		public int ActorId = 0;
		public string Description = string.Empty;
		public string Pop = string.Empty;
		public int Hp = 0;
		public int M = 0;
		public int G = 0;
		public int Item = 0;
		public string DontAttack = string.Empty;
		public int ChangeEnemy = 0;

	}
}
