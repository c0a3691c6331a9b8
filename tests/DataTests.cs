/*
 * Checks that the packed tables load with the rows of their tab-separated sources and that rows
 * read by ID, by index and by field name. It also checks that the resource loader answers queued
 * requests with result codes on its next Update, and that a load group counts failures and reports
 * once. Finally, the version manifest must survive a write and a reread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Tuner;
using Tuner.Data;
using Tuner.Resource;
using UnityEngine;
using Xunit;
using static TestHost;

public class DataTests
{
	static readonly string Tables = Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "assets", "tables");

	static string BytesPath(string name)
	{
		char s = Path.DirectorySeparatorChar;
		// Gives a path that starts with a separator, such as /assets/bytes/audio.byte on Linux.
		// This is the form in which LocationHelper.GetLoadFileURL and LoadStaticData are given
		// paths here.
		return s + "assets" + s + "bytes" + s + name + ".byte";
	}

	/// <summary>The rows of a tab-separated source: line 1 names, line 2 types, then one row a line.</summary>
	static string[][] SourceRows(string name)
	{
		// Skip(2) drops the names and types lines. Blank lines are dropped too, so a trailing
		// newline is not counted as a row.
		return File.ReadAllLines(Path.Combine(Tables, name + ".tsv")).Skip(2).Where(l => l.Trim().Length > 0).Select(l => l.Split('\t')).ToArray();
	}

	static bool HasLevelMgr()
	{
		return Engine.Objects.Any(go => go.GetComponent<LevelMgr>() != null);
	}

	[Fact]
	public void BootLoadsEveryTableWithTheRowsOfItsSourceAndStarts()
	{
		Fresh<TDRoot>();
		Fresh<TResRoot>();
		Program.Boot(TempDir());
		Engine.Run(5f);
		string[] names = Directory.GetFiles(Tables, "*.tsv").Select(Path.GetFileNameWithoutExtension).ToArray();
		// The shipped set holds 29 sources, so adding or removing a table means changing this
		// count.
		Assert.Equal(29, names.Length);
		foreach (string name in names)
		{
			TDTable table = Singleton<TDRoot>.Instance.getTable(name);
			Assert.True(table != null, name + " not loaded");
			// Each table's RecordNum must equal the number of data rows in its source.
			Assert.True(SourceRows(name).Length == table.RecordNum, name + " has " + table.RecordNum + " rows");
		}
		Assert.True(StartUp.Instance.prepareUI.gameObject.activeSelf);
		Assert.True(HasLevelMgr());
	}

	[Fact]
	public void StructsComeByIdInFileOrderAndFieldsByName()
	{
		TDRoot root = Fresh<TDRoot>();
		root.Open(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "assets", "bytes", "character.byte")), "character");
		TDTable table = root.getTable("character");
		string[][] rows = SourceRows("character");

		// Columns are read by position in the source: 0 is the ID, 1 NameBak, 2 Name, 16 Thomas
		// and 23 LevelID. The float is parsed with the invariant culture so that a comma-decimal
		// locale does not misread it.
		TDStruct.character first = table.GetStruct<TDStruct.character>(int.Parse(rows[0][0]));
		Assert.Equal(rows[0][1], first.NameBak);
		Assert.Equal(int.Parse(rows[0][2]), first.Name);
		Assert.Equal(float.Parse(rows[0][16], System.Globalization.CultureInfo.InvariantCulture), first.Thomas);
		Assert.Equal(rows[0][23], first.LevelID);
		// An ID one past the largest answers null rather than throwing.
		Assert.Null(table.GetStruct<TDStruct.character>(rows.Max(r => int.Parse(r[0])) + 1));
		// GetAllStruct gives the rows in file order.
		Assert.Equal(rows.Select(r => int.Parse(r[0])), table.GetAllStruct<TDStruct.character>().Select(c => c.ID));

		Row second = table.m_Rows[1];
		// The same data is read by row index and by field name; column 5 is gold.
		Assert.Equal(int.Parse(rows[1][5]), second.GetField("gold").GetInt());
		Assert.Equal(rows[1][1], second.GetField("NameBak").GetString());
	}

	[Fact]
	public void AMissingFileOrUnknownTypeAnswersWithAnErrorCode()
	{
		TResRoot res = Fresh<TResRoot>();
		List<string> answers = new List<string>();
		ResourceCallback cb = (url, value, result, message, obj) => answers.Add(obj + " " + result + " " + (value == null) + " " + (message.Length > 0));
		res.AddRequest(LocationHelper.GetLoadFileURL(BytesPath("nosuchtable")), "bin", cb, "missing");
		res.AddRequest(LocationHelper.GetLoadFileURL(BytesPath("audio")), "nosuchtype", cb, "type");
		res.AddRequest(LocationHelper.GetLoadFileURL(BytesPath("audio")), "bin", cb, "good");
		// AddRequest only queues, so nothing is answered before Update.
		Assert.Empty(answers);
		res.Update();
		// One Update answers all three in the order they were added. A failure comes with a null
		// value and a message, a success with neither.
		Assert.Equal(new[]
		{
			"missing E_Resource_ErrorCode_LOAD_FAILED True True",
			"type E_Resource_ErrorCode_UNKNOWN_TYPE True True",
			"good E_Resource_ErrorCode_NO_ERROR False False",
		}, answers);
		// Answered requests leave the queue, so a second Update adds nothing.
		res.Update();
		Assert.Equal(3, answers.Count);
	}

	[Fact]
	public void OneMissingTableKeepsTheGameFromStarting()
	{
		Fresh<TDRoot>();
		Fresh<TResRoot>();
		Program.Boot(TempDir());
		// A request for a table that does not exist is added to the boot's loads.
		StartUp.Instance.LoadStaticData(BytesPath("nosuchtable"), "nosuchtable");
		Engine.Run(6f);
		Assert.NotNull(Singleton<TDRoot>.Instance.getTable("Enemy"));
		Assert.Null(Singleton<TDRoot>.Instance.getTable("nosuchtable"));
		// Loading still counts as done and the other tables are there. Yet the title screen stays
		// hidden behind the loading screen, and no LevelMgr is made.
		Assert.True(StartUp.Instance.isLevelLoaded);
		Assert.False(StartUp.Instance.prepareUI.gameObject.activeSelf);
		Assert.True(StartUp.Instance.loadingUI.activeSelf);
		Assert.False(HasLevelMgr());
	}

	[Fact]
	public void AGroupRunsOnStartCountsFailuresAndCallsBackOnceAllAreDone()
	{
		TResRoot res = Fresh<TResRoot>();
		ResourceGroupMgr groups = Fresh<ResourceGroupMgr>();
		List<GroupProgress> done = new List<GroupProgress>();
		List<string> items = new List<string>();
		ResourceCallback item = (url, value, result, message, obj) => items.Add(obj + " " + result + " " + (value is byte[]));
		groups.addGroup("g", p => done.Add(p));
		groups.addRequest("g", LocationHelper.GetLoadFileURL(BytesPath("style")), "bin", item, "good");
		groups.addRequest("g", LocationHelper.GetLoadFileURL(BytesPath("nosuchtable")), "bin", item, "missing");
		// Requests added to a group wait for Start, so this Update answers none of them.
		res.Update();
		Assert.Empty(items);
		Assert.Equal(0, groups.Progress("g").processed);

		groups.Start("g");
		res.Update();
		res.Update();
		Assert.Equal(new[] { "good E_Resource_ErrorCode_NO_ERROR True", "missing E_Resource_ErrorCode_LOAD_FAILED False" }, items);
		// The group callback comes once, after both requests, with the failure counted rather than
		// thrown.
		GroupProgress progress = Assert.Single(done);
		Assert.Equal(2, progress.count);
		Assert.Equal(2, progress.processed);
		Assert.Equal(1, progress.errorNumber);
		Assert.Equal(1, groups.Progress("g").errorNumber);
	}

	[Fact]
	public void VersionManifestReadsAndWritesBackTheSameEntries()
	{
		// 5000000000 is above the int range, so size must be read as a long.
		VersionInfo info = new VersionInfo("{\"assets\":[{\"subpath\":\"bytes/a.byte\",\"md5\":\"0f3a\",\"size\":12}," +
			"{\"subpath\":\"bytes/b.byte\",\"md5\":\"9c1d\",\"size\":5000000000}]}");
		Assert.Equal(2, info.infos.Count);
		Assert.Equal("0f3a", info.infos["bytes/a.byte"].md5);
		Assert.Equal(5000000000L, info.infos["bytes/b.byte"].size);

		// Serializing and then parsing again must give the same keys, md5 and size.
		VersionInfo back = new VersionInfo(info.Serialize());
		Assert.Equal(info.infos.Keys, back.infos.Keys);
		Assert.All(info.infos.Values, i => Assert.True(i.md5 == back.infos[i.subPath].md5 && i.size == back.infos[i.subPath].size));
	}
}
