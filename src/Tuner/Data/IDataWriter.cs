using System;
using System.Collections.Generic;

namespace Tuner.Data
{
	/// <summary>
	/// Writes one table, its columns and then its rows, to the writer's file in one call.
	/// </summary>
	public interface IDataWriter
	{
		void Write(Schema schema, List<Row> rows);
	}
}
