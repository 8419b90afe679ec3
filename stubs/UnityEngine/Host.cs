/*
 * Host side of the engine stand-in, for the player and the tests (not Unity's API): scenes
 * registered by name, frames of 1/60 s (pending Starts, Updates, the visibility check, due Invokes,
 * then a pending level load), clicks, taps, the back key and a text description of the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine {

	public static class Host {
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal static string pendingLevel;
		internal static bool escapeDown, mouseDown;

		/// <summary>Every line logged since the last Start.</summary>
		public static readonly List<string> log = new List<string> ();

		/// <summary>Set once Application.Quit has been called.</summary>
		public static bool quit;

		public static void Register (string scene, Action build) {
			scenes[scene] = build;
		}

		/// <summary>Clears everything, kept objects too, and loads the scene.</summary>
		public static void Start (string scene) {
			foreach (GameObject go in objects.ToArray ())
				Remove (go);
			invokes.Clear ();
			log.Clear ();
			pendingLevel = null;
			quit = false;
			Load (scene);
		}

		internal static void Load (string scene) {
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null && !go.kept)
					Remove (go);
			int first = objects.Count;
			scenes[scene] ();
			foreach (MonoBehaviour mb in Scripts (objects.Skip (first)))
				if (!mb.awoken && mb.gameObject.activeInHierarchy) {
					mb.awoken = true;
					Call (mb, "Awake", null);
					Call (mb, "OnEnable", null);
				}
		}

		/// <summary>The scripts of these objects in order, each object's read as it is reached.</summary>
		static IEnumerable<MonoBehaviour> Scripts (IEnumerable<GameObject> of) {
			return of.ToArray ().SelectMany (go => go.components.OfType<MonoBehaviour> ().ToArray ());
		}

		/// <summary>Awake (the first time) and OnEnable for each script of an object that became active.</summary>
		internal static void Enable (GameObject root) {
			if (!root.activeInHierarchy)
				return;
			foreach (MonoBehaviour mb in root.components.OfType<MonoBehaviour> ().ToArray ()) {
				if (!mb.awoken) {
					mb.awoken = true;
					Call (mb, "Awake", null);
				}
				Call (mb, "OnEnable", null);
			}
			foreach (Transform child in root.transform.children.ToArray ())
				Enable (child.gameObject);
		}

		internal static void Remove (GameObject go) {
			go.destroyed = true;
			objects.Remove (go);
			foreach (Transform child in go.transform.children.ToArray ())
				Remove (child.gameObject);
		}

		/// <summary>Calls a script's method by name, private ones too; false where it has none.</summary>
		internal static bool Call (MonoBehaviour mb, string name, object value) {
			Type type = mb.GetType ();
			if (!methods.TryGetValue ((type, name), out MethodInfo method))
				methods[(type, name)] = method = type.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			try {
				method.Invoke (mb, method.GetParameters ().Length == 1 ? new[] { value } : null);
			} catch (TargetInvocationException e) {
				// As the engine does, a script's exception is logged and the frame goes on.
				Debug.Log ("Exception in " + type.Name + "." + name + ": " + e.InnerException);
			}
			return true;
		}

		public static void Frame () {
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in Scripts (objects))
				if (mb.awoken && !mb.started && mb.gameObject.activeInHierarchy) {
					mb.started = true;
					Call (mb, "Start", null);
				}
			foreach (MonoBehaviour mb in Scripts (objects))
				if (mb.started && mb.gameObject.activeInHierarchy)
					Call (mb, "Update", null);
			CheckVisibility ();
			foreach (var due in invokes.Where (i => i.due <= Time.time + 0.0001f).ToArray ()) {
				invokes.Remove (due);
				if (!due.target.gameObject.destroyed)
					Call (due.target, due.method, null);
			}
			if (pendingLevel != null)
				Load (pendingLevel);
			mouseDown = escapeDown = false;
		}

		/// <summary>
		/// OnBecameInvisible for the scripts of each shown sprite that was in the camera's view and
		/// has now left it wholly; a sprite never in view gets nothing.
		/// </summary>
		static void CheckVisibility () {
			Camera camera = objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);
			if (camera == null)
				return;
			Vector3 centre = camera.transform.position;
			foreach (GameObject go in objects.ToArray ()) {
				SpriteRenderer r = go.GetComponent<SpriteRenderer> ();
				if (r == null || !r.enabled || !r.sprite || !go.activeInHierarchy)
					continue;
				Vector3 p = go.transform.position, size = r.bounds.size;
				bool inView = Math.Abs (p.x - centre.x) < camera.orthographicSize * camera.aspect + size.x / 2
					&& Math.Abs (p.y - centre.y) < camera.orthographicSize + size.y / 2;
				if (r.inView && !inView)
					foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour> ().ToArray ())
						Call (mb, "OnBecameInvisible", null);
				r.inView = inView;
			}
		}

		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round (seconds * 60) && !quit; i++)
				Frame ();
		}

		/// <summary>Taps the button on the named object; false, and a log line, where it can't be clicked.</summary>
		public static bool Click (string name) {
			Tap ();
			GameObject go = GameObject.Find (name);
			UI.Button button = go?.GetComponent<UI.Button> ();
			if (button == null || !button.enabled) {
				Debug.Log (name + " can't be clicked");
				return false;
			}
			button.onClick.Invoke ();
			Frame ();
			return true;
		}

		public static void Tap () {
			mouseDown = true;
			Frame ();
		}

		public static void Back () {
			escapeDown = true;
			Frame ();
		}

		/// <summary>Each object active in the hierarchy, indented under its parent, with what it shows.</summary>
		public static string Describe () {
			var text = new StringBuilder ();
			foreach (GameObject go in objects.Where (o => o.transform.parent == null).ToArray ())
				Describe (go, "", text);
			return text.ToString ();
		}

		static void Describe (GameObject go, string indent, StringBuilder text) {
			if (!go.activeInHierarchy)
				return;
			text.Append (indent).Append (go.name);
			if (go.tag != "Untagged")
				text.Append (" [").Append (go.tag).Append (']');
			foreach (Component c in go.components) {
				if (c is UI.Text t)
					text.Append (" \"").Append (t.text).Append ('"').Append (t.color == Color.white ? "" : " " + t.color);
				else if (c is UI.Image image)
					text.Append (" image:").Append (image.sprite?.name ?? "none").Append (image.color == Color.white ? "" : " " + image.color);
				else if (c is SpriteRenderer r && r.enabled)
					text.Append (" sprite:").Append (r.sprite?.name ?? "none");
				else if (c is UI.Button b)
					text.Append (b.enabled ? " (button)" : " (button off)");
				else if (c is AudioSource a && a.isPlaying)
					text.Append (" (playing)");
			}
			Vector3 scale = go.transform.localScale;
			if (scale.x != 1 || scale.y != 1 || scale.z != 1)
				text.Append (" scale ").Append (scale);
			text.AppendLine ();
			foreach (Transform child in go.transform.children)
				Describe (child.gameObject, indent + "  ", text);
		}
	}
}
