// Stand-in for the Unity engine, written for this project: behaviours with their coroutines and
// repeated invokes, the clock, and the frame loop that Unity runs by itself.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		class Routine
		{
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}

		class Repeat
		{
			public string method;
			public float next;
			public float rate;
		}

		bool started;
		List<Routine> routines = new List<Routine>();
		List<Repeat> repeats = new List<Repeat>();

		// Runs the routine to its first yield at once.
		public void StartCoroutine(IEnumerator routine)
		{
			Routine added = new Routine { body = routine };
			routines.Add(added);
			Resume(added);
		}

		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName));

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			repeats.Add(new Repeat { method = methodName, next = Time.time + time, rate = repeatRate });
		}

		// The copy has its own coroutines and invokes, none of them running yet.
		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			copy.routines = new List<Routine>();
			copy.repeats = new List<Repeat>();
			return copy;
		}

		internal override void Frame()
		{
			if (!started)
			{
				started = true;
				Call("Start");
			}
			Call("Update");
			foreach (Repeat repeat in repeats.ToArray())
			{
				if (Time.time >= repeat.next)
				{
					repeat.next += repeat.rate;
					Call(repeat.method);
				}
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.frame < Engine.frameCount && Time.time >= routine.resumeAt)
				{
					Resume(routine);
				}
			}
		}

		// Runs the routine to its next yield and notes when it may go on.
		void Resume(Routine routine)
		{
			routine.frame = Engine.frameCount;
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
		}

		// Methods are found by name, private or public, as Unity does.
		object Call(string method)
		{
			return GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }
	}

	// Unity has no such class: its engine loads scenes and runs frames by itself. Here the program that
	// plays the engine's part calls these.
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int frameCount;

		// As loading a new scene does, destroys every object of the old one.
		public static void NewScene()
		{
			foreach (GameObject gameObject in objects.ToArray())
			{
				Object.Destroy(gameObject);
			}
		}

		// Advances the world by one frame of the given length: each component of each active object
		// does its part, a behaviour's Start coming before its first frame.
		public static void Frame(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (GameObject gameObject in objects.ToArray())
			{
				foreach (Component component in gameObject.components.ToArray())
				{
					if (gameObject && gameObject.activeSelf)
					{
						component.Frame();
					}
				}
			}
		}
	}
}
