using System;
using System.Collections.Generic;

namespace Tuner.Data
{
	/// <summary>
	/// Every loaded table by name. StartUp opens each table file as it arrives; the game then asks
	/// for tables by the same names.
	/// </summary>
	public class TDRoot : Singleton<TDRoot>
	{
		private Dictionary<string, TDTable> m_Tables = new Dictionary<string, TDTable>();

		/// <summary>
		/// Reads a table file's bytes and keeps the table under name, replacing one opened before
		/// under that name. A damaged file throws InvalidDataException and leaves the tables as
		/// they were.
		/// </summary>
		public TDTable Open(byte[] bytes, string name)
		{
			IDataReader reader = TDFactory.Instance.GetDataReader(bytes, name);
			TDTable table = new TDTable(name, reader.GetSchema(), reader.GetRows());
			this.m_Tables[name] = table;
			return table;
		}

		/// <summary>
		/// Returns null for a table that has not been opened.
		/// </summary>
		public TDTable getTable(string name)
		{
			TDTable table = null;
			if (name != null)
			{
				this.m_Tables.TryGetValue(name, out table);
			}
			return table;
		}
	}
}
