// Stand-in for the Unity engine's scene loading and frame loop. The host builds each scene's
// objects (build) and runs the frames (Frame); scenes load by the build order the scripts imply.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static readonly string[] names = { "car", "level1", "level2", "level3", "level4", "level5" };
		internal static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Each waiting coroutine, with the scaled time at which it goes on.</summary>
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> routines =
			new List<(MonoBehaviour owner, IEnumerator routine, double at)>();
		internal static int loadedIndex;
		static int pending = -1;
		static double now;

		/// <summary>The host's part: makes the objects of the scene with this build index.</summary>
		public static Action<int> build;

		public static void LoadScene(string name)
		{
			LoadScene(Array.IndexOf(names, name));
		}

		/// <summary>The scene changes at the start of the next frame.</summary>
		public static void LoadScene(int index)
		{
			pending = index;
		}

		/// <summary>One frame: a pending load, then Start and Update, then the coroutines that are due.</summary>
		public static void Frame(float seconds)
		{
			if (pending >= 0)
			{
				objects.Clear();
				routines.Clear();
				loadedIndex = pending;
				pending = -1;
				build(loadedIndex);
			}
			now += seconds * Time.timeScale;
			foreach (GameObject gameObject in objects.ToArray())
				foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
					if (gameObject.activeSelf && behaviour.enabled)
					{
						if (!behaviour.started)
						{
							behaviour.started = true;
							Send(behaviour, "Start");
						}
						Send(behaviour, "Update");
					}
			foreach (var routine in routines.ToArray())
				if (now >= routine.at && routines.Remove(routine))
					Step(routine);
		}

		internal static void Step((MonoBehaviour owner, IEnumerator routine, double at) entry)
		{
			try
			{
				if (!entry.routine.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Print(e);
				return;
			}
			if (entry.owner.gameObject.activeSelf)
				routines.Add((entry.owner, entry.routine, now + ((entry.routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void Send(object target, string message, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				method?.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Print(e.InnerException);
			}
		}

		static void Print(Exception e)
		{
			Debug.Log(e.GetType().Name + ": " + e.Message);
		}
	}
}
