// A plain stand-in for the Unity engine: only what the scripts call. No physics, rendering or input.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Destroy here takes only GameObjects and removes them at the next Engine.Frame; Unity
		/// also destroys components, and does so after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject) obj);
	}

	public class GameObject : Object
	{
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform) AddComponent(typeof(Transform));
			Engine.scene.Add(this);
		}

		bool active => activeSelf && (transform.parent == null || transform.parent.gameObject.active);

		public static GameObject Find(string name) => Engine.scene.Find(obj => obj.name == name && obj.active);

		public void SetActive(bool value) => activeSelf = value;

		public Component AddComponent(System.Type type)
		{
			var component = (Component) System.Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(System.Type type) => components.Find(type.IsInstanceOfType);

		public void SendMessage(string method)
		{
			// A method that no component has is skipped silently, unlike Unity, whose default
			// SendMessage logs an error when there is no receiver.
			foreach (var component in components)
				component.GetType().GetMethod(method)?.Invoke(component, null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name => gameObject.name;

		public Component GetComponent(System.Type type) => gameObject.GetComponent(type);
	}

	public class Transform : Component
	{
		public Transform parent;

		// Derived from the scene, which destroyed objects leave.
		internal List<Transform> children => Engine.scene.ConvertAll(obj => obj.transform).FindAll(child => child.parent == this);

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public Transform FindChild(string name) => children.Find(child => child.name == name);
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Only WaitForSeconds yields work here: any other yielded value fails the cast in
		/// Engine.Resume, unlike Unity, where yield return null waits a frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);

		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		// No sound device is here: playing only marks it so.
		public void Play() => isPlaying = true;
	}

	public class Animator : Component
	{
		Dictionary<string, bool> bools = new();

		public void SetBool(string name, bool value) => bools[name] = value;

		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> prefs = new();

		public static int GetInt(string key) => (int) prefs.GetValueOrDefault(key, 0);

		public static string GetString(string key) => (string) prefs.GetValueOrDefault(key, "");

		public static void SetInt(string key, int value) => prefs[key] = value;

		public static void SetString(string key, string value) => prefs[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	// The engine's part: the scene, coroutines waiting on game time, and pending destroys.
	public static class Engine
	{
		internal static List<GameObject> scene = new(), destroyed = new();
		static List<(float due, IEnumerator routine)> waiting = new();
		static float time;

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				waiting.Add((time + ((WaitForSeconds) routine.Current).seconds, routine));
		}

		// One frame of the given seconds: due coroutines resume, then pending destroys apply.
		public static void Frame(float seconds)
		{
			time += seconds;
			var due = waiting.FindAll(wait => wait.due <= time);
			waiting.RemoveAll(due.Contains);
			due.ForEach(wait => Resume(wait.routine));
			foreach (var obj in destroyed)
				Remove(obj.transform);
			destroyed.Clear();
		}

		static void Remove(Transform transform)
		{
			scene.Remove(transform.gameObject);
			transform.children.ForEach(Remove);
		}

		// Empties the scene, the coroutines and the prefs, as loading a new level does.
		public static void Reset()
		{
			scene.Clear();
			waiting.Clear();
			destroyed.Clear();
			PlayerPrefs.prefs.Clear();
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
