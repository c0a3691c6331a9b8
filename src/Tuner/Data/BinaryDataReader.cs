/*
 * Parses a table file held entirely in memory into a Schema and a list of Rows. GetSchema and
 * GetRows both call Load, which runs Read once and caches its result, so later calls return the
 * same objects. Read checks the magic text, reads the column count and each column's name and type
 * byte, then the row count, and then every cell in column order; at the end it requires that no
 * bytes are left over. Load turns end-of-stream, format and argument errors into
 * InvalidDataException carrying the file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tuner.Data
{
	/// <summary>
	/// Reads a table written by BinaryDataWriter (see there for the layout). The whole file is
	/// parsed on the first GetSchema or GetRows call. Ints are boxed as int, floats as float and
	/// strings as string, the types Field unboxes. A file that is not a table, is cut short or
	/// has bytes left over throws InvalidDataException naming the file.
	/// </summary>
	public class BinaryDataReader : IDataReader
	{
		private byte[] m_Data;

		private string m_FileName;

		private Schema m_Schema;

		private List<Row> m_Rows;

		public BinaryDataReader(byte[] data, string fileName)
		{
			this.m_Data = data;
			this.m_FileName = fileName;
		}

		public Schema GetSchema()
		{
			this.Load();
			return this.m_Schema;
		}

		public List<Row> GetRows()
		{
			this.Load();
			return this.m_Rows;
		}

		private void Load()
		{
			// m_Schema is set only at the end of a Read that succeeds, so a failed Load leaves it
			// null, and the next call parses the data again and throws again.
			if (this.m_Schema != null)
			{
				return;
			}
			if (this.m_Data == null)
			{
				throw new InvalidDataException("Table " + this.m_FileName + ": no data.");
			}
			try
			{
				using (MemoryStream stream = new MemoryStream(this.m_Data, false))
				{
					using (BinaryReader reader = new BinaryReader(stream, new UTF8Encoding(false)))
					{
						this.Read(reader, stream);
					}
				}
			}
			catch (EndOfStreamException)
			{
				throw new InvalidDataException("Table " + this.m_FileName + ": the file ends early.");
			}
			catch (FormatException)
			{
				throw new InvalidDataException("Table " + this.m_FileName + ": a text value is damaged.");
			}
			catch (ArgumentException e)
			{
				throw new InvalidDataException("Table " + this.m_FileName + ": " + e.Message);
			}
		}

		private void Read(BinaryReader reader, MemoryStream stream)
		{
			byte[] magic = reader.ReadBytes(BinaryDataWriter.MAGIC.Length);
			if (Encoding.ASCII.GetString(magic) != BinaryDataWriter.MAGIC)
			{
				throw new InvalidDataException("Table " + this.m_FileName + ": not a table file.");
			}
			Schema schema = new Schema();
			int fieldNum = reader.ReadInt32();
			if (fieldNum < 0)
			{
				throw new InvalidDataException("Table " + this.m_FileName + ": bad column count " + fieldNum + ".");
			}
			for (int i = 0; i < fieldNum; i++)
			{
				string fieldName = reader.ReadString();
				FIELD_TYPE fieldType = (FIELD_TYPE)reader.ReadByte();
				if (!Enum.IsDefined(typeof(FIELD_TYPE), fieldType))
				{
					throw new InvalidDataException("Table " + this.m_FileName + ", column " + fieldName + ": unknown type " + (int)fieldType + ".");
				}
				schema.AddDefine(fieldName, fieldType);
			}
			int rowNum = reader.ReadInt32();
			if (rowNum < 0)
			{
				throw new InvalidDataException("Table " + this.m_FileName + ": bad row count " + rowNum + ".");
			}
			List<Row> rows = new List<Row>();
			for (int r = 0; r < rowNum; r++)
			{
				Row row = new Row(schema);
				for (int i = 0; i < fieldNum; i++)
				{
					object value;
					switch (schema.m_Defines[i].FieldType)
					{
						case FIELD_TYPE.INT:
							value = reader.ReadInt32();
							break;
						case FIELD_TYPE.FLOAT:
							value = reader.ReadSingle();
							break;
						default:
							// Strings use BinaryReader's length-prefixed UTF-8 form. A damaged
							// length that runs past the end throws EndOfStreamException, which
							// Load catches.
							value = reader.ReadString();
							break;
					}
					row.m_Fields.Add(new Field(value));
				}
				rows.Add(row);
			}
			// The position check catches counts that are too small. For example, a file whose
			// rowNum says 2 but which holds three rows parses cleanly here, yet leaves bytes
			// behind.
			if (stream.Position != stream.Length)
			{
				throw new InvalidDataException("Table " + this.m_FileName + ": " + (stream.Length - stream.Position) + " bytes after the last row.");
			}
			this.m_Schema = schema;
			this.m_Rows = rows;
		}
	}
}
