// Stand-in for the Unity engine (UnityEngine): the host's side. It keeps the scene's objects, runs
// the frames (Start, Update, coroutines, LateUpdate, OnGUI), loads scenes that the example
// registers, and reports the key presses and contacts that a player and the physics would cause.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameLength = 0.02f;
		public static List<string> Log = new List<string> ();
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static string pending;
		internal static KeyCode keyDown, pressed;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static List<Routine> routines = new List<Routine> ();
		static double time;
		static int frame;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double at;
			public int frame;
		}

		public static void Scene (string name, Action build)
		{
			scenes [name] = build;
		}

		public static void Load (string name)
		{
			pending = null;
			if (!scenes.ContainsKey (name)) {
				Print ("Scene '" + name + "' couldn't be loaded");
				return;
			}
			foreach (GameObject o in objects.ToArray ()) {
				GameObject root = o;
				while (root.transform.parent != null)
					root = root.transform.parent.gameObject;
				if (!root.kept)
					Object.Destroy (o);
			}
			Application.loadedLevelName = name;
			Application.isLoadingLevel = true;
			Print ("Loaded scene " + name);
			scenes [name] ();
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds / FrameLength) && !quit; i++)
				Frame ();
		}

		public static void Frame ()
		{
			frame++;
			// Every frame lasts a fixed 0.02 s of game time, scaled by Time.timeScale, so
			// deltaTime never varies with real time as it does in Unity.
			Time.deltaTime = FrameLength * Time.timeScale;
			time += Time.deltaTime;
			keyDown = pressed;
			pressed = KeyCode.None;
			foreach (MonoBehaviour m in Behaviours ())
				if (!m.started) {
					m.started = true;
					Send (m, "Start");
				}
			Each ("Update");
			foreach (Routine r in routines.ToArray ())
				if (frame > r.frame && time >= r.at) {
					routines.Remove (r);
					if (!r.owner.destroyed && r.owner.gameObject.activeInHierarchy)
						Step (r);
				}
			Each ("LateUpdate");
			Each ("OnGUI");
			Application.isLoadingLevel = false;
			if (pending != null)
				Load (pending);
		}

		public static void Press (KeyCode key)
		{
			pressed = key;
		}

		public static void Touch (GameObject a, GameObject b, bool enter)
		{
			string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
			if (Contact (a, b)) {
				SendAll (a, message, b.GetComponent<Collider> ());
				SendAll (b, message, a.GetComponent<Collider> ());
			}
		}

		public static void Hit (GameObject a, GameObject b, float speed)
		{
			if (Contact (a, b)) {
				SendAll (a, "OnCollisionEnter", new Collision { gameObject = b, relativeVelocity = new Vector3 (0, 0, speed) });
				SendAll (b, "OnCollisionEnter", new Collision { gameObject = a, relativeVelocity = new Vector3 (0, 0, speed) });
			}
		}

		public static void Reset ()
		{
			objects.Clear ();
			routines.Clear ();
			Log.Clear ();
			PlayerPrefs.DeleteAll ();
			pending = null;
			quit = false;
			keyDown = pressed = KeyCode.None;
			time = frame = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
			Application.loadedLevelName = "";
			Application.isLoadingLevel = false;
			Random.numbers = new System.Random (0);
		}

		internal static void Print (string line)
		{
			Log.Add (line);
			Console.WriteLine (line);
		}

		public static IEnumerable<Component> Live ()
		{
			foreach (GameObject o in objects.ToArray ())
				if (o.activeInHierarchy)
					foreach (Component c in o.components.ToArray ())
						yield return c;
		}

		static IEnumerable<MonoBehaviour> Behaviours ()
		{
			foreach (Component c in Live ())
				if (c is MonoBehaviour m && m.enabled && !m.destroyed && m.gameObject.activeInHierarchy)
					yield return m;
		}

		static void Each (string message)
		{
			foreach (MonoBehaviour m in Behaviours ())
				if (m.started)
					Send (m, message);
		}

		static bool Contact (GameObject a, GameObject b)
		{
			// Contact depends only on both objects being active and having a Collider, not on
			// where they are. Unity reports triggers and collisions only for bodies that actually
			// meet.
			if (a.activeInHierarchy && b.activeInHierarchy && a.GetComponent<Collider> () != null && b.GetComponent<Collider> () != null)
				return true;
			Print ("No contact: " + a + " and " + b + " need a Collider and to be active");
			return false;
		}

		static void SendAll (GameObject o, string message, object argument)
		{
			foreach (Component c in o.components.ToArray ())
				Send (c, message, argument);
		}

		internal static void Send (Component c, string message, params object[] arguments)
		{
			MethodInfo m;
			if (!(c is MonoBehaviour))
				return;
			if (!methods.TryGetValue ((c.GetType (), message), out m))
				methods [(c.GetType (), message)] = m = c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try {
				m.Invoke (c, m.GetParameters ().Length == 0 ? null : arguments);
			} catch (TargetInvocationException e) {
				Print ("Exception in " + c.GetType ().Name + "." + message + ": " + e.InnerException);
			}
		}

		internal static void Step (Routine r)
		{
			try {
				if (!r.body.MoveNext ())
					return;
			} catch (Exception e) {
				Print ("Exception in coroutine of " + r.owner.GetType ().Name + ": " + e);
				return;
			}
			// Only WaitForSeconds delays by time. Anything else yielded, including a nested
			// coroutine, resumes on the next frame, whereas Unity waits for a nested coroutine to
			// finish.
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.at = time + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
			routines.Add (r);
		}

		internal static GameObject Copy (GameObject o, Transform parent)
		{
			GameObject c = new GameObject (o.name);
			c.tag = o.tag;
			c.SetActive (o.activeSelf);
			c.transform.position = o.transform.position;
			c.transform.localPosition = o.transform.localPosition;
			c.transform.rotation = o.transform.rotation;
			c.transform.parent = parent;
			foreach (Component k in o.components)
				if (k != o.transform)
					c.components.Add (k.Copy (c));
			foreach (Transform t in o.transform.children.ToArray ())
				Copy (t.gameObject, c.transform);
			foreach (Component k in c.components.ToArray ())
				Send (k, "Awake");
			return c;
		}
	}
}
