/*
 * Static file helpers: directory creation, splitting a path into name and suffix, and a
 * suffix-filtered file listing that reuses GetFileSuffix.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Tuner.Data
{
	public class Util
	{
		public Util()
		{
		}

		/// <summary>
		/// Creates the folder only if it is missing and returns the same path string.
		/// </summary>
		public static string CreateDirectory(string localPath)
		{
			string text = localPath;
			if (!Directory.Exists(text))
			{
				Directory.CreateDirectory(text);
			}
			return text;
		}

		/// <summary>
		/// Returns the text before the first dot of the last path segment, so "a\b\c.tar.gz" gives
		/// "c".
		/// </summary>
		public static string GetFileName(string path)
		{
			path = path.Replace("\\", "/");
			string[] segments = path.Split(new char[]
			{
				'/'
			});
			string fileName = segments[segments.Length - 1];
			string[] nameParts = fileName.Split(new char[]
			{
				'.'
			});
			return nameParts[0];
		}

		/// <summary>
		/// Returns the text after the last dot, without the dot: "c.tar.gz" gives "gz", and a name
		/// with no dot comes back whole.
		/// </summary>
		public static string GetFileSuffix(string path)
		{
			path = path.Replace("\\", "/");
			string[] segments = path.Split(new char[]
			{
				'/'
			});
			string fileName = segments[segments.Length - 1];
			string[] nameParts = fileName.Split(new char[]
			{
				'.'
			});
			return nameParts[nameParts.Length - 1];
		}

		public static string[] GetAllFilePath(string folder, string a_suffix, bool recursive)
		{
			List<string> folders = new List<string>();
			List<string> filePaths = new List<string>();
			folders.Add(folder);
			// When recursive is set, only the direct subdirectories of folder are added, not their
			// children.
			if (recursive)
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(folder);
				DirectoryInfo[] directories = directoryInfo.GetDirectories();
				foreach (DirectoryInfo subDirectory in directories)
				{
					folders.Add(subDirectory.FullName);
				}
			}
			using (List<string>.Enumerator enumerator = folders.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string path = enumerator.Current;
					DirectoryInfo directory = new DirectoryInfo(path);
					FileInfo[] files = directory.GetFiles();
					foreach (FileInfo fileInfo in files)
					{
						string filePath = fileInfo.FullName;
						string suffix = Util.GetFileSuffix(filePath);
						// The comparison is exact and case-sensitive with no dot, so pass "txt",
						// not ".txt" or "TXT".
						if (suffix == a_suffix)
						{
							filePath = filePath.Replace("\\", "/");
							filePaths.Add(filePath);
						}
					}
				}
			}
			return filePaths.ToArray();
		}
	}
}
