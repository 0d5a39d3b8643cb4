// Stand-in for the Unity engine, not the engine: only the members the game's scripts call, plus
// the handles the example host uses (the scene list, the frame, input, taps and saved prefs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Gives false only for null here; Unity's operator also gives false for a destroyed
		/// object.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public static GameObject Instantiate(GameObject original)
		{
			// The copy keeps the original's name, where Unity appends "(Clone)". Components are
			// copied with MemberwiseClone, so their reference fields are shared.
			GameObject go = new GameObject(original.name, original.tag);
			go.transform = (Transform)original.transform.MemberwiseClone();
			go.transform.gameObject = go;
			foreach (Component c in original.components)
			{
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = go;
				go.components.Add(copy);
			}
			return go;
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject go = Instantiate(original);
			go.transform.position = position;
			go.transform.rotation = rotation;
			return go;
		}

		public static void Destroy(GameObject go)
		{
			// Removes the object at once; Unity destroys it only after the current update loop.
			GameObject.scene.Remove(go);
		}
	}

	public class GameObject : Object
	{
		// The objects of the loaded scene, in creation order.
		public static List<GameObject> scene = new List<GameObject>();
		public string name;
		public string tag;
		public bool activeSelf = true;
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject(string name, string tag = "Untagged")
		{
			this.name = name;
			this.tag = tag;
			transform = new Transform { gameObject = this };
			scene.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			// The scenes here give no object children.
			return components.OfType<T>().ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag with no active object gives null here. Unity does the same for a defined tag,
			// but throws for a tag that is not defined.
			return scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);
		}

		public void SendMessage(string methodName, object value)
		{
			// A component without the method is skipped silently; Unity's default SendMessage logs
			// an error when no component receives it.
			foreach (Component c in components.ToList())
			{
				Call(c, methodName, value);
			}
		}

		// Calls a message method, private or not, when the component has one, as the engine does.
		internal static void Call(object target, string methodName, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
			{
				m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// Each running coroutine with the frame it goes on in.
		internal static Dictionary<IEnumerator, int> routines = new Dictionary<IEnumerator, int>();
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Step(routine);
		}

		internal static void Step(IEnumerator routine)
		{
			routines.Remove(routine);
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines[routine] = Time.frameCount + (wait == null ? 1 : (int)Math.Round(wait.seconds / Time.deltaTime));
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;

		public Vector3 forward
		{
			get
			{
				// Only the yaw angle is used, so forward always stays level, unlike Unity's
				// forward, which follows the full rotation.
				double a = rotation.eulerAngles.y * Math.PI / 180;
				return new Vector3((float)Math.Sin(a), 0, (float)Math.Cos(a));
			}
		}

		public void Rotate(float x, float y, float z)
		{
			rotation.eulerAngles += new Vector3(x, y, z);
		}
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Renderer : Component
	{
		public Bounds bounds;
		public Material material = new Material();
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public struct Bounds
	{
		public Vector3 size;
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

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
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
	}

	// Colours are printed by name.
	public struct Color
	{
		string name;

		public static readonly Color black = new Color { name = "black" }, red = new Color { name = "red" }, white = new Color { name = "white" }, green = new Color { name = "green" }, yellow = new Color { name = "yellow" };

		public override string ToString()
		{
			return name;
		}
	}

	public enum KeyCode { Escape, LeftArrow, RightArrow, B, C, E, M, R, S, V }

	public enum TextAnchor { MiddleCenter }

	public class GUIStyle
	{
		public TextAnchor alignment;
	}

	public class GUISkin
	{
		public GUIStyle GetStyle(string styleName)
		{
			return new GUIStyle();
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Mathf
	{
		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}

		public static float Clamp(float value, float min, float max)
		{
			return Math.Min(Math.Max(value, min), max);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The width is fixed here; Unity reports the actual screen width.
		/// </summary>
		public const int width = 1280;
	}

	public static class Time
	{
		/// <summary>
		/// The frame time is a fixed 0.02 s, where Unity measures each frame.
		/// </summary>
		public const float deltaTime = 0.02f;
		public static int frameCount;
	}

	// What the host sets for this frame: keys and clicks last one frame, axes stay until changed.
	public static class Input
	{
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool mouse;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouse;
		}

		public static float GetAxis(string axisName)
		{
			float value;
			// An axis that is not set gives 0 here; Unity throws for an axis name that is not set
			// up.
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	public static class GUI
	{
		static GUISkin defaultSkin = new GUISkin();
		static GUISkin current;
		// The host's touch point for this frame, if any.
		public static Vector3? tap;

		public static GUISkin skin
		{
			get { return current ?? defaultSkin; }
			set { current = value; }
		}

		public static bool Button(Rect r, string text)
		{
			return tap.HasValue && tap.Value.x >= r.x && tap.Value.x < r.x + r.width && tap.Value.y >= r.y && tap.Value.y < r.y + r.height;
		}
	}

	public static class PlayerPrefs
	{
		// Kept in memory for the run.
		public static SortedDictionary<string, int> saved = new SortedDictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return saved.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			saved[key] = value;
		}
	}

	public static class Application
	{
		// The scenes in build order, each with the code that builds it.
		public static List<(string name, Action build)> levels = new List<(string name, Action build)>();
		public static int loadedLevel;
		public static bool quit;
		static int pending = -1;

		public static string loadedLevelName { get { return levels[loadedLevel].name; } }

		public static void LoadLevel(string name)
		{
			LoadLevel(levels.FindIndex(l => l.name == name));
		}

		public static void LoadLevel(int index)
		{
			pending = index;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}

		public static void Quit()
		{
			quit = true;
			Console.WriteLine("quit");
		}

		// One frame: Start, Update, LateUpdate and OnGUI, then the coroutines that are due, then the
		// frame's input is cleared and a pending load is done.
		public static void Frame()
		{
			Scripts().ForEach(Begin);
			foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
			{
				foreach (MonoBehaviour b in Scripts())
				{
					if (b.enabled && b.gameObject.activeSelf)
					{
						Begin(b);
						GameObject.Call(b, message);
					}
				}
			}
			MonoBehaviour.routines.Where(r => r.Value <= Time.frameCount).Select(r => r.Key).ToList().ForEach(MonoBehaviour.Step);
			Input.keys.Clear();
			Input.mouse = false;
			GUI.tap = null;
			Time.frameCount++;
			if (pending >= 0)
			{
				GameObject.scene.Clear();
				MonoBehaviour.routines.Clear();
				loadedLevel = pending;
				pending = -1;
				levels[loadedLevel].build();
				Console.WriteLine("loaded " + loadedLevelName);
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			return GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}

		static void Begin(MonoBehaviour b)
		{
			if (!b.started)
			{
				b.started = true;
				GameObject.Call(b, "Start");
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public Color color = Color.black;
	}

	public class Image : Behaviour { }

	public class Button : Behaviour
	{
		public bool interactable = true;
		// What the button does when clicked, as wired in the scene.
		public Action onClick;

		// The host's press on the button is its click.
		void OnPress(bool isPressed)
		{
			if (isPressed && interactable)
			{
				onClick();
			}
		}
	}
}
