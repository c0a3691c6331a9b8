// The start: does the engine's part. It builds the boot scene and registers the "Game" scene and the prefabs as blank
// placeholders (Scenes.cs, Prefabs.cs), runs frames at a fixed step and reads commands from standard input, one a line,
// until the input ends:
//   wait S                       play S seconds
//   key K / hold K S             press a key (A, D, Escape, ...) / hold it for S seconds
//   touch left|right|both        a tap on that half of the screen
//   click Component.Method [arg] a button press: calls that public method on the active component of that type
//   answer yes|no                answers the open native dialog
//   focus on|off                 the application gains or loses focus
//   scroll V                     drags the active scroll view's horizontal scrollbar to V (0 to 1)
//   show                         prints the active screens, every active Text's text, and score, gold and best
// `dotnet run --project example -- tables` writes the data tables instead (Tables.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length > 0 && args[0] == "tables")
		{
			Tables.Write("src/StreamingAssets/assets/tables", "src/StreamingAssets/assets/bytes");
			return 0;
		}
		Boot(null);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length > 0)
			{
				Console.WriteLine("> " + line.Trim());
				Command(line);
			}
		}
		Engine.Shutdown();
		return 0;
	}

	/// <summary>Registers the placeholders and loads the boot scene; prefs live in persistentDataPath.</summary>
	public static void Boot(string persistentDataPath)
	{
		Engine.Reset(persistentDataPath);
		Prefabs.Register();
		Scenes.Register();
		Engine.LoadScene("Boot");
	}

	public static void Command(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (words[0])
		{
			case "wait":
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "key":
				Input.PressKey(ParseKey(words[1]));
				Engine.Step();
				break;
			case "hold":
				Input.HoldKey(ParseKey(words[1]), true);
				Engine.Run(float.Parse(words[2], CultureInfo.InvariantCulture));
				Input.HoldKey(ParseKey(words[1]), false);
				Engine.Step();
				break;
			case "touch":
				Touch(words[1]);
				break;
			case "click":
				Click(words[1], words.Length > 2 ? words[2] : null);
				Engine.Step();
				break;
			case "answer":
				if (MobileNativeDialog.Open != null)
				{
					MobileNativeDialog.Open.Answer(words[1] == "yes" ? MNDialogResult.YES : MNDialogResult.NO);
				}
				Engine.Step();
				break;
			case "focus":
				Engine.Focus(words[1] == "on");
				Engine.Step();
				break;
			case "scroll":
				Scroll(float.Parse(words[1], CultureInfo.InvariantCulture));
				Engine.Step();
				break;
			case "show":
				Console.WriteLine(Show());
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	static KeyCode ParseKey(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

	static void Touch(string side)
	{
		List<UnityEngine.Touch> touches = new List<UnityEngine.Touch>();
		if (side == "left" || side == "both")
		{
			touches.Add(new UnityEngine.Touch { position = new Vector2(Screen.width * 0.25f, Screen.height * 0.5f), phase = TouchPhase.Began });
		}
		if (side == "right" || side == "both")
		{
			touches.Add(new UnityEngine.Touch { position = new Vector2(Screen.width * 0.75f, Screen.height * 0.5f), phase = TouchPhase.Began });
		}
		Input.SetTouches(touches.ToArray());
		Engine.Step();
		Input.SetTouches(touches.Select(t => new UnityEngine.Touch { position = t.position, phase = TouchPhase.Ended }).ToArray());
		Engine.Step();
	}

	/// <summary>Drags the active scroll view's horizontal scrollbar to that value (0 to 1).</summary>
	static void Scroll(float value)
	{
		ScrollRect scroll = Engine.Objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<ScrollRect>()).FirstOrDefault(s => s != null);
		if (scroll == null)
		{
			Console.WriteLine("no active scroll view");
			return;
		}
		scroll.horizontalScrollbar.value = value;
	}

	/// <summary>Calls the public method on the first active component of that type, as its button would.</summary>
	public static void Click(string target, string arg)
	{
		string typeName = target.Substring(0, target.LastIndexOf('.'));
		string methodName = target.Substring(target.LastIndexOf('.') + 1);
		Type type = typeof(StartUp).Assembly.GetType(typeName) ?? typeof(GameObject).Assembly.GetType(typeName);
		if (type == null)
		{
			Console.WriteLine("no component type " + typeName);
			return;
		}
		MethodInfo getComponent = typeof(GameObject).GetMethod("GetComponent", Type.EmptyTypes).MakeGenericMethod(type);
		object component = Engine.Objects.Where(go => go.activeInHierarchy).Select(go => getComponent.Invoke(go, null)).FirstOrDefault(c => c != null && ((Behaviour)c).enabled);
		if (component == null)
		{
			Console.WriteLine("no active " + typeName);
			return;
		}
		MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (arg == null ? 0 : 1));
		if (method == null)
		{
			Console.WriteLine("no method " + target);
			return;
		}
		object[] args = arg == null ? new object[0] : new[] { Convert.ChangeType(arg, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
		try
		{
			method.Invoke(component, args);
		}
		catch (TargetInvocationException e)
		{
			Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (in " + target + ")\n" + e.InnerException.StackTrace);
		}
	}

	/// <summary>The active screens, every active Text's text, and score, gold and best.</summary>
	public static string Show()
	{
		List<string> lines = new List<string>();
		GameObject canvas = GameObject.Find("Canvas");
		List<string> screens = new List<string>();
		if (canvas != null)
		{
			foreach (Transform child in canvas.transform)
			{
				if (child.gameObject.activeSelf)
				{
					screens.Add(child.name);
				}
			}
		}
		lines.Add("screens: " + string.Join(", ", screens));
		foreach (GameObject go in Engine.Objects)
		{
			Text text = go.activeInHierarchy ? go.GetComponent<Text>() : null;
			if (text != null && text.enabled && text.text.Length > 0)
			{
				lines.Add("  " + ObjectPath(go.transform) + ": " + text.text.Replace("\n", " / "));
			}
		}
		lines.Add("score " + DataPool.Instance.Score + "  gold " + DataPool.Instance.Gold + "  best " + DataPool.Instance.Top);
		return string.Join(Environment.NewLine, lines);
	}

	static string ObjectPath(Transform t) { return t.parent == null ? t.name : ObjectPath(t.parent) + "/" + t.name; }
}
