// Stand-in for the Unity engine (namespace UnityEngine): only the members that the game's scripts
// call, and the engine's frame loop (Engine) that the start (example/) drives. It keeps the scene
// as a list of objects, runs Start, Update, coroutines and OnGUI each frame, records each GUI draw
// as a line of the screen, reads the size of the PNGs in Resources/ and keeps PlayerPrefs in a
// file beside the program. It renders, plays and simulates nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			Engine.objects.Remove(obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		private List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInParent<T>() where T : class
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T component = t.gameObject.GetComponent<T>();
				if (component != null)
					return component;
			}
			return null;
		}

		public void SendMessage(string methodName, object value)
		{
			Engine.Send(this, methodName, value);
		}

		internal MonoBehaviour[] Scripts()
		{
			return components.OfType<MonoBehaviour>().ToArray();
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(o => o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message)
		{
			Console.Error.WriteLine(message);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Step(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Engine.Call(this, methodName));
		}
	}

	public class Collider : Component
	{
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		private float end = float.NegativeInfinity;

		public void Play()
		{
			end = Time.time + clip.length;
		}

		public bool isPlaying { get { return loop ? end > float.NegativeInfinity : Time.time < end; } }
	}

	public class Texture2D : Object
	{
		public int width;
		public int height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Resources
	{
		/// <summary>Reads the width and height from the PNG's header; null where the file is absent.</summary>
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file))
				return null;
			byte[] png = File.ReadAllBytes(file);
			Func<int, int> bigEndian = at => png[at] << 24 | png[at + 1] << 16 | png[at + 2] << 8 | png[at + 3];
			return new Texture2D(bigEndian(16), bigEndian(20)) { name = Path.GetFileName(path) } as T;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class Screen
	{
		public static int width = 1000;
		public static int height = 660;
	}

	public enum TextAnchor { UpperLeft, MiddleLeft, MiddleCenter, LowerLeft }

	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public RectOffset padding = new RectOffset();
		public bool wordWrap;
	}

	public class Event
	{
		public static Event current = new Event();
		public Vector2 mousePosition;
	}

	public class GUI
	{
		private static Stack<Rect> groups = new Stack<Rect>();

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Draw("Texture", position, image == null ? "" : image.name);
		}

		/// <summary>True when the frame's tap lies in the button.</summary>
		public static bool Button(Rect position, string text)
		{
			return Draw("Button", position, text).Contains(Event.current.mousePosition) && Engine.tapped;
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("Label", position, text);
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
			Draw("Box", position, text);
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(Shift(position));
		}

		public static void EndGroup()
		{
			groups.Pop();
		}

		private static Rect Shift(Rect r)
		{
			return groups.Count == 0 ? r : new Rect(groups.Peek().x + r.x, groups.Peek().y + r.y, r.width, r.height);
		}

		/// <summary>Keeps the draw as a line of the screen: kind, x, y, width, height, then the text without its rich-text tags.
		/// A size takes whole pixels only; a tag that the engine cannot read stays in the text, as it shows it.</summary>
		private static Rect Draw(string kind, Rect position, string text)
		{
			Rect r = Shift(position);
			text = Regex.Replace(Regex.Replace(text ?? "", @"</?(b|color(=[^>]*)?|size(=\d+)?)>", ""), @"\s+", " ").Trim();
			Engine.screen.Add((kind + " " + r.x + " " + r.y + " " + r.width + " " + r.height + " " + text).TrimEnd());
			return r;
		}
	}

	public class Application
	{
		public static string levelRequested;
		public static bool quitRequested;

		public static void LoadLevel(string name)
		{
			levelRequested = name;
		}

		public static void Quit()
		{
			quitRequested = true;
		}
	}

	public class PlayerPrefs
	{
		private static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		private static Dictionary<string, int> Read()
		{
			if (!File.Exists(file))
				return new Dictionary<string, int>();
			return File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1]));
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(kv => kv.Key + "\t" + kv.Value));
		}
	}

	public class Time
	{
		public static float deltaTime = 1 / 32f;
		public static float time;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The engine's part that the host drives: the scene, the frame loop, coroutines, messages and
	/// the screen of the last frame.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> screen = new List<string>();
		public static bool tapped;
		private static List<Routine> routines = new List<Routine>();

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
		}

		public static void Clear()
		{
			objects.Clear();
			routines.Clear();
		}

		/// <summary>One frame: Start where due, Update, the coroutines due, then OnGUI, which makes the screen.</summary>
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			Scripts("Update");
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.resumeAt <= Time.time)
				{
					routines.Remove(routine);
					if (objects.Contains(routine.owner.gameObject))
						Step(routine.owner, routine.body);
				}
			}
			screen.Clear();
			Scripts("OnGUI");
		}

		private static void Scripts(string message)
		{
			foreach (GameObject go in objects.ToArray())
			{
				foreach (MonoBehaviour script in go.Scripts())
				{
					if (!script.enabled || !objects.Contains(go))
						continue;
					if (!script.started)
					{
						script.started = true;
						Call(script, "Start");
					}
					Call(script, message);
				}
			}
		}

		/// <summary>Runs a coroutine up to its next yield and keeps it until the frame or time it waits for.</summary>
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add(new Routine { owner = owner, body = routine, resumeAt = Time.time + (wait == null ? Time.deltaTime : wait.seconds) });
			}
		}

		/// <summary>Calls the method on every script of the object that has it, private ones too; returns the last result.</summary>
		public static object Send(GameObject go, string method, params object[] args)
		{
			object result = null;
			foreach (MonoBehaviour script in go.Scripts())
				result = Call(script, method, args) ?? result;
			return result;
		}

		/// <summary>An exception in a script is logged and the frame goes on, as in the engine.</summary>
		internal static object Call(MonoBehaviour script, string method, params object[] args)
		{
			MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length)
				return null;
			try
			{
				return m.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}
	}
}
