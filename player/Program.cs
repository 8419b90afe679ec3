/*
 * The host's part: loads MainScene, prints the screen, then takes one command a line from standard
 * input: click NAME, tap, back, wait SECONDS, show, quit. Log lines print as they come.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class Program {

	public static void Main () {
		Scenes.Register ();
		Host.Start ("MainScene");
		Host.Frame ();
		Console.Write (Host.Describe ());
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			string[] words = line.Trim ().Split (' ', 2);
			string argument = words.Length > 1 ? words[1].Trim () : "";
			switch (words[0]) {
			case "click":
				Host.Click (argument);
				break;
			case "tap":
				Host.Tap ();
				break;
			case "back":
				Host.Back ();
				break;
			case "wait":
				if (float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
					Host.Run (seconds);
				else
					Console.WriteLine ("wait takes a number of seconds");
				break;
			case "show":
				Console.Write (Host.Describe ());
				break;
			case "quit":
				return;
			case "":
				break;
			default:
				Console.WriteLine ("commands: click NAME, tap, back, wait SECONDS, show, quit");
				break;
			}
		}
	}
}
