using System.Collections.Generic;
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

	/// <summary>Clicks the named button, which must be clickable, then lets time pass.</summary>
	public static void Click (string name, float wait = 1) {
		Assert.True (Host.Click (name), name + " can't be clicked");
		Host.Run (wait);
		Assert.DoesNotContain (Host.log, line => line.StartsWith ("Exception"));
	}

	/// <summary>From the main menu to a career stage, under way once its goal has moved away.</summary>
	public static void Stage (int location, int level) {
		Click ("Play");
		Click ("Career", 2);
		Click ("Location" + location, 2);
		Click ("Level" + level, 4);
	}

	/// <summary>Taps the ingredient button of each order item, in order.</summary>
	public static void Tap (IEnumerable<GameObject> items) {
		foreach (GameObject item in items.ToArray ())
			Click ("Ingredient" + item.tag, 0);
	}

	/// <summary>Taps the current order's ingredients in order, then waits for the next.</summary>
	public static void Serve () {
		Tap (GameScene.MenuArray.Concat (GameScene.MenuAddArray));
		Host.Run (2);
	}

	/// <summary>Ends the round under way with the given money, as the timer running out would.</summary>
	public static void End (int money) {
		GameScene.TotalMoney = money;
		GameScene.LevelTime = 0;
		Host.Run (2);
	}

	public static bool Active (string name) {
		return GameObject.Find (name) != null;
	}

	public static T Get<T> (string name) where T : class {
		return GameObject.Find (name).GetComponent<T> ();
	}

	public static string Text (string name) {
		return Get<UnityEngine.UI.Text> (name).text;
	}

	public static int Count (string line) {
		return Host.log.Count (l => l == line);
	}
}
