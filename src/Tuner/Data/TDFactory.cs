/*
 * Singleton factory that maps table files to their readers and writers. Every reader it returns is
 * a BinaryDataReader. A writer is chosen by file suffix, and only a ".byte" suffix gives one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Tuner.Data
{
    internal class TDFactory : Singleton<TDFactory>
    {
        private static Dictionary<string, int> s_column;

		public IDataReader GetDataReader(byte[] data, string fileName)
		{
			IDataReader reader = null;
			// fileName does not change the reader type: every call returns a BinaryDataReader.
			reader = new BinaryDataReader(data, fileName);
			return reader;
		}

		public string GetFileSuffix(E_DataFile_Type type)
		{
			switch (type)
			{
				case E_DataFile_Type.xls:
					return "xls";
				case E_DataFile_Type.binary:
					return "byte";
				default:
					return "byte";
			}
		}

		public IDataWriter GetDataWriter(string a_path)
		{
			// Suffix is the text after the first dot of the last path segment. "Data/item.byte"
			// gives "byte" and a BinaryDataWriter. "a.b.byte" gives "b" and null, and a name with
			// no dot throws IndexOutOfRangeException.
			var segments = a_path.Split('/');
			var fileName = segments[segments.Length - 1];
			var nameParts = fileName.Split('.');
			var suffix = nameParts[1];
			IDataWriter writer = null;
			switch (suffix)
			{
				case "byte":
					writer = new BinaryDataWriter(a_path);
				break;
                default:
					return null;
			}
			return writer;
		}


    }

}
