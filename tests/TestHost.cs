using System;
using System.IO;
using System.Reflection;
using Tuner;
using Tuner.Event;
using UnityEngine;

/// <summary>Starts the game the way the example does, with fresh prefs and fresh singletons.</summary>
static class TestHost
{
	/// <summary>Replaces a Tuner singleton with a new one, so nothing is left from another test.</summary>
	public static T Fresh<T>() where T : new()
	{
		T fresh = new T();
		typeof(Singleton<T>).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, fresh);
		return fresh;
	}

	public static string TempDir() { return Path.Combine(Path.GetTempPath(), "gametests" + Guid.NewGuid().ToString("N")); }

	/// <summary>Boots with the prefs of that folder (fresh ones by default) and plays that long; the title shows at
	/// about 3.4 s and the ads answer from 5 s.</summary>
	public static StartUp Boot(float seconds, string dir = null)
	{
		Fresh<DataPool>();
		Fresh<TunerEventMgr>();
		Fresh<ObjectPool>();
		Program.Boot(dir ?? TempDir());
		Engine.Run(seconds);
		return StartUp.Instance;
	}

	public static void Cmd(params string[] lines) { Array.ForEach(lines, Program.Command); }
}
