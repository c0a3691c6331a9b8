/*
 * Checks the event manager's rules for dispatch, removal and Clear, and that ids from several
 * event enums share values. It also checks that the object pool hides parked objects and hands
 * them out shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Tuner;
using Tuner.Event;
using UnityEngine;
using Xunit;
using static TestHost;

public class EventTests
{

	[Fact]
	public void DispatchReachesThatIdOnlyAndClearKeepsListenersRegisteredWithFalse()
	{
		TunerEventMgr events = Fresh<TunerEventMgr>();
		List<string> heard = new List<string>();
		TunerEventCallBack scene = (id, value) => heard.Add("scene " + id + " " + value);
		TunerEventCallBack kept = (id, value) => heard.Add("kept " + id + " " + value);
		TunerEventCallBack other = (id, value) => heard.Add("other " + id + " " + value);
		events.addEventCallBack(1, scene);
		// Registered with false, this listener outlives Clear; the two registered without the
		// argument do not.
		events.addEventCallBack(1, kept, false);
		events.addEventCallBack(2, other);

		events.DispatchEvent(1, "v");
		// Dispatch reaches each listener of id 1, in the order they were added, and none of id 2.
		Assert.Equal(new[] { "scene 1 v", "kept 1 v" }, heard);

		heard.Clear();
		events.removeEventListener(1, scene);
		events.DispatchEvent(1, 7);
		Assert.Equal(new[] { "kept 1 7" }, heard);

		heard.Clear();
		events.addEventCallBack(1, scene);
		events.Clear();
		events.DispatchEvent(1, null);
		events.DispatchEvent(2, null);
		// A null value appears as an empty string after the id.
		Assert.Equal(new[] { "kept 1 " }, heard);
	}

	[Fact]
	public void IdsThatNameOneEventMeet()
	{
		Assert.Equal(tEventType.On_TD_Loaded, Game_Event.Event_MainUI_Exit);
		Assert.Equal(tEventType.On_TD_Loaded, (int)TunerEventType.PlayerStart);
		Assert.Equal(4, tEventType.On_TD_Loaded);
		Assert.Equal((int)TnEventConst.E_电压改变, (int)TunerEventType.StyleChanged);
	}

	[Fact]
	public void ThePoolParksObjectsHiddenAndHandsThemOutShown()
	{
		Engine.Reset(Path.Combine(Path.GetTempPath(), "eventtests" + Guid.NewGuid().ToString("N")));
		ObjectPool pool = Fresh<ObjectPool>();
		GameObject piece = new GameObject("piece");
		pool.Add("group", piece);
		Assert.False(piece.activeSelf);
		Assert.Equal("ObjectPool", piece.transform.parent.name);
		piece.SetActive(true);
		// Reactivated while parked, the object is hidden again at the next Step.
		Engine.Step();
		Assert.False(piece.activeSelf);
		Assert.Same(piece, pool.Get("group"));
		// Get hands the object out at once but shows and detaches it only on the next Step. The
		// group is then empty, so another Get gives null.
		Engine.Step();
		Assert.True(piece.activeSelf);
		Assert.Null(piece.transform.parent);
		Assert.Null(pool.Get("group"));

		// Handed out for a prefab path, it goes where it is asked for.
		pool.Add("group", piece);
		Quaternion turn = Quaternion.AngleAxis(90f, Vector3.up);
		// InstancePrefab takes the object from the pool by the same name and sets its position and
		// rotation.
		Assert.Same(piece, ObjectPool.InstancePrefab("group", new Vector3(1f, 2f, 3f), turn));
		Assert.Equal(new Vector3(1f, 2f, 3f), piece.transform.position);
		Assert.Equal(turn, piece.transform.rotation);
	}
}
