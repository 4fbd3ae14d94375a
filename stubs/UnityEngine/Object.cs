// Stand-in for the Unity engine (UnityEngine): the object, component and transform model that the
// game's scripts use, run by Host. A plain host that lets the game run here, not the engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Only this bool conversion treats a destroyed object as gone. Here == and != compare
		/// references, unlike Unity, where a destroyed object also equals null.
		/// </summary>
		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Host.Copy ((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Takes effect at once, unlike Unity, which destroys objects at the end of the current
		/// frame.
		/// </summary>
		public static void Destroy (Object o)
		{
			if (o is GameObject go) {
				while (go.transform.childCount > 0)
					Destroy (go.transform.GetChild (0).gameObject);
				go.transform.parent = null;
				Host.objects.Remove (go);
			} else if (o is Component c) {
				c.gameObject.components.Remove (c);
			}
			if (o != null)
				o.destroyed = true;
		}

		public static void DontDestroyOnLoad (Object o)
		{
			((o as Component)?.gameObject ?? (GameObject)o).kept = true;
		}

		public static Object FindObjectOfType (Type type)
		{
			foreach (Component c in Host.Live ())
				if (type.IsInstanceOfType (c))
					return c;
			return null;
		}

		public override string ToString ()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Host.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T GetComponent<T> () where T : class
		{
			return GetComponent (typeof(T)) as T;
		}

		public Component GetComponent (Type type)
		{
			return components.Find (c => type.IsInstanceOfType (c));
		}

		public Component GetComponent (string type)
		{
			return components.Find (c => c.GetType ().Name == type);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			Host.Send (c, "Awake");
			return c;
		}

		public static GameObject Find (string name)
		{
			return Host.objects.Find (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent (type);
		}

		internal Component Copy (GameObject owner)
		{
			Component c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			c.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine)
		{
			Host.Step (new Host.Routine { owner = this, body = routine });
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// The two are separate fields here and setting parent moves neither, unlike Unity, where
		/// localPosition is derived from position and the parent.
		/// </summary>
		public Vector3 position, localPosition;
		public Quaternion rotation;
		Transform up;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return up; }
			set {
				up?.children.Remove (this);
				up = value;
				value?.children.Add (this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation.eulerAngles = value; }
		}

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			eulerAngles = new Vector3 (0, (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI), 0);
		}
	}
}
