namespace Tuner.Data
{
	/// <summary>
	/// Table file kinds. Only binary ("byte") files are read and written; xls names the
	/// spreadsheet sources the tables were once exported from.
	/// </summary>
	public enum E_DataFile_Type
	{
		xls,
		binary,
	}
}
