namespace Tuner.Data
{
	/// <summary>
	/// The stored type of a column. Field unboxes with a direct cast, so INT values are stored as
	/// int, FLOAT as float and STRING as string. The values are written to the table files, so
	/// they must not change.
	/// </summary>
	public enum FIELD_TYPE
	{
		INT = 1,
		FLOAT = 2,
		STRING = 3,
	}
}
