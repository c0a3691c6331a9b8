// Stand-in for the engine's player loop, done by the host program: it keeps the scene's objects, calls the scripts'
// messages by name like the engine (Awake, OnEnable, Start, Update, FixedUpdate, OnDisable, OnDestroy, triggers),
// runs Invoke timers on game time, destroys at the end of the frame, loads scenes the host registered, serves
// Resources.Load from the prefabs and assets the host registered, and copies objects for Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every Step advances the clock by exactly this amount, whereas Unity's frame time varies
		/// with the real frame rate.
		/// </summary>
		public const float FrameTime = 0.02f;

		public static Action<string> Log = Console.WriteLine;
		public static readonly List<string> Errors = new List<string>();
		public static bool QuitRequested;

		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static readonly List<string> s_SceneOrder = new List<string>();
		static readonly List<KeyValuePair<Regex, Func<string, Object>>> s_Resources = new List<KeyValuePair<Regex, Func<string, Object>>>();
		static readonly Dictionary<string, Object> s_ResourceCache = new Dictionary<string, Object>();
		static readonly List<Timer> s_Timers = new List<Timer>();
		static readonly List<Action> s_Later = new List<Action>();
		static readonly List<Object> s_DestroyQueue = new List<Object>();
		static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		static int s_BuildingAsset;
		static bool s_BuildingScene;
		static readonly List<GameObject> s_SceneBuilt = new List<GameObject>();
		static string s_PendingScene;
		static float s_FixedAccumulator;
		static long s_TimerOrder;
		internal static string s_PersistentPath;

		class Timer
		{
			public float due;
			public long order;
			public MonoBehaviour owner;
			public string method;
			public Action action;
		}

		/// <summary>Forgets every object, scene, prefab, timer, input and clock; prefs load again from the folder.</summary>
		public static void Reset(string persistentDataPath = null)
		{
			// What scripts still hold from before compares equal to null, as after a restart.
			foreach (GameObject go in s_Objects)
			{
				foreach (Component c in go.m_Components)
				{
					c.m_Destroyed = true;
				}
				go.m_Destroyed = true;
			}
			s_Objects.Clear();
			s_Scenes.Clear();
			s_SceneOrder.Clear();
			s_Resources.Clear();
			s_ResourceCache.Clear();
			s_Timers.Clear();
			s_Later.Clear();
			s_DestroyQueue.Clear();
			s_PendingScene = null;
			s_FixedAccumulator = 0f;
			s_BuildingAsset = 0;
			s_BuildingScene = false;
			Errors.Clear();
			QuitRequested = false;
			Time.Reset();
			Input.Reset();
			s_PersistentPath = persistentDataPath;
			PlayerPrefs.Unload();
			RenderSettings.Reset();
			Physics.Reset();
			Social.Reset();
			AndroidJavaObject.Reset();
			MobileNativeDialog.Reset();
		}

		// ---- host: scenes, prefabs, frames ----

		public static void RegisterScene(string name, Action build)
		{
			if (!s_Scenes.ContainsKey(name))
			{
				s_SceneOrder.Add(name);
			}
			s_Scenes[name] = build;
		}

		public static void LoadScene(string name)
		{
			Action build;
			if (!s_Scenes.TryGetValue(name, out build))
			{
				LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			s_SceneBuilt.Clear();
			s_BuildingScene = true;
			try
			{
				build();
			}
			finally
			{
				s_BuildingScene = false;
			}
			foreach (GameObject go in s_SceneBuilt.ToArray())
			{
				if (go.transform.parent == null)
				{
					Activate(go);
				}
			}
			s_SceneBuilt.Clear();
		}

		public static void RegisterPrefab(string pathPattern, Action<GameObject> build)
		{
			RegisterResource(pathPattern, path =>
			{
				s_BuildingAsset++;
				try
				{
					GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
					build(go);
					return go;
				}
				finally
				{
					s_BuildingAsset--;
				}
			});
		}

		public static void RegisterAsset(string pathPattern, Func<string, Object> make) { RegisterResource(pathPattern, make); }

		static void RegisterResource(string pattern, Func<string, Object> make)
		{
			Regex regex = new Regex("^" + Regex.Escape(pattern).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase);
			s_Resources.Insert(0, new KeyValuePair<Regex, Func<string, Object>>(regex, make));
		}

		internal static Object LoadResource(string path)
		{
			string key = path.ToLowerInvariant();
			Object cached;
			if (s_ResourceCache.TryGetValue(key, out cached))
			{
				return cached;
			}
			Func<string, Object> make = null;
			foreach (KeyValuePair<Regex, Func<string, Object>> entry in s_Resources)
			{
				if (entry.Key.IsMatch(path))
				{
					make = entry.Value;
					break;
				}
			}
			// Unity's Resources.Load gives null for a path that has no asset. Here an unmatched
			// path still yields a new empty GameObject, so a null check on the result never fires.
			if (make == null)
			{
				// Missing art: a blank placeholder object.
				make = p =>
				{
					s_BuildingAsset++;
					try
					{
						return new GameObject(p.Substring(p.LastIndexOf('/') + 1));
					}
					finally
					{
						s_BuildingAsset--;
					}
				};
			}
			Object made = make(path);
			s_ResourceCache[key] = made;
			return made;
		}

		public static void Later(Action action) { s_Later.Add(action); }

		public static IEnumerable<GameObject> Objects { get { return s_Objects.ToArray(); } }

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !QuitRequested; i++)
			{
				Step();
			}
		}

		/// <summary>One frame: input, delivered messages, fixed steps and physics, Start, Update, timers, destroys, scene loads.</summary>
		public static void Step()
		{
			Time.Advance(FrameTime);
			Input.BeginFrame();
			Action[] later = s_Later.ToArray();
			s_Later.Clear();
			foreach (Action a in later)
			{
				Guard(a);
			}
			s_FixedAccumulator += Time.deltaTime;
			while (s_FixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
			{
				s_FixedAccumulator -= Time.fixedDeltaTime;
				foreach (Behaviour b in ActiveBehaviours())
				{
					// Unity runs Start before a script's first FixedUpdate. Here Start comes only
					// after the fixed steps, so a script skips FixedUpdate in the frame in which
					// it starts.
					if (b.m_Started && IsLive(b))
					{
						Call(b, "FixedUpdate");
					}
				}
				Physics.Step(Time.fixedDeltaTime);
			}
			for (int pass = 0; pass < 10; pass++)
			{
				List<Behaviour> starting = new List<Behaviour>();
				foreach (Behaviour b in ActiveBehaviours())
				{
					if (!b.m_Started && b.m_Awoken)
					{
						starting.Add(b);
					}
				}
				if (starting.Count == 0)
				{
					break;
				}
				foreach (Behaviour b in starting)
				{
					if (!b.m_Started && IsLive(b))
					{
						b.m_Started = true;
						// Start is invoked like any other method. A Start declared as IEnumerator
						// therefore only builds its iterator and its body never runs, whereas
						// Unity runs it as a coroutine.
						Call(b, "Start");
					}
				}
			}
			foreach (Behaviour b in ActiveBehaviours())
			{
				if (b.m_Started && IsLive(b))
				{
					Call(b, "Update");
				}
			}
			RunTimers();
			EndOfFrame();
			Input.EndFrame();
		}

		/// <summary>Tells every active script that the application gained or lost focus.</summary>
		public static void Focus(bool focus)
		{
			foreach (Behaviour b in ActiveBehaviours())
			{
				Call(b, "OnApplicationFocus", focus);
			}
		}

		public static void Shutdown() { PlayerPrefs.Save(); }

		// ---- lifecycle ----

		static bool IsLive(Behaviour b) { return !b.m_Destroyed && b.enabled && b.m_GameObject.activeInHierarchy; }

		static List<Behaviour> ActiveBehaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.m_Components)
				{
					Behaviour b = c as Behaviour;
					if (b != null && b.enabled && !b.m_Destroyed)
					{
						list.Add(b);
					}
				}
			}
			return list;
		}

		internal static void Register(GameObject go)
		{
			if (s_BuildingAsset > 0)
			{
				go.m_IsAsset = true;
				return;
			}
			s_Objects.Add(go);
			if (s_BuildingScene)
			{
				s_SceneBuilt.Add(go);
			}
		}

		static bool Deferred(GameObject go) { return go.m_IsAsset || (s_BuildingScene && s_SceneBuilt.Contains(go)); }

		internal static void OnComponentAdded(Component c)
		{
			if (c is Behaviour && !Deferred(c.m_GameObject) && c.m_GameObject.activeInHierarchy)
			{
				AwakeAndEnable((Behaviour)c);
			}
		}

		static void AwakeAndEnable(Behaviour b)
		{
			if (!b.m_Awoken)
			{
				b.m_Awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled && !b.m_OnEnableCalled && !b.m_Destroyed && b.m_GameObject.activeInHierarchy)
			{
				b.m_OnEnableCalled = true;
				Call(b, "OnEnable");
			}
		}

		/// <summary>Awake and OnEnable for an object that has just become active, and its active children.</summary>
		internal static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy || Deferred(go))
			{
				return;
			}
			foreach (Component c in go.m_Components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null && !b.m_Destroyed)
				{
					AwakeAndEnable(b);
				}
				if (!go.activeInHierarchy)
				{
					return;
				}
			}
			foreach (Transform child in go.transform.m_Children.ToArray())
			{
				Activate(child.m_GameObject);
			}
		}

		static void Deactivate(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.m_OnEnableCalled)
				{
					b.m_OnEnableCalled = false;
					Call(b, "OnDisable");
				}
			}
			foreach (Transform child in go.transform.m_Children.ToArray())
			{
				if (child.m_GameObject.m_ActiveSelf)
				{
					Deactivate(child.m_GameObject);
				}
			}
		}

		internal static void OnActiveChanged(GameObject go, bool wasActive)
		{
			if (Deferred(go))
			{
				return;
			}
			bool now = go.activeInHierarchy;
			if (now && !wasActive)
			{
				Activate(go);
			}
			else if (!now && wasActive)
			{
				Deactivate(go);
			}
		}

		internal static void OnParentChanged(GameObject go, bool wasActive) { OnActiveChanged(go, wasActive); }

		internal static void OnBehaviourEnabledChanged(Behaviour b)
		{
			if (b.m_GameObject == null || Deferred(b.m_GameObject) || !b.m_GameObject.activeInHierarchy)
			{
				return;
			}
			if (b.enabled)
			{
				AwakeAndEnable(b);
			}
			else if (b.m_OnEnableCalled)
			{
				b.m_OnEnableCalled = false;
				Call(b, "OnDisable");
			}
		}

		// ---- reflection calls ----

		static MethodInfo FindMethod(Type type, string name, int argCount, Type argType)
		{
			string key = type.FullName + "|" + name + "|" + argCount + "|" + (argType == null ? "" : argType.FullName);
			MethodInfo found;
			if (s_Methods.TryGetValue(key, out found))
			{
				return found;
			}
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
					{
						continue;
					}
					ParameterInfo[] ps = m.GetParameters();
					if (argCount < 0 && ps.Length <= 1)
					{
						found = m;
					}
					else if (ps.Length == argCount && (argCount == 0 || argType == null || ps[0].ParameterType.IsAssignableFrom(argType)))
					{
						found = m;
					}
					if (found != null)
					{
						break;
					}
				}
				if (found != null)
				{
					break;
				}
			}
			s_Methods[key] = found;
			return found;
		}

		static bool Call(Component target, string name, params object[] args)
		{
			MethodInfo m = FindMethod(target.GetType(), name, args.Length, args.Length > 0 && args[0] != null ? args[0].GetType() : null);
			if (m == null)
			{
				return false;
			}
			Invoke(target, m, args);
			return true;
		}

		static void Invoke(object target, MethodInfo m, object[] args)
		{
			try
			{
				m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException ?? e;
				LogError(inner.GetType().Name + ": " + inner.Message + " (in " + m.DeclaringType.Name + "." + m.Name + ")\n" + inner.StackTrace);
			}
		}

		static void Guard(Action a)
		{
			try
			{
				a();
			}
			catch (Exception e)
			{
				LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			}
		}

		/// <summary>
		/// Calls the method on every script of the active targets: a one-parameter method gets the value, a
		/// parameterless one is called without it.
		/// </summary>
		internal static void SendMessage(List<GameObject> targets, string methodName, object value, SendMessageOptions options)
		{
			int received = 0;
			foreach (GameObject go in targets)
			{
				// Messages are not sent to inactive objects.
				if (!go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.m_Components.ToArray())
				{
					if (!(c is MonoBehaviour) || c.m_Destroyed)
					{
						continue;
					}
					MethodInfo one = FindMethod(c.GetType(), methodName, 1, value == null ? null : value.GetType());
					if (one != null)
					{
						Invoke(c, one, new object[] { value });
						received++;
						continue;
					}
					MethodInfo zero = FindMethod(c.GetType(), methodName, 0, null);
					if (zero != null)
					{
						Invoke(c, zero, new object[0]);
						received++;
						continue;
					}
					if (FindMethod(c.GetType(), methodName, -1, null) != null)
					{
						LogError("Failed to call function " + methodName + " of class " + c.GetType().Name + ": the argument " + (value == null ? "null" : value.GetType().Name) + " does not fit its parameter");
						received++;
					}
				}
			}
			if (received == 0 && options == SendMessageOptions.RequireReceiver)
			{
				LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		// ---- timers ----

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
		{
			s_Timers.Add(new Timer { due = Time.time + delay, order = s_TimerOrder++, owner = owner, method = method });
		}

		internal static void AddTimer(float delay, Action action)
		{
			s_Timers.Add(new Timer { due = Time.time + delay, order = s_TimerOrder++, action = action });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			s_Timers.RemoveAll(t => t.owner == (object)owner && (method == null || t.method == method));
		}

		static void RunTimers()
		{
			List<Timer> due = s_Timers.FindAll(t => t.due <= Time.time + 1E-05f);
			due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.order.CompareTo(b.order));
			foreach (Timer t in due)
			{
				if (!s_Timers.Remove(t))
				{
					continue;
				}
				if (t.action != null)
				{
					Guard(t.action);
				}
				else if (!t.owner.m_Destroyed)
				{
					// An Invoke still fires after its object has been deactivated.
					MethodInfo m = FindMethod(t.owner.GetType(), t.method, 0, null);
					if (m == null)
					{
						LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
					}
					else
					{
						Invoke(t.owner, m, new object[0]);
					}
				}
			}
		}

		// ---- destroy, scenes ----

		internal static void Destroy(Object obj, float t)
		{
			if ((object)obj == null || obj.m_Destroyed)
			{
				return;
			}
			if (t > 0f)
			{
				AddTimer(t, () => Destroy(obj, 0f));
				return;
			}
			if (!s_DestroyQueue.Contains(obj))
			{
				s_DestroyQueue.Add(obj);
			}
		}

		internal static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go == null)
			{
				return;
			}
			if (go.transform.parent != null)
			{
				LogWarning("DontDestroyOnLoad only works for root GameObjects");
				return;
			}
			go.m_DontDestroy = true;
		}

		internal static void RequestLoad(string name) { s_PendingScene = name; }

		static void EndOfFrame()
		{
			while (s_DestroyQueue.Count > 0)
			{
				Object[] queue = s_DestroyQueue.ToArray();
				s_DestroyQueue.Clear();
				foreach (Object obj in queue)
				{
					DestroyNow(obj);
				}
			}
			if (s_PendingScene != null)
			{
				string name = s_PendingScene;
				s_PendingScene = null;
				foreach (GameObject go in s_Objects.ToArray())
				{
					if (go.transform.parent == null && !go.m_DontDestroy)
					{
						DestroyNow(go);
					}
				}
				LoadScene(name);
				int index = s_SceneOrder.IndexOf(name);
				foreach (Behaviour b in ActiveBehaviours())
				{
					Call(b, "OnLevelWasLoaded", index);
				}
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy)
				{
					Deactivate(go);
				}
				List<GameObject> tree = new List<GameObject>();
				GameObject.CollectTree(go, tree);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.m_Components.ToArray())
					{
						Behaviour b = c as Behaviour;
						if (b != null && b.m_Awoken)
						{
							Call(b, "OnDestroy");
						}
						c.m_Destroyed = true;
					}
					g.m_Destroyed = true;
					s_Objects.Remove(g);
					s_Timers.RemoveAll(t => t.owner != null && t.owner.m_GameObject == g);
				}
				if (go.transform.m_Parent != null)
				{
					go.transform.m_Parent.m_Children.Remove(go.transform);
				}
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp is Transform)
				{
					LogError("Can't destroy Transform component of '" + comp.name + "'.");
					return;
				}
				Behaviour b = comp as Behaviour;
				if (b != null && b.m_OnEnableCalled)
				{
					b.m_OnEnableCalled = false;
					Call(b, "OnDisable");
				}
				if (b != null && b.m_Awoken)
				{
					Call(b, "OnDestroy");
				}
				comp.m_Destroyed = true;
				comp.m_GameObject.m_Components.Remove(comp);
				return;
			}
			obj.m_Destroyed = true;
		}

		// ---- finding ----

		internal static GameObject Find(string name)
		{
			foreach (GameObject go in s_Objects)
			{
				// Only the whole name is matched. Unity's GameObject.Find also accepts a path with
				// '/' separators, which finds nothing here unless an object carries that exact
				// text as its name.
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		internal static GameObject[] FindWithTag(string tag)
		{
			// Any tag text is accepted, and an unknown one gives an empty array, unlike Unity,
			// which throws for a tag that is not defined.
			return s_Objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		internal static List<T> AllComponents<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject go in s_Objects)
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.m_Components)
				{
					if (c is T && !c.m_Destroyed)
					{
						list.Add((T)c);
					}
				}
			}
			return list;
		}

		// ---- Instantiate: a copy as the engine's serialization makes it ----

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			bool building = s_BuildingScene;
			s_BuildingScene = false;
			GameObject copy;
			try
			{
				copy = CloneTree(source, null, map);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
				{
					if (pair.Key is Component)
					{
						CopyFields(pair.Key, pair.Value, map);
					}
				}
			}
			finally
			{
				s_BuildingScene = building;
			}
			if (position.HasValue)
			{
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation.Value;
			}
			if (s_BuildingAsset == 0)
			{
				Activate(copy);
			}
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.m_ActiveSelf = source.m_ActiveSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null)
			{
				go.transform.m_Parent = parent;
				parent.m_Children.Add(go.transform);
			}
			foreach (Component c in source.m_Components)
			{
				if (c is Transform || c.m_Destroyed)
				{
					continue;
				}
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.m_GameObject = go;
				go.m_Components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in source.transform.m_Children)
			{
				CloneTree(child.m_GameObject, go.transform, map);
			}
			return go;
		}

		static readonly object Skip = new object();

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
					{
						continue;
					}
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
					{
						continue;
					}
					object value = CopyValue(f.GetValue(from), f.FieldType, map);
					if (value != Skip)
					{
						f.SetValue(to, value);
					}
				}
			}
		}

		static bool IsSerializableClass(Type type)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				if (t.Namespace != null && t.Namespace.StartsWith("System"))
				{
					return false;
				}
				if (t.IsDefined(typeof(SerializableAttribute), false))
				{
					return true;
				}
			}
			return false;
		}

		static object CopyValue(object value, Type declared, Dictionary<object, object> map)
		{
			if (value == null)
			{
				// Null stays null here. Unity's serialization gives a null field of a
				// [Serializable] class a new default instance in the copy.
				return null;
			}
			Type type = value.GetType();
			if (type.IsValueType || value is string)
			{
				return value;
			}
			object mapped;
			if (map.TryGetValue(value, out mapped))
			{
				return mapped;
			}
			if (value is Object)
			{
				return value;
			}
			if (value is Delegate)
			{
				return Skip;
			}
			if (type.IsArray)
			{
				Array source = (Array)value;
				Array copy = Array.CreateInstance(type.GetElementType(), source.Length);
				for (int i = 0; i < source.Length; i++)
				{
					object v = CopyValue(source.GetValue(i), type.GetElementType(), map);
					copy.SetValue(v == Skip ? null : v, i);
				}
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList source = (IList)value;
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in source)
				{
					object v = CopyValue(item, type.GetGenericArguments()[0], map);
					copy.Add(v == Skip ? null : v);
				}
				return copy;
			}
			if (IsSerializableClass(type))
			{
				object copy;
				try
				{
					copy = Activator.CreateInstance(type, true);
				}
				catch (MissingMethodException)
				{
					copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
				}
				// Recording the copy in map keeps an instance shared by two fields shared in the
				// clone. Unity's default serialization turns such shared plain-class references
				// into separate copies.
				map[value] = copy;
				CopyFields(value, copy, map);
				return copy;
			}
			return Skip;
		}

		// ---- log ----

		internal static void WriteLog(string line) { Log?.Invoke(line); }

		internal static void LogError(string message)
		{
			Errors.Add(message);
			WriteLog("Error: " + message);
		}

		internal static void LogWarning(string message) { WriteLog("Warning: " + message); }

		internal static string PersistentPath
		{
			get { return s_PersistentPath ?? Path.Combine(AppContext.BaseDirectory, "persistent"); }
		}
	}
}
