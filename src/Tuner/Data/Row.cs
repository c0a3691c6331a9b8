/*
 * Stores one record of table data as an ordered list of fields. Fields are read by index, or by
 * name through the schema, which maps a name to its index.
 */
using System;
using System.Collections.Generic;

namespace Tuner.Data
{
    public class Row
	{

        public Schema m_Schema;
		public List<Field> m_Fields = new List<Field>();

		public Row(Schema a_Schema)
		{
			this.m_Schema = a_Schema;
		}

		public Field GetField(int field)
		{
			// An index outside 0 to Count-1 returns null instead of throwing.
			if (field >= 0 && field < this.m_Fields.Count)
			{
				return this.m_Fields[field];
			}
			return null;
		}

		public Field GetField(string fieldName)
		{
			// The name is turned into an index through the schema, so field order in m_Fields has
			// to follow the schema's indexes.
			var define = this.m_Schema.GetDefine(fieldName);
			return this.GetField(define.Index);
		}
    }
}
