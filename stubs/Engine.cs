// Stand-in for the Unity engine, so that the scripts build and run outside Unity. It is not Unity:
// it holds only the members that the scripts, the game's classes and the example call, and
// PlayerLoop plays the engine's part of running frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		// As in Unity, a null or destroyed object counts as false.
		public static implicit operator bool (Object obj) {
			return obj != null && !obj.destroyed;
		}

		// Takes the object, and a GameObject's children, out of the scene; references to them keep working.
		public static void Destroy (Object obj) {
			if (!obj)
				return;
			obj.destroyed = true;
			GameObject gameObject = obj as GameObject;
			if (gameObject == null)
				return;
			GameObject.scene.Remove (gameObject);
			foreach (Component component in gameObject.components)
				component.destroyed = true;
			foreach (GameObject child in GameObject.scene.FindAll (o => o.transform.parent == gameObject.transform))
				Destroy (child);
		}

		public static T FindObjectOfType<T> () where T : Object {
			foreach (GameObject gameObject in GameObject.Active ()) {
				T found = gameObject.GetComponent<T> ();
				if (found != null)
					return found;
			}
			return null;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string tag;
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T> () where T : Component {
			T component = Activator.CreateInstance<T> ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component component in components) {
				if (component is T found)
					return found;
			}
			return default (T);
		}

		// Calls the method, private ones included, on each MonoBehaviour of this object.
		public void SendMessage (string methodName) {
			foreach (Component component in components.ToArray ()) {
				if (component is MonoBehaviour behaviour)
					behaviour.Call (methodName);
			}
		}

		internal static List<GameObject> Active () {
			return scene.FindAll (o => o.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag) {
			return Active ().Find (o => o.tag == tag);
		}

		public static GameObject Find (string name) {
			return Active ().Find (o => o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		public Transform parent { get; private set; }

		public void SetParent (Transform parent) {
			this.parent = parent;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void Invoke (string methodName, float time) {
			PlayerLoop.invokes.Add ((this, methodName, Time.time + time));
		}

		// Unity finds Start, Update and messages by name, whatever their access.
		internal void Call (string methodName) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null)
				method.Invoke (this, null);
		}
	}

	public static class PlayerLoop {
		internal static List<(MonoBehaviour behaviour, string methodName, float time)> invokes = new List<(MonoBehaviour, string, float)> ();

		// Empties the scene, as loading a new one does, and sets the clock back to 0.
		public static void Clear () {
			GameObject.scene.Clear ();
			invokes.Clear ();
			Time.time = 0;
		}

		// One frame: Start for the behaviours not started yet, every Update, every LateUpdate, then the
		// clock moves on by seconds and the Invoke calls that have fallen due run.
		public static void RunFrame (float seconds) {
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject gameObject in GameObject.Active ())
				foreach (Component component in gameObject.components)
					if (component is MonoBehaviour behaviour)
						behaviours.Add (behaviour);
			foreach (MonoBehaviour behaviour in behaviours) {
				if (!behaviour.started) {
					behaviour.started = true;
					behaviour.Call ("Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
				behaviour.Call ("Update");
			foreach (MonoBehaviour behaviour in behaviours)
				behaviour.Call ("LateUpdate");
			Time.time += seconds;
			var due = invokes.FindAll (i => i.time <= Time.time);
			invokes.RemoveAll (i => i.time <= Time.time);
			foreach (var invocation in due)
				if (invocation.behaviour)
					invocation.behaviour.Call (invocation.methodName);
		}
	}
}
