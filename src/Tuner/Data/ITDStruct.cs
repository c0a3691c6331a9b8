namespace Tuner.Data
{
	/// <summary>
	/// A typed view of one table row. TDTable creates the struct with new() and fills it from the
	/// row's fields by column index.
	/// </summary>
	public interface ITDStruct
	{
		void Init(Row row);
	}
}
