using System;
using System.Collections.Generic;

namespace Tuner.Data
{
	/// <summary>
	/// The columns of one table: a FieldDefine per column, found by index or by name. A define's
	/// Index is its position, given in the order the columns are added.
	/// </summary>
	public class Schema
	{
		public List<FieldDefine> m_Defines = new List<FieldDefine>();

		private Dictionary<string, FieldDefine> m_DefinesByName = new Dictionary<string, FieldDefine>();

		public int FieldNum
		{
			get { return this.m_Defines.Count; }
		}

		/// <summary>
		/// Adds a column after the existing ones. Names must be unique within the table.
		/// </summary>
		public FieldDefine AddDefine(string fieldName, FIELD_TYPE fieldType)
		{
			if (string.IsNullOrEmpty(fieldName))
			{
				throw new ArgumentException("A column needs a name.");
			}
			if (this.m_DefinesByName.ContainsKey(fieldName))
			{
				throw new ArgumentException("Column '" + fieldName + "' is defined twice.");
			}
			FieldDefine define = new FieldDefine();
			define.FieldName = fieldName;
			define.FieldType = fieldType;
			define.Index = this.m_Defines.Count;
			this.m_Defines.Add(define);
			this.m_DefinesByName.Add(fieldName, define);
			return define;
		}

		/// <summary>
		/// Returns null for an unknown name. The lookup is case-sensitive.
		/// </summary>
		public FieldDefine GetDefine(string fieldName)
		{
			FieldDefine define = null;
			if (fieldName != null)
			{
				this.m_DefinesByName.TryGetValue(fieldName, out define);
			}
			return define;
		}

		/// <summary>
		/// Returns null for an index outside 0 to FieldNum - 1.
		/// </summary>
		public FieldDefine GetDefine(int index)
		{
			if (index >= 0 && index < this.m_Defines.Count)
			{
				return this.m_Defines[index];
			}
			return null;
		}
	}
}
