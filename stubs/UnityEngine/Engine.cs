/*
 * Stand-in for Unity's engine services that the scripts call: Application, Time, Input, Debug,
 * PlayerPrefs (saved in PlayerPrefs.txt in the working folder), Resources (blank placeholder
 * sprites named after their path) and Random.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine {

	public enum RuntimePlatform { Android, IPhonePlayer }

	public enum SystemLanguage { English, Russian }

	public enum KeyCode { Escape }

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {
	}

	public static class Application {
		public static RuntimePlatform platform => RuntimePlatform.Android;

		public static SystemLanguage systemLanguage =>
			CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English;

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel (string name) {
			Host.pendingLevel = name;
		}

		public static void OpenURL (string url) {
			Debug.Log ("open URL: " + url);
		}

		public static void Quit () {
			Debug.Log ("quit");
			Host.quit = true;
		}
	}

	public static class Time {
		public static float deltaTime => 1f / 60f;
		public static float time { get; internal set; }
	}

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return key == KeyCode.Escape && Host.escapeDown;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && Host.mouseDown;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			string line = message?.ToString () ?? "Null";
			Host.log.Add (line);
			Console.WriteLine (line);
		}
	}

	public static class PlayerPrefs {
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (System.IO.File.Exists (File))
						foreach (string line in System.IO.File.ReadAllLines (File)) {
							string[] parts = line.Split (' ');
							values[parts[0]] = int.Parse (parts[1]);
						}
				}
				return values;
			}
		}

		public static int GetInt (string key) {
			return Values.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			Values[key] = value;
			Save ();
		}

		public static void DeleteAll () {
			Values.Clear ();
			Save ();
		}

		static void Save () {
			System.IO.File.WriteAllLines (File, values.Select (pair => pair.Key + " " + pair.Value));
		}
	}

	public static class Resources {
		public static Object Load (string path, Type systemTypeInstance) {
			return new Sprite { name = path };
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		/// <summary>An int from min up to, not including, max; min where max is not above it.</summary>
		public static int Range (int min, int max) {
			return max <= min ? min : random.Next (min, max);
		}
	}
}
