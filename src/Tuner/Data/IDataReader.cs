using System;
using System.Collections.Generic;

namespace Tuner.Data
{
	/// <summary>
	/// Reads one table: its columns, then its rows in file order.
	/// </summary>
	public interface IDataReader
	{
		Schema GetSchema();

		List<Row> GetRows();
	}
}
