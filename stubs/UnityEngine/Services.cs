/*
 * Stand-in for Unity's analytics and ads services: events and shown videos are logged.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics {

	public static class Analytics {
		public static void CustomEvent (string customEventName, IDictionary<string, object> eventData) {
			Debug.Log ("Analytics " + customEventName + ": " + string.Join (", ", eventData.Select (p => p.Key + "=" + p.Value)));
		}
	}
}

namespace UnityEngine.Advertisements {

	/// <summary>An ad service that always has a video ready.</summary>
	public static class Advertisement {
		public static bool IsReady () {
			return true;
		}

		public static void Show () {
			Debug.Log ("Advertisement: video shown");
		}
	}
}
