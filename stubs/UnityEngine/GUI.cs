// A plain stand-in for the Unity engine, which can't run here: only the members that src/ calls,
// written from their callers. Immediate GUI, screen, input, time, settings and levels.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
		internal bool Contains (Vector3 p) {
			return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		}
		public override string ToString () {
			// Prints whole pixels as (x,y,width,height), where Unity's Rect prints labelled fields
			// with two decimals; the tests match this form.
			return string.Format ("({0:0},{1:0},{2:0},{3:0})", x, y, width, height);
		}
	}

	public class RectOffset {
		public int top;
	}

	public class GUIStyle {
		public string name = "";
		public RectOffset padding = new RectOffset ();
	}

	// Each call draws one line of this frame's screen; a click counts in its own frame only
	public static class GUI {
		public static GUISkin skin;

		public static void Label (Rect position, string text) {
			Draw ("Label", position, text, null);
		}
		public static void Label (Rect position, string text, GUIStyle style) {
			Draw ("Label", position, text, style);
		}
		public static void Box (Rect position, string text) {
			Draw ("Box", position, text, null);
		}
		public static void DrawTexture (Rect position, Texture2D image) {
			Draw ("DrawTexture", position, image.name, null);
		}
		public static bool Button (Rect position, string text, GUIStyle style) {
			Draw ("Button", position, text, style);
			return Engine.clicked && position.Contains (Engine.click);
		}
		// Takes the text the host typed, if any
		public static string TextField (Rect position, string text, int maxLength) {
			if (Engine.typed != null) {
				text = Engine.typed.Length > maxLength ? Engine.typed.Substring (0, maxLength) : Engine.typed;
				Engine.typed = null;
			}
			Draw ("TextField", position, text, null);
			return text;
		}
		public static float VerticalSlider (Rect position, float value, float topValue, float bottomValue) {
			if (Engine.clicked && position.Contains (Engine.click)) {
				value = topValue + (Engine.click.y - position.y) / position.height * (bottomValue - topValue);
			}
			Draw ("VerticalSlider", position, value.ToString ("0.00"), null);
			return value;
		}
		private static void Draw (string kind, Rect position, string text, GUIStyle style) {
			Engine.lines.Add (kind + " " + position + " \"" + text + "\"" + (style == null ? "" : " " + style.name));
		}
	}

	public static class Screen {
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public static class Input {
		public static Vector3 mousePosition {
			// The last click's position, flipped to count from the bottom as in Unity, not the
			// pointer's current place.
			get { return new Vector3 (Engine.click.x, Screen.height - Engine.click.y, 0); }
		}
		public static bool GetMouseButtonUp (int button) {
			return button == 0 && Engine.clicked;
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.Error.WriteLine (message);
		}
	}

	public static class Random {
		private static System.Random generator = new System.Random ();

		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}

	public static class Application {
		public static void LoadLevel (int index) {
			Engine.nextLevel = index;
		}
		/// <summary>
		/// Prints the URL instead of opening it in a browser as Unity does.
		/// </summary>
		public static void OpenURL (string url) {
			System.Console.WriteLine ("OpenURL " + url);
		}
		public static void Quit () {
			Engine.quit = true;
		}
	}

	// In memory; with a file named by the host, read at start and written on each change
	public static class PlayerPrefs {
		private static Dictionary<string, object> prefs = new Dictionary<string, object> ();
		private static string file;

		internal static void Open (string path) {
			file = path;
			prefs.Clear ();
			if (path != null && File.Exists (path)) {
				foreach (string line in File.ReadAllLines (path)) {
					string[] p = line.Split ('\t', 3);
					prefs [p [0]] = p [1] == "i" ? (object)int.Parse (p [2]) : p [2];
				}
			}
		}
		private static void Set (string key, object value) {
			prefs [key] = value;
			Save ();
		}
		/// <summary>
		/// Rewrites the whole file on every change, whereas Unity writes PlayerPrefs to disk only
		/// on quit or PlayerPrefs.Save.
		/// </summary>
		private static void Save () {
			if (file != null) {
				List<string> lines = new List<string> ();
				foreach (KeyValuePair<string, object> p in prefs) {
					lines.Add (p.Key + (p.Value is int ? "\ti\t" : "\ts\t") + p.Value);
				}
				File.WriteAllLines (file, lines);
			}
		}
		public static int GetInt (string key) {
			object v;
			return prefs.TryGetValue (key, out v) && v is int ? (int)v : 0;
		}
		public static string GetString (string key) {
			object v;
			return prefs.TryGetValue (key, out v) && v is string ? (string)v : "";
		}
		public static void SetInt (string key, int value) {
			Set (key, value);
		}
		public static void SetString (string key, string value) {
			Set (key, value);
		}
		public static bool HasKey (string key) {
			return prefs.ContainsKey (key);
		}
		public static void DeleteKey (string key) {
			prefs.Remove (key);
			Save ();
		}
	}
}
