using System;
using System.Collections.Generic;
using System.IO;

namespace Tuner.Data
{
	/// <summary>
	/// One loaded table: its columns and its rows in file order, with the rows found by the int ID
	/// in column 0. Each GetStruct or GetAllStruct call builds new structs, so a caller may change
	/// what it gets without touching the table.
	/// </summary>
	public class TDTable
	{
		public string m_Name;

		public Schema m_Schema;

		public List<Row> m_Rows;

		private Dictionary<int, Row> m_RowsById = new Dictionary<int, Row>();

		/// <summary>
		/// Column 0 must be an INT column and the IDs unique, or InvalidDataException is thrown.
		/// </summary>
		public TDTable(string name, Schema schema, List<Row> rows)
		{
			this.m_Name = name;
			this.m_Schema = schema;
			this.m_Rows = rows;
			if (rows.Count == 0)
			{
				return;
			}
			FieldDefine idDefine = schema.GetDefine(0);
			if (idDefine == null || idDefine.FieldType != FIELD_TYPE.INT)
			{
				throw new InvalidDataException("Table " + name + ": column 0 must hold the int ID.");
			}
			foreach (Row row in rows)
			{
				int id = row.GetField(0).GetInt();
				if (this.m_RowsById.ContainsKey(id))
				{
					throw new InvalidDataException("Table " + name + ": ID " + id + " appears twice.");
				}
				this.m_RowsById.Add(id, row);
			}
		}

		public int RecordNum
		{
			get { return this.m_Rows.Count; }
		}

		/// <summary>
		/// The row whose ID is id, as a T; null when the table has no such ID.
		/// </summary>
		public T GetStruct<T>(int id) where T : class, ITDStruct, new()
		{
			Row row = null;
			if (!this.m_RowsById.TryGetValue(id, out row))
			{
				return null;
			}
			T item = new T();
			item.Init(row);
			return item;
		}

		/// <summary>
		/// Every row as a T, in file order.
		/// </summary>
		public T[] GetAllStruct<T>() where T : ITDStruct, new()
		{
			T[] items = new T[this.m_Rows.Count];
			for (int i = 0; i < this.m_Rows.Count; i++)
			{
				items[i] = new T();
				items[i].Init(this.m_Rows[i]);
			}
			return items;
		}
	}
}
