// Stand-in for the Unity engine's objects and components: only what the game's scripts and the host
// call. Messages (Awake, Start, Update, OnCollisionEnter) are found by name, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			SceneManager.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		/// <summary>Hiding an object ends the coroutines of its components.</summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (!value)
				SceneManager.routines.RemoveAll(routine => routine.owner.gameObject == this);
		}

		/// <summary>Awake runs at once when the object is active.</summary>
		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (activeSelf)
				SceneManager.Send(component, "Awake");
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Calls the named method, public or not, on every script of this object.</summary>
		public void SendMessage(string methodName, params object[] args)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
				SceneManager.Send(behaviour, methodName, args);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		public bool enabled = true;
		internal bool started;

		/// <summary>Runs the routine up to its first yield at once; nothing starts on a hidden object.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (gameObject.activeSelf)
				SceneManager.Step((this, routine, 0));
		}

		/// <summary>Ends this script's waiting coroutines; one that is running now is not stopped.</summary>
		public void StopAllCoroutines()
		{
			SceneManager.routines.RemoveAll(routine => routine.owner == this);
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

	public class Collision
	{
		public GameObject gameObject;
	}
}
