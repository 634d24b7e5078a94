// The host's handle on this stand-in of the Unity engine (no engine API): level builders, frames,
// clicks, typed text and what the last frame drew. The program in example/ drives it.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Engine {
		// Builders of the scenes, by level number
		public static Action[] levels;
		// Time.deltaTime of every frame
		public static float step = 0.02f;
		// Text for the next text field drawn
		public static string typed;
		// GUI lines of the last frame
		public static List<string> lines = new List<string> ();
		// Set by Application.Quit
		public static bool quit;
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<Object> doomed = new List<Object> ();
		internal static int nextLevel = -1;
		internal static Vector3 click;
		internal static bool clicked;
		private static bool clickNext;

		public static IList<GameObject> objects {
			get { return scene.AsReadOnly (); }
		}
		public static void Screen (int width, int height) {
			UnityEngine.Screen.width = width;
			UnityEngine.Screen.height = height;
		}
		// PlayerPrefs kept in this file; null keeps them in memory only
		public static void Prefs (string file) {
			PlayerPrefs.Open (file);
		}
		public static GameObject Prefab (string name) {
			return new GameObject (name, false);
		}
		// Empties the scene and builds the level
		public static void Load (int level) {
			foreach (GameObject o in scene) {
				o.destroyed = true;
			}
			scene.Clear ();
			doomed.Clear ();
			levels [level] ();
		}
		// A click at GUI pixel (x, y) from the top-left, in the next frame
		public static void Click (float x, float y) {
			click = new Vector3 (x, y, 0);
			clickNext = true;
		}
		public static void Frame () {
			Time.deltaTime = step;
			clicked = clickNext;
			clickNext = false;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject o in scene) {
				foreach (Component c in o.components) {
					if (c is MonoBehaviour) {
						behaviours.Add ((MonoBehaviour)c);
					}
				}
			}
			foreach (MonoBehaviour b in behaviours) {
				if (!b.started) {
					b.started = true;
					b.Call ("Start");
				}
			}
			foreach (MonoBehaviour b in behaviours) {
				b.Call ("Update");
			}
			lines.Clear ();
			foreach (MonoBehaviour b in behaviours) {
				b.Call ("OnGUI");
			}
			clicked = false;
			foreach (Object o in doomed) {
				o.destroyed = true;
				scene.Remove (o as GameObject);
			}
			doomed.Clear ();
			if (nextLevel >= 0) {
				int level = nextLevel;
				nextLevel = -1;
				Load (level);
			}
		}
	}
}
