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
		/// Takes the text before the first dot of the last segment and accepts either slash, so
		/// "a\b/c.tar.gz" gives "c".
		/// </summary>
		public static string GetFileName(string path)
		{
			path = path.Replace("\\", "/");
			string[] array = path.Split(new char[]
			{
				'/'
			});
			string text = array[array.Length - 1];
			string[] array2 = text.Split(new char[]
			{
				'.'
			});
			return array2[0];
		}

		/// <summary>
		/// Takes the text after the last dot, so "c.tar.gz" gives "gz". A name with no dot is
		/// returned whole.
		/// </summary>
		public static string GetFileSuffix(string path)
		{
			path = path.Replace("\\", "/");
			string[] array = path.Split(new char[]
			{
				'/'
			});
			string text = array[array.Length - 1];
			string[] array2 = text.Split(new char[]
			{
				'.'
			});
			return array2[array2.Length - 1];
		}

		public static string[] GetAllFilePath(string folder, string a_suffix, bool recursive)
		{
			List<string> list = new List<string>();
			List<string> list2 = new List<string>();
			list.Add(folder);
			// Recursive mode adds only the immediate subfolders, not deeper levels.
			if (recursive)
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(folder);
				DirectoryInfo[] directories = directoryInfo.GetDirectories();
				foreach (DirectoryInfo directoryInfo2 in directories)
				{
					list.Add(directoryInfo2.FullName);
				}
			}
			using (List<string>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string path = enumerator.Current;
					DirectoryInfo directoryInfo3 = new DirectoryInfo(path);
					FileInfo[] files = directoryInfo3.GetFiles();
					foreach (FileInfo fileInfo in files)
					{
						string text = fileInfo.FullName;
						string text2 = Util.GetFileSuffix(text);
						// The comparison is exact and case-sensitive, and the suffix has no dot,
						// as in "txt" rather than ".txt".
						if (text2 == a_suffix)
						{
							text = text.Replace("\\", "/");
							list2.Add(text);
						}
					}
				}
			}
			return list2.ToArray();
		}
	}
}
