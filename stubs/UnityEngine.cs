// Stand-in for the Unity engine's scripting API (UnityEngine): only the members that the game's scripts and
// the other stand-ins call, each doing what the scripts expect of Unity. Nothing is rendered or heard: what
// OnGUI draws is recorded, and a sound that plays is printed.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
				Engine.objects.Remove(gameObject);
		}
	}

	public class GameObject : Object
	{
		public bool active = true;
		public string tag = "Untagged";
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		// Sees active objects only, as in Unity.
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.active && o.name == name);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		internal IEnumerable<Component> all { get { return components.ToArray(); } }

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(component => component is T);
		}

		// Awake runs at once, but not while the host makes a scene: the load runs it after that.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (!Engine.loading)
				Engine.Send(component, "Awake");
			return component;
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (!Engine.Alive(this))
				return;
			bool received = false;
			foreach (Component component in all)
				received |= Engine.Send(component, methodName, value);
			if (!received)
				Console.WriteLine("error SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;

		public void Rotate(Vector3 eulers)
		{
			eulerAngles = new Vector3((eulerAngles.x + eulers.x) % 360, (eulerAngles.y + eulers.y) % 360, (eulerAngles.z + eulers.z) % 360);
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

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	// x and y are the top left corner, with y growing downward, as GUI rects are.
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

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public float volume = 1;

		public void PlayOneShot(AudioClip clip)
		{
			if (!AudioListener.pause)
				Console.WriteLine("sound " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
	}

	// Immediate-mode GUI: one pass a frame. A click of this frame makes the first Button under it return
	// true, and each pass records what it drew.
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin current = defaultSkin;
		internal static Vector3? click;
		internal static Vector3 origin;
		internal static List<string> drawn = new List<string>();

		// As in Unity, setting no skin brings back the default one.
		public static GUISkin skin
		{
			get { return current; }
			set { current = value ?? defaultSkin; }
		}

		static Rect Draw(string kind, Rect position, string what)
		{
			Rect r = new Rect(position.x + origin.x, position.y + origin.y, position.width, position.height);
			drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1:0.##} {2:0.##} {3:0.##} {4:0.##} {5}", kind, r.x, r.y, r.width, r.height, what).TrimEnd());
			return r;
		}

		static bool Press(Rect r)
		{
			if (click == null || !r.Contains(click.Value))
				return false;
			click = null;
			return true;
		}

		public static bool Button(Rect position, string text)
		{
			return Press(Draw("button", position, "\"" + text + "\""));
		}

		public static bool Button(Rect position, Texture image)
		{
			return Press(Draw("button", position, image.name));
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Press(Draw("button", position, "\"" + text + "\" " + style.name));
		}

		public static void Box(Rect position, string text)
		{
			Draw("box", position, "\"" + text + "\"");
		}

		// A missing texture draws nothing.
		public static void DrawTexture(Rect position, Texture image)
		{
			if (image != null)
				Draw("texture", position, image.name);
		}

		// The window's function draws with coordinates inside the window.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Rect r = Draw("window", clientRect, "\"" + text + "\"");
			Vector3 outer = origin;
			origin = new Vector3(r.x, r.y, 0);
			func(id);
			origin = outer;
			return clientRect;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out object value) && value is int number ? number : 0;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	// A frame is 1/30 s of game time, scaled by timeScale; real time is not scaled.
	public static class Time
	{
		public static float timeScale = 1;
		internal static double now, real;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return timeScale / 30; } }
		public static float realtimeSinceStartup { get { return (float)real; } }
	}

	public enum KeyCode { Escape }

	// What the host passes in for one frame. mousePosition counts y upward from the bottom, as in Unity.
	public static class Input
	{
		internal static KeyCode? keyUp;
		internal static bool down, up;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyUp(KeyCode key)
		{
			return keyUp == key;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && up;
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Engine.scenes[loadedLevel]; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		// The load happens at the end of the frame.
		public static void LoadLevel(int index)
		{
			Engine.pending = index;
		}

		public static void LoadLevel(string name)
		{
			int index = Array.IndexOf(Engine.scenes, name);
			if (index < 0)
				Console.WriteLine("no scene " + name);
			else
				LoadLevel(index);
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	// There is no Android device here: attaching does nothing.
	public static class AndroidJNI
	{
		public static void AttachCurrentThread()
		{
		}
	}

	public class Collision
	{
		public readonly GameObject gameObject;

		public Collision(GameObject gameObject)
		{
			this.gameObject = gameObject;
		}
	}

	public class Collider : Component
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
