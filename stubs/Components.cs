// Stand-in for the Unity engine's components and services that the scripts call. It is not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class CanvasGroup : Component {
		public float alpha = 1;
	}

	public class Animator : Component {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}

		public bool GetBool (string name) {
			return bools.TryGetValue (name, out bool value) && value;
		}
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}
	}

	public class Sprite : Object {
	}

	public static class Resources {
		/// <summary>
		/// Does nothing here and returns nothing. In Unity it unloads unreferenced assets and
		/// returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets () {
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogError (object message) {
			Console.Error.WriteLine (message);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return ints.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			ints [key] = value;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
	}
}
