// Stand-in for the Unity player's own loop: it loads the scenes of the host's build list and runs frames,
// sending each script its messages by name, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// The host's build list, and its setup that makes the objects of the scene named.
		public static string[] scenes;
		public static Action<string> setup;
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int pending = -1;
		internal static bool loading;

		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double resume;
		}

		static readonly List<Routine> routines = new List<Routine>();

		// Every object goes, the host makes the new ones, and only then Awake runs on each, in the order made.
		public static void Load(int index)
		{
			pending = -1;
			objects.Clear();
			routines.Clear();
			GUI.drawn = new List<string>();
			Application.loadedLevel = index;
			loading = true;
			setup(scenes[index]);
			loading = false;
			Console.WriteLine("loaded " + scenes[index]);
			foreach (MonoBehaviour script in Scripts())
				Send(script, "Awake");
		}

		public static void Frame()
		{
			Time.real += 1 / 30.0;
			Time.now += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
			{
				script.started = true;
				Send(script, "Start");
			}
			Message("Update");
			foreach (Routine routine in routines.ToArray())
				if (Time.now >= routine.resume - 1e-6)
					Step(routine);
			Message("LateUpdate");
			GUI.origin = default;
			GUI.drawn = new List<string>();
			Message("OnGUI");
			GUI.click = null;
			Input.keyUp = null;
			Input.down = Input.up = false;
			if (pending >= 0)
				Load(pending);
		}

		internal static bool Alive(GameObject gameObject)
		{
			return gameObject.active && objects.Contains(gameObject);
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.Where(o => o.active).SelectMany(o => o.all).OfType<MonoBehaviour>().ToList();
		}

		static void Message(string message)
		{
			foreach (MonoBehaviour script in Scripts().Where(s => s.started))
				Send(script, message);
		}

		// Says whether the script has the method. A method that returns IEnumerator runs as a coroutine.
		internal static bool Send(Component component, string message, object value = null)
		{
			MethodInfo method = component is MonoBehaviour ? component.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance) : null;
			if (method == null)
				return false;
			if (!Alive(component.gameObject))
				return true;
			try
			{
				object result = method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator steps)
					Step(new Routine { owner = (MonoBehaviour)component, steps = steps });
			}
			catch (Exception e)
			{
				Report(e is TargetInvocationException ? e.InnerException : e);
			}
			return true;
		}

		// Runs a coroutine to its next yield; WaitForSeconds counts game time.
		static void Step(Routine routine)
		{
			routines.Remove(routine);
			if (!Alive(routine.owner.gameObject))
				return;
			try
			{
				if (!routine.steps.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Report(e);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.resume = Time.now + (wait == null ? 0 : wait.seconds);
			routines.Add(routine);
		}

		// As Unity logs it, and the frame goes on.
		static void Report(Exception e)
		{
			Console.WriteLine("error " + e.GetType().Name + ": " + e.Message);
		}
	}
}
