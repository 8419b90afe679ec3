/*
 * Stand-in for UnityEngine.UI: Text, Image and Button, whose click the host raises.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;

		/// <summary>Sizes the object to its sprite; a placeholder has no size of its own.</summary>
		public void SetNativeSize () {
		}
	}

	public class Button : Behaviour {
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent {
			readonly List<Action> listeners = new List<Action> ();

			public void AddListener (Action call) {
				listeners.Add (call);
			}

			public void Invoke () {
				foreach (Action call in listeners.ToArray ())
					call ();
			}
		}
	}
}
