using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tuner.Data
{
	/// <summary>
	/// Writes one table to a ".byte" file, little-endian, strings as length-prefixed UTF-8:
	/// the 4 bytes "TDT1"; the column count (int32); per column its name (string) and its
	/// FIELD_TYPE (one byte); the row count (int32); then per row each column's value in column
	/// order: an int32, a float32 or a string. BinaryDataReader reads the same layout.
	/// </summary>
	public class BinaryDataWriter : IDataWriter
	{
		public const string MAGIC = "TDT1";

		private string m_Path;

		public BinaryDataWriter(string path)
		{
			this.m_Path = path;
		}

		/// <summary>
		/// Each value must already hold its column's type (int, float or string, none null) and
		/// each row as many fields as the schema has columns. Anything else throws
		/// InvalidDataException before the file is touched.
		/// </summary>
		public void Write(Schema schema, List<Row> rows)
		{
			for (int i = 0; i < rows.Count; i++)
			{
				BinaryDataWriter.CheckRow(schema, rows[i], i + 1);
			}
			string folder = Path.GetDirectoryName(Path.GetFullPath(this.m_Path));
			Util.CreateDirectory(folder);
			using (FileStream stream = File.Create(this.m_Path))
			{
				using (BinaryWriter writer = new BinaryWriter(stream, new UTF8Encoding(false)))
				{
					writer.Write(Encoding.ASCII.GetBytes(MAGIC));
					writer.Write(schema.FieldNum);
					foreach (FieldDefine define in schema.m_Defines)
					{
						writer.Write(define.FieldName);
						writer.Write((byte)define.FieldType);
					}
					writer.Write(rows.Count);
					foreach (Row row in rows)
					{
						for (int i = 0; i < schema.FieldNum; i++)
						{
							object value = row.m_Fields[i].m_Value;
							switch (schema.m_Defines[i].FieldType)
							{
								case FIELD_TYPE.INT:
									writer.Write((int)value);
									break;
								case FIELD_TYPE.FLOAT:
									writer.Write((float)value);
									break;
								default:
									writer.Write((string)value);
									break;
							}
						}
					}
				}
			}
		}

		private static void CheckRow(Schema schema, Row row, int rowNumber)
		{
			if (row.m_Fields.Count != schema.FieldNum)
			{
				throw new InvalidDataException("Row " + rowNumber + " has " + row.m_Fields.Count + " fields; the table has " + schema.FieldNum + " columns.");
			}
			for (int i = 0; i < schema.FieldNum; i++)
			{
				FieldDefine define = schema.m_Defines[i];
				object value = row.m_Fields[i] == null ? null : row.m_Fields[i].m_Value;
				bool ok;
				switch (define.FieldType)
				{
					case FIELD_TYPE.INT:
						ok = value is int;
						break;
					case FIELD_TYPE.FLOAT:
						ok = value is float;
						break;
					case FIELD_TYPE.STRING:
						ok = value is string;
						break;
					default:
						ok = false;
						break;
				}
				if (!ok)
				{
					throw new InvalidDataException("Row " + rowNumber + ", column " + define.FieldName + ": expected " + define.FieldType + ", got " + (value == null ? "null" : value.GetType().Name) + ".");
				}
			}
		}
	}
}
