// Stand-in for the Unity engine: the members that the scripts and the start call. Program.Build holds the scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class MonoBehaviour {
		internal bool started;

		internal void Call(string methodName, object[] args) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, args);
		}
		public void Invoke(string methodName, float time) {
			Application.invokes.Add(Tuple.Create(this, methodName, Time.time + time));
		}
	}

	public class GameObject {
		public string tag;
		public bool activeSelf = true;
		internal List<MonoBehaviour> scripts = new List<MonoBehaviour>();

		public GameObject() { Application.objects.Add(this); }
		public void SetActive(bool value) { activeSelf = value; }
		public T AddComponent<T>() where T : MonoBehaviour, new() {
			T c = new T();
			scripts.Add(c);
			return c;
		}
		public T GetComponent<T>() { return scripts.OfType<T>().FirstOrDefault(); }
		public void SendMessage(string methodName, object value) {
			// With no receiver this stub does nothing, while Unity's default SendMessage logs an
			// error.
			foreach (MonoBehaviour s in scripts.ToArray()) s.Call(methodName, new object[] { value });
		}
	}

	public class Collider {
		public GameObject gameObject;
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static bool escape;
		/// <summary>
		/// Any key gives the escape flag in this stub, unlike Unity, which checks the key asked
		/// for.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return escape; }
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values are held in memory only, for the run, unlike Unity's PlayerPrefs, which persist
		/// between runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Application {
		public static string[] scenes = "MainMenu Level1 Level2 Level3 Level4 Level5 Level6 Level7 Level8 Level9".Split(' ');
		public static int loadedLevel;
		public static string loadedLevelName;
		public static bool quitting;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();

		public static void LoadLevel(string name) { LoadLevel(Array.IndexOf(scenes, name)); }
		/// <summary>
		/// Loads at once within the call, while Unity completes a scene load in the next frame.
		/// </summary>
		public static void LoadLevel(int index) {
			if (index < 0 || index >= scenes.Length) return;
			objects.Clear();
			invokes.Clear();
			loadedLevel = index;
			loadedLevelName = scenes[index];
			Program.Build(index);
		}
		public static void Quit() { quitting = true; }

		// Start once on new scripts, then Update, then due Invokes.
		public static void Frame(float seconds, bool escapePressed) {
			Input.escape = escapePressed;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour s in Scripts()) if (!s.started) { s.started = true; s.Call("Start", null); }
			foreach (MonoBehaviour s in Scripts()) s.Call("Update", null);
			foreach (var i in invokes.ToArray()) if (i.Item3 <= Time.time) { invokes.Remove(i); i.Item1.Call(i.Item2, null); }
			Input.escape = false;
		}
		static List<MonoBehaviour> Scripts() { return objects.Where(o => o.activeSelf).SelectMany(o => o.scripts).ToList(); }
	}
}
