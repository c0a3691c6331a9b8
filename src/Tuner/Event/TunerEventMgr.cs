using System.Collections.Generic;

namespace Tuner.Event
{
	public delegate void TunerEventCallBack(int id, object value);

	/// <summary>
	/// Listeners per event id, called with (id, value). Listeners registered for the scene, the default, are
	/// dropped by Clear; those registered with isSceneEvent false stay.
	/// </summary>
	public class TunerEventMgr : Singleton<TunerEventMgr>
	{
		class Listener
		{
			public TunerEventCallBack callBack;
			public bool isSceneEvent;
		}

		Dictionary<int, List<Listener>> mListeners = new Dictionary<int, List<Listener>>();

		public void addEventCallBack(int id, TunerEventCallBack callBack, bool isSceneEvent = true)
		{
			List<Listener> list = null;
			if (!this.mListeners.TryGetValue(id, out list))
			{
				list = new List<Listener>();
				this.mListeners.Add(id, list);
			}
			list.Add(new Listener { callBack = callBack, isSceneEvent = isSceneEvent });
		}

		public void removeEventListener(int id, TunerEventCallBack callBack)
		{
			List<Listener> list = null;
			if (this.mListeners.TryGetValue(id, out list))
			{
				list.RemoveAll(l => l.callBack == callBack);
			}
		}

		public void DispatchEvent(int id, object value)
		{
			List<Listener> list = null;
			if (this.mListeners.TryGetValue(id, out list))
			{
				// A listener may add or remove listeners while the event runs.
				foreach (Listener l in list.ToArray())
				{
					l.callBack(id, value);
				}
			}
		}

		public void Clear()
		{
			foreach (List<Listener> list in this.mListeners.Values)
			{
				list.RemoveAll(l => l.isSceneEvent);
			}
		}
	}
}
