// Stand-in for the Unity engine, not Unity's code: objects, components and the scripts' messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		internal bool kept;

		public virtual string name { get; set; }

		/// <summary>
		/// Destruction takes effect at once, so the object leaves Find and FindObjectsOfType in the
		/// same frame, unlike Unity, which destroys at the end of the current frame.
		/// </summary>
		public static void Destroy (Object obj) {
			obj.destroyed = true;
			Component component = obj as Component;
			if (component != null) {
				component.gameObject.components.Remove (component);
				return;
			}
			GameObject go = (GameObject)obj;
			GameObject.live.Remove (go);
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray ())
				Destroy (child.gameObject);
		}

		public static void DontDestroyOnLoad (Object target) {
			target.kept = true;
		}

		// The live components of type T, in the order they were made.
		public static T[] FindObjectsOfType<T> () where T : Component {
			List<T> found = new List<T> ();
			foreach (GameObject go in GameObject.live)
				foreach (Component c in go.components)
					if (c is T)
						found.Add ((T)c);
			return found.ToArray ();
		}
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> live = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			live.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		/// <summary>
		/// Any live object with the name matches, unlike Unity, whose Find skips inactive objects;
		/// this stub has no active flag.
		/// </summary>
		public static GameObject Find (string name) {
			return live.Find (go => go.name == name);
		}

		// A script's Awake runs at once, as in Unity.
		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			MonoBehaviour script = component as MonoBehaviour;
			if (script != null) {
				MonoBehaviour.scripts.Add (script);
				script.start = script.Message ("Start");
				script.update = script.Message ("Update");
				Action awake = script.Message ("Awake");
				if (awake != null)
					awake ();
			}
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// Every script made, in creation order; the frame loop walks this list.
		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
		internal bool started;
		internal Action start, update;

		// Unity finds a message by name on the most derived class that declares it, whatever its access.
		internal Action Message (string message) {
			for (Type type = GetType (); type != typeof (MonoBehaviour); type = type.BaseType) {
				MethodInfo method = type.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null)
					return (Action)method.CreateDelegate (typeof (Action), this);
			}
			return null;
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}
}
