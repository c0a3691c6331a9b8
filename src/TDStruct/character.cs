/*
 * Copies one data row of twenty-four columns, 0 to 23, into public fields by fixed index. Fields
 * keep 0 or an empty string until Init runs. Fourteen columns are integers, nine are strings
 * including every audio_ column, and one is a float.
 */
using Tuner;
using Tuner.Data;

namespace TDStruct
{
	public class character: ITDStruct
	{
		public void Init(Row row)
		{
			this.ID=row.GetField(0).GetInt();
			this.NameBak=row.GetField(1).GetString();
			// Name and Description are read with GetInt and stored as ints. The string column here
			// is NameBak, column 1.
			this.Name=row.GetField(2).GetInt();
			this.Description=row.GetField(3).GetInt();
			this.buyType_0_gold_1_Iap=row.GetField(4).GetInt();
			this.gold=row.GetField(5).GetInt();
			this.isDefaultHas=row.GetField(6).GetInt();
			this.audio_jump=row.GetField(7).GetString();
			this.audio_pop=row.GetField(8).GetString();
			this.audio_die=row.GetField(9).GetString();
			this.audio_e=row.GetField(10).GetString();
			this.audio_bomb=row.GetField(11).GetString();
			this.audio_win=row.GetField(12).GetString();
			this.audio_start=row.GetField(13).GetString();
			this.StyleId=row.GetField(14).GetInt();
			this.SpecialAbility=row.GetField(15).GetInt();
			// Thomas is the only column read with GetFloat.
			this.Thomas=row.GetField(16).GetFloat();
			this.CoinScale=row.GetField(17).GetInt();
			this.HitAllEnemy=row.GetField(18).GetInt();
			this.BaseSpeed=row.GetField(19).GetInt();
			this.FlipTouch=row.GetField(20).GetInt();
			this.ChangeEnemyID=row.GetField(21).GetInt();
			this.HP=row.GetField(22).GetInt();
			// LevelID is kept as a string, not an int, so any list or number inside it is not
			// parsed by Init.
			this.LevelID=row.GetField(23).GetString();
		}
		public int ID = 0;
		public string NameBak = string.Empty;
		public int Name = 0;
		public int Description = 0;
		public int buyType_0_gold_1_Iap = 0;
		public int gold = 0;
		public int isDefaultHas = 0;
		public string audio_jump = string.Empty;
		public string audio_pop = string.Empty;
		public string audio_die = string.Empty;
		public string audio_e = string.Empty;
		public string audio_bomb = string.Empty;
		public string audio_win = string.Empty;
		public string audio_start = string.Empty;
		public int StyleId = 0;
		public int SpecialAbility = 0;
		public float Thomas = 0;
		public int CoinScale = 0;
		public int HitAllEnemy = 0;
		public int BaseSpeed = 0;
		public int FlipTouch = 0;
		public int ChangeEnemyID = 0;
		public int HP = 0;
		public string LevelID = string.Empty;

	}
}
