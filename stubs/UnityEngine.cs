// Stand-in for the Unity engine (not rebuilt): only the members that src/ and the example call.
// Scene loading, rendering and the player loop are the engine's; here whoever plays the engine calls Awake and Start by SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		// Scenes are not loaded here, so every object already outlives them.
		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject;

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class GameObject : Object
	{
		public bool activeSelf = true;
		List<MonoBehaviour> components = new List<MonoBehaviour>();

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			// Awake is not called here, unlike Unity, which calls it during AddComponent on an
			// active object; callers send Awake themselves.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : MonoBehaviour
		{
			return (T)components.Find(c => c is T);
		}

		// Calls the method of that name on every component that has one, as the engine does.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour component in components)
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A message no component answers is dropped silently, unlike Unity, whose default
				// logs an error.
				if (method != null)
				{
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
				}
			}
		}
	}

	public class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Application
	{
		public static string loadedLevelName = "";
	}

	// Kept in memory for the run.
	public class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return prefs.TryGetValue(key, out object value) ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static string GetString(string key)
		{
			return prefs.TryGetValue(key, out object value) ? (string)value : "";
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}
	}
}
