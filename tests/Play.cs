using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts the game as a first launch and plays it through the player's scenes.</summary>
static class Play {

	public static void FirstLaunch () {
		PlayerPrefs.DeleteAll ();
		Scenes.Register ();
		Host.Start ("MainScene");
		Host.Frame ();
	}

	public static bool Active (string name) {
		return GameObject.Find (name) != null;
	}

	public static T Get<T> (string name) where T : class {
		return GameObject.Find (name).GetComponent<T> ();
	}

	public static int Count (string line) {
		return Host.log.Count (l => l == line);
	}
}
