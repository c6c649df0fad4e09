// Stand-in for Unity's game objects, behaviours and coroutines: not Unity. Behaviours get their
// messages as Unity sends them; EngineLoop, which is not Unity API, is how the player runs a frame.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static void Destroy(Object obj)
		{
			foreach (Component component in ((GameObject)obj).components)
			{
				EngineLoop.Remove(component as MonoBehaviour);
			}
		}
	}

	public class GameObject : Object
	{
		public string name;

		public bool activeSelf = true;

		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// A behaviour is awoken as it is added.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				EngineLoop.Add(behaviour);
			}
			return component;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Runs this behaviour's IEnumerator method of that name up to its first yield at once, and
		/// the rest frame by frame.
		/// </summary>
		public void StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			EngineLoop.Start(this, (IEnumerator)method.Invoke(this, null));
		}
	}

	public class YieldInstruction
	{
	}

	/// <summary>
	/// Resumes after that many seconds of scaled game time.
	/// </summary>
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Resumes on the next frame.
	/// </summary>
	public class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>
	/// Stand-in only, not Unity API: the player's way to run a frame, send a message and clear the
	/// scene.
	/// </summary>
	public static class EngineLoop
	{
		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}

		private static List<MonoBehaviour> live = new List<MonoBehaviour>();

		private static List<MonoBehaviour> unstarted = new List<MonoBehaviour>();

		private static List<Routine> routines = new List<Routine>();

		private static int frame;

		internal static void Add(MonoBehaviour behaviour)
		{
			live.Add(behaviour);
			unstarted.Add(behaviour);
			Call(behaviour, "Awake");
		}

		internal static void Remove(MonoBehaviour behaviour)
		{
			live.Remove(behaviour);
			unstarted.Remove(behaviour);
			routines.RemoveAll((Routine r) => r.owner == behaviour);
		}

		internal static void Start(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		private static void Step(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			routine.frame = frame;
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.until = wait == null ? 0.0 : Time.scaled + wait.seconds;
		}

		/// <summary>
		/// One frame: Start for behaviours new since the last one, Update for every behaviour, then
		/// the coroutines whose wait is over; then game time moves on by 1/targetFrameRate of a
		/// second, scaled by Time.timeScale.
		/// </summary>
		public static void Frame()
		{
			foreach (MonoBehaviour behaviour in unstarted.ToArray())
			{
				unstarted.Remove(behaviour);
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in live.ToArray())
			{
				if (live.Contains(behaviour))
				{
					Call(behaviour, "Update");
				}
			}
			foreach (Routine routine in routines.ToArray())
			{
				// A little slack, as thirty frames of 1/30 s may add up to a hair under a second.
				if (routines.Contains(routine) && routine.frame < frame && Time.scaled >= routine.until - 1e-6)
				{
					Step(routine);
				}
			}
			frame++;
			Time.scaled += Time.timeScale / (double)Application.targetFrameRate;
		}

		/// <summary>
		/// Sends a message, such as OnApplicationFocus or OnApplicationQuit, to every behaviour that
		/// has a method of that name.
		/// </summary>
		public static void Send(string message, params object[] args)
		{
			foreach (MonoBehaviour behaviour in live.ToArray())
			{
				Call(behaviour, message, args);
			}
		}

		/// <summary>
		/// Ends every behaviour and coroutine and sets time, input and the application's requests
		/// back to a fresh start.
		/// </summary>
		public static void Reset()
		{
			live.Clear();
			unstarted.Clear();
			routines.Clear();
			Time.timeScale = 1f;
			Time.scaled = 0.0;
			Input.Clear();
			Input.mouseHeld = false;
			Application.levelToLoad = -1;
			Application.quitting = false;
		}

		private static void Call(MonoBehaviour behaviour, string name, params object[] args)
		{
			MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
