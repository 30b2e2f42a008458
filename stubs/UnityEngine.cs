// Stand-in for the Unity engine: only what the scripts and the example call. Objects live in
// memory, coroutines run to their end at once, scene loads only record the index.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static Object[] FindObjectsOfType(System.Type type)
		{
			Component[] found = GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
			Object[] result = (Object[])System.Array.CreateInstance(type, found.Length);
			found.CopyTo(result, 0);
			return result;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public bool activeSelf = true;

		public GameObject()
		{
			all.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// Unity runs the new component's Awake inside AddComponent, but this stub calls nothing,
		/// so the caller must send Awake itself.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// With no method of that name on any script, Unity's default SendMessage logs an error,
		/// but this stub just skips it.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				script.Call(methodName);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal object Call(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke(this, null);
		}

		public void StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)Call(methodName);
			while (routine.MoveNext()) { }
		}
	}

	public class AudioSource : Component
	{
		public bool mute;
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}

	/// <summary>
	/// Unity adds the named component when the script is added, but this attribute does nothing
	/// here.
	/// </summary>
	public class RequireComponent : System.Attribute
	{
		public RequireComponent(System.Type type) { }
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
