// A plain stand-in for the Unity engine (4.x API), which is not rebuilt here: only the members that
// the scripts call, and a host side (Engine) with which the start and the tests play the engine
// player's part. It draws nothing and plays nothing: what a player would see or hear prints a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy (Object obj)
		{
			Engine.objects.Remove (obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		public bool activeSelf { get; private set; } = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		/// <summary>
		/// Finds only an active object of the loaded level.
		/// </summary>
		public static GameObject Find (string name)
		{
			return Engine.objects.Find (go => go.activeSelf && go.name == name);
		}
		public void SetActive (bool value)
		{
			activeSelf = value;
		}
		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		/// <summary>
		/// Calls the method, public or private, on each MonoBehaviour of the object, with the value
		/// where the method takes one.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ()) {
				behaviour.Call (methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
		internal bool b_started;

		internal void Call (string methodName, object value = null)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : new object[] { value });
			}
		}

		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				Engine.routines.Add (routine);
			}
		}
	}

	public class WaitForSeconds
	{
		internal float f_left;

		public WaitForSeconds (float seconds)
		{
			f_left = seconds;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
			Console.WriteLine ("sound " + gameObject.name);
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Material : Object
	{
		public Material (string name)
		{
			this.name = name;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public override string ToString ()
		{
			return FormattableString.Invariant ($"({x:F2}, {y:F2}, {z:F2})");
		}
	}

	public static class Time
	{
		public static float timeScale = 1.0f;
		public static float deltaTime;
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>
		/// The level is replaced at the end of the frame.
		/// </summary>
		public static void LoadLevel (int index)
		{
			Engine.i_nextLevel = index;
		}
		public static void OpenURL (string url)
		{
			Console.WriteLine ("open " + url);
		}
		public static void Quit ()
		{
			Engine.b_quit = true;
			Console.WriteLine ("quit");
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		internal static KeyCode held;

		public static bool GetKey (KeyCode key)
		{
			return key == held;
		}
	}

	/// <summary>
	/// The host side: the start hands in the loader that makes each level's objects, then loads a
	/// level and runs frames of 1/50 s.
	/// </summary>
	public static class Engine
	{
		public static Action<int> loader;
		public static List<GameObject> objects = new List<GameObject> ();
		public static bool b_quit;
		internal static int i_nextLevel = -1;
		internal static List<IEnumerator> routines = new List<IEnumerator> ();

		/// <summary>
		/// Replaces the level's objects with the new level's, whose scripts then get their Start.
		/// </summary>
		public static void Load (int level)
		{
			objects.Clear ();
			routines.Clear ();
			i_nextLevel = -1;
			Application.loadedLevel = level;
			Console.WriteLine ("level " + level + " loaded");
			loader (level);
			Behave (false);
		}
		/// <summary>
		/// One frame, with the key held in it: Start once and Update for each script of each
		/// active object, then the coroutines, then a level load that a script asked for.
		/// </summary>
		public static void Frame (KeyCode key = KeyCode.None)
		{
			Input.held = key;
			Time.deltaTime = 0.02f * Time.timeScale;
			Behave (true);
			foreach (IEnumerator routine in routines.ToArray ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				if (wait == null || (wait.f_left -= Time.deltaTime) <= 0.0f) {
					if (!routine.MoveNext ()) {
						routines.Remove (routine);
					}
				}
			}
			Input.held = KeyCode.None;
			if (i_nextLevel >= 0) {
				Load (i_nextLevel);
			}
		}
		static void Behave (bool b_update)
		{
			foreach (GameObject go in objects.ToArray ()) {
				foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour> ().ToArray ()) {
					if (!go.activeSelf) {
						break;
					}
					if (!behaviour.b_started) {
						behaviour.b_started = true;
						behaviour.Call ("Start");
					}
					if (b_update) {
						behaviour.Call ("Update");
					}
				}
			}
		}
	}
}
