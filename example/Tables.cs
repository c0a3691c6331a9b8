/*
 * Converts every .tsv table in one folder into a .byte file in another, one file at a time in
 * ordinal name order. For each source, Read turns the two header lines into a Schema and each data
 * line into a Row of typed Fields, and BinaryDataWriter then writes both out. Read checks the
 * column counts and type names, and Parse converts each cell. The first malformed cell or line
 * stops the whole run with a FormatException that names the file, line and column, while the files
 * already written stay on disk.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Tuner.Data;

/// <summary>
/// Writes the game's table files from their tab-separated sources with the game's own
/// BinaryDataWriter. A source "name.tsv" holds, one a line: the column names, the column types
/// (int, float or string), then one row per line; it becomes "name.byte". Blank lines are
/// skipped; a text value cannot hold a tab or a line break.
/// </summary>
public static class Tables
{
	public static void Write(string tsvFolder, string byteFolder)
	{
		string[] sources = Directory.GetFiles(tsvFolder, "*.tsv");
		// GetFiles returns files in no fixed order, so sorting them ordinally keeps the conversion
		// order and the console output the same on every machine.
		Array.Sort(sources, StringComparer.Ordinal);
		if (sources.Length == 0)
		{
			throw new FileNotFoundException("No .tsv tables in " + tsvFolder);
		}
		foreach (string source in sources)
		{
			string name = Path.GetFileNameWithoutExtension(source);
			Schema schema;
			List<Row> rows = Read(source, out schema);
			new BinaryDataWriter(Path.Combine(byteFolder, name + ".byte")).Write(schema, rows);
			Console.WriteLine(name + ".byte: " + schema.FieldNum + " columns, " + rows.Count + " rows");
		}
	}

	private static List<Row> Read(string source, out Schema schema)
	{
		string[] lines = File.ReadAllLines(source);
		string fileName = Path.GetFileName(source);
		if (lines.Length < 2)
		{
			throw new FormatException(fileName + ": needs a line of column names and a line of types.");
		}
		string[] names = lines[0].Split('\t');
		string[] types = lines[1].Split('\t');
		if (types.Length != names.Length)
		{
			throw new FormatException(fileName + " line 2: " + types.Length + " types for " + names.Length + " columns.");
		}
		schema = new Schema();
		for (int i = 0; i < names.Length; i++)
		{
			FIELD_TYPE type;
			// Enum.TryParse also accepts numeric text such as "7", so IsDefined rejects any number
			// that is not a FIELD_TYPE member; matching ignores case, so "Int" and "INT" both
			// parse.
			if (!Enum.TryParse(types[i], true, out type) || !Enum.IsDefined(typeof(FIELD_TYPE), type))
			{
				throw new FormatException(fileName + " line 2: unknown type '" + types[i] + "' (int, float or string).");
			}
			schema.AddDefine(names[i], type);
		}
		List<Row> rows = new List<Row>();
		for (int n = 2; n < lines.Length; n++)
		{
			if (lines[n].Trim().Length == 0)
			{
				continue;
			}
			string[] cells = lines[n].Split('\t');
			if (cells.Length != names.Length)
			{
				throw new FormatException(fileName + " line " + (n + 1) + ": " + cells.Length + " cells for " + names.Length + " columns.");
			}
			Row row = new Row(schema);
			for (int i = 0; i < cells.Length; i++)
			{
				row.m_Fields.Add(new Field(Parse(cells[i], schema.m_Defines[i].FieldType, fileName + " line " + (n + 1) + ", " + names[i])));
			}
			rows.Add(row);
		}
		return rows;
	}

	private static object Parse(string cell, FIELD_TYPE type, string where)
	{
		switch (type)
		{
			case FIELD_TYPE.INT:
				int i;
				if (!int.TryParse(cell, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
				{
					throw new FormatException(where + ": '" + cell + "' is not an int.");
				}
				return i;
			case FIELD_TYPE.FLOAT:
				float f;
				if (!float.TryParse(cell, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
				{
					throw new FormatException(where + ": '" + cell + "' is not a float.");
				}
				return f;
			default:
				// Any type that is neither INT nor FLOAT keeps the raw cell text, untrimmed.
				return cell;
		}
	}
}
