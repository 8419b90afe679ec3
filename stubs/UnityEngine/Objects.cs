/*
 * Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour,
 * Transform and RectTransform, with the life cycle that Host runs (Awake, OnEnable, Start, Update),
 * SendMessage, Invoke, Instantiate, Destroy and DontDestroyOnLoad.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>False once destroyed; a component goes with its GameObject.</summary>
		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed && !(o is Component c && c.gameObject.destroyed);
		}

		public override string ToString () {
			return name;
		}

		/// <summary>
		/// Copies a GameObject, its children and their components as a new root at the position;
		/// fields that point into the original point into the copy.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			var map = new Dictionary<Object, Object> ();
			GameObject copy = CopyTree (source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (var pair in map) {
				if (pair.Value is Component component && !(component is Transform)) {
					for (Type t = component.GetType (); t != typeof(Object); t = t.BaseType) {
						foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							if (f.GetValue (component) is Object value && map.TryGetValue (value, out Object mapped))
								f.SetValue (component, mapped);
						}
					}
				}
			}
			if (copy.activeInHierarchy)
				Host.Enable (copy);
			return copy;
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject (source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			copy.tag = source.tag;
			copy.active = source.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localRotation = source.transform.localRotation;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components) {
				if (c is Transform)
					continue;
				var clone = (Component)c.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour mb)
					mb.awoken = mb.started = false;
				copy.components.Add (clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children.ToArray ())
				CopyTree (child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>Removes a GameObject and its children at once.</summary>
		public static void Destroy (Object obj) {
			// Unity accepts any Object here, such as a component, and destroys it at the end of
			// the frame; this stub casts to GameObject, so a component throws
			// InvalidCastException, and the object leaves Host at once.
			var go = (GameObject)obj;
			go.transform.parent = null;
			Host.Remove (go);
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			while (go.transform.parent != null)
				go = go.transform.parent.gameObject;
			go.kept = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool kept;
		public string tag = "Untagged";

		public GameObject () : this ("New Game Object") {
		}

		/// <summary>A RectTransform among the types replaces the Transform, as on a UI object.</summary>
		public GameObject (string name, params Type[] components) {
			this.name = name;
			transform = Array.IndexOf (components, typeof(RectTransform)) >= 0 ? new RectTransform () : new Transform ();
			transform.gameObject = this;
			this.components.Add (transform);
			foreach (Type type in components)
				if (type != typeof(RectTransform))
					AddComponent (type);
			Host.objects.Add (this);
		}

		public Transform transform { get; }

		public bool activeSelf => active;

		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Host.Enable (this);
		}

		public T GetComponent<T> () where T : class {
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof(T));
		}

		Component AddComponent (Type type) {
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public void SendMessage (string methodName) {
			SendMessage (methodName, null);
		}

		/// <summary>Calls the named method on every script of this object, if it is active.</summary>
		public void SendMessage (string methodName, object value) {
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray ())
					if (c is MonoBehaviour mb)
						received |= Host.Call (mb, methodName, value);
			// Unity reports a message without a receiver as an error by default; here it is only a
			// Debug.Log line.
			if (!received)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) {
			return Host.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Host.objects.Find (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T> ();
		}

		public void SendMessage (string methodName) {
			gameObject.SendMessage (methodName);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke (string methodName, float time) {
			Host.invokes.Add ((this, methodName, Time.time + time));
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>A child's position is its parent's position plus its local position.</summary>
		public Vector3 position {
			// Unlike Unity, a parent's rotation and scale play no part: the world position is only
			// the sum of local positions up the chain.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set { SetParent (value); }
		}

		/// <summary>
		/// Unity's SetParent and parent setter keep the world position by default; this one keeps
		/// localPosition, so a reparented object moves with its new parent.
		/// </summary>
		public void SetParent (Transform newParent) {
			parentTransform?.children.Remove (this);
			parentTransform = newParent;
			newParent?.children.Add (this);
		}
	}

	public class RectTransform : Transform {
	}
}
