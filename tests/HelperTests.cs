/*
 * Covers the small helpers: time and URL strings, a Y-axis point rotation, a child search,
 * file-path splitting and listing, and the MiniJSON extensions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using XUPorterJSON;
using Xunit;

// The engine stand-in is one static world: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GUtilTests
{
	[Fact]
	public void TimeStringsLeaveOutZeroPartsAndRoundTrip()
	{
		// Substring(1) drops the one-digit count to leave each unit's suffix. So 125000 ms reads
		// 2, then the minute suffix, then 5, then the second suffix. Under a second, as with 999
		// ms, the string is empty.
		string minute = GUtil.ConvertTimeToString(60000).Substring(1);
		string second = GUtil.ConvertTimeToString(1000).Substring(1);
		Assert.Equal("2" + minute + "5" + second, GUtil.ConvertTimeToString(125000));
		Assert.Equal("", GUtil.ConvertTimeToString(999));
		DateTime now = new DateTime(2026, 12, 14, 10, 30, 0, DateTimeKind.Utc);
		Assert.Equal(now, GUtil.GetTimeFromBinaryString(GUtil.GetTimeBinaryString(now)));
	}

	[Fact]
	public void UrlEncodeEscapesEveryByteInLowerCase()
	{
		// Every byte is escaped, letters too, in lower-case hex: A is %41, the newline %0a and z
		// %7a. Null gives an empty string.
		Assert.Equal("%41%0a%7a", GUtil.UrlEncode("A\nz"));
		Assert.Equal("", GUtil.UrlEncode(null));
	}

	[Fact]
	public void PointRotatesAboutTheYAxis()
	{
		// The point (1, 0), turned 90 degrees, lands on (0, -1) to four places.
		Vector3 p = GUtil.pointYaxisRotate(1f, 0f, 90f);
		Assert.Equal(0f, p.x, 4);
		Assert.Equal(-1f, p.z, 4);
	}

	[Fact]
	public void FindGameObjectInChildrenSearchesDepthFirstIncludingInactive()
	{
		Engine.Reset(Path.GetTempPath());
		GameObject root = new GameObject("root");
		GameObject a = new GameObject("a");
		a.transform.parent = root.transform;
		GameObject deep = new GameObject("x");
		deep.transform.parent = a.transform;
		GameObject later = new GameObject("x");
		later.transform.parent = root.transform;
		a.SetActive(false);
		// The x under the inactive a comes before the later sibling x. So the search goes depth
		// first and does not skip inactive objects.
		Assert.Same(deep, GUtil.FindGameObjectInChildren("x", root.transform));
		Assert.Null(GUtil.FindGameObjectInChildren("missing", root.transform));
	}
}

public class DataUtilTests
{
	[Fact]
	public void FileNameAndSuffixSplitOnEitherSlash()
	{
		// The name stops at the first dot and the suffix starts after the last one. With no dot,
		// the suffix is the whole name.
		Assert.Equal("c", Tuner.Data.Util.GetFileName("a\\b/c.tar.gz"));
		Assert.Equal("gz", Tuner.Data.Util.GetFileSuffix("a\\b/c.tar.gz"));
		Assert.Equal("noext", Tuner.Data.Util.GetFileSuffix("dir/noext"));
	}

	[Fact]
	public void AllFilePathGoesOneFolderDeepWhenRecursive()
	{
		string dir = Path.Combine(Path.GetTempPath(), "util" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(dir, "sub", "deeper"));
		File.WriteAllText(Path.Combine(dir, "a.txt"), "");
		File.WriteAllText(Path.Combine(dir, "b.TXT"), "");
		File.WriteAllText(Path.Combine(dir, "sub", "c.txt"), "");
		File.WriteAllText(Path.Combine(dir, "sub", "deeper", "d.txt"), "");
		// b.TXT is not counted, so the suffix match is case-sensitive.
		Assert.Single(Tuner.Data.Util.GetAllFilePath(dir, "txt", false));
		string[] found = Tuner.Data.Util.GetAllFilePath(dir, "txt", true);
		// The recursive search adds sub/c.txt but not sub/deeper/d.txt: it goes one folder deep
		// and writes forward slashes in the path.
		Assert.Equal(2, found.Length);
		Assert.Contains(found, f => f.EndsWith("sub/c.txt"));
		Directory.Delete(dir, true);
	}
}

public class MiniJsonExtensionTests
{
	[Fact]
	public void HashtableRoundTripsAndWrongShapesGiveNull()
	{
		Hashtable table = new Hashtable { { "name", "x" }, { "list", new ArrayList { 1, "two" } } };
		Hashtable back = table.toJson().hashtableFromJson();
		Assert.Equal("x", back["name"]);
		Assert.Equal("two", ((ArrayList)back["list"])[1]);
		Assert.Equal("{\"k\":\"v\"}", new Dictionary<string, string> { { "k", "v" } }.toJson());
		// Text of the wrong shape gives null: an array read as a Hashtable, or an object read as
		// an ArrayList.
		Assert.Null("[1,2]".hashtableFromJson());
		Assert.Equal(2, "[1,2]".arrayListFromJson().Count);
		Assert.Null("{}".arrayListFromJson());
	}
}
