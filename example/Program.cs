// The engine's part and no more: builds the two scenes with blank placeholder art, runs the frames,
// takes typed clicks and prints the screen. Start: dotnet run --project example -- FILE
using System;
using UnityEngine;

/// <summary>
/// Hosts the two levels on the stub engine; the tests call Start, Command and ScreenRect directly.
/// </summary>
public static class Scenes {
	// PlayerPrefs in the file (null: in memory), level 0 loaded and run
	public static void Start (string prefsFile) {
		// Every pixel coordinate below and in the tests assumes this 1920 by 1080 screen.
		Engine.Screen (1920, 1080);
		Engine.Prefs (prefsFile);
		// The index is the level number that Application.LoadLevel asks for, and Engine.Frame
		// builds that level at the end of the same frame.
		Engine.levels = new Action[] { MenuLevel, TableLevel };
		// Cleared so that a later Start in the same process, as each test makes, runs frames again
		// after a quit.
		Engine.quit = false;
		Engine.Load (0);
		Run ();
	}
	// "click X Y" or "type TEXT", then 5 s of frames
	public static void Command (string line) {
		string[] w = line.Split (' ');
		float x, y;
		// Anything else, such as "click 5" or "click a b", is ignored, but the frames still run.
		if (w [0] == "click" && w.Length == 3 && float.TryParse (w [1], out x) && float.TryParse (w [2], out y)) {
			Engine.Click (x, y);
		}
		if (w [0] == "type") {
			// Substring(4) drops the word "type"; the text waits in Engine.typed until the next
			// text field drawn takes it.
			Engine.typed = line.Substring (4).Trim ();
		}
		Run ();
	}
	public static void Run () {
		// With Engine.step at 0.02 s, 250 frames make the 5 s; a quit stops the loop early.
		for (int i = 0; i < 250 && !Engine.quit; i++) {
			Engine.Frame ();
		}
	}
	// Where the object's collider stands on the screen, in GUI pixels from the top-left
	public static Rect ScreenRect (GameObject o) {
		Camera cam = Camera.main;
		Vector3 size = o.GetComponent<BoxCollider> ().size;
		Vector3 p = o.transform.position - cam.transform.position;
		// Pixels per world unit: 1080 / (2 * 5) = 108 with the default orthographicSize of 5.
		float k = Screen.height / (2 * cam.orthographicSize);
		// World y grows upward and GUI y downward, so the rect's top comes from the collider's
		// upper edge; a 1.6 by 2.2 box centred on the camera gives (874,421,173,238).
		return new Rect (Screen.width / 2f + (p.x - size.x / 2) * k, Screen.height / 2f - (p.y + size.y / 2) * k, size.x * k, size.y * k);
	}
	public static void Print () {
		foreach (string line in Engine.lines) {
			Console.WriteLine (line);
		}
		foreach (GameObject o in Engine.objects) {
			SpriteRenderer r = o.GetComponent<SpriteRenderer> ();
			// Only scene objects with a sprite are listed: prefabs never are, and the menu's
			// camera has no renderer.
			if (r != null && r.sprite != null) {
				Console.WriteLine (o.name + " " + r.sprite.name + (o.GetComponent<BoxCollider> () == null ? "" : " " + ScreenRect (o)));
			}
		}
		Console.WriteLine ();
	}

	static void Main (string[] args) {
		// The tests pass null instead, which keeps the prefs in memory.
		Start (args.Length > 0 ? args [0] : "playerprefs.txt");
		Print ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Command (line);
			Print ();
		}
	}

	static GUIStyle Style (string name) {
		return new GUIStyle { name = name };
	}

	// Level 0: the camera with Menu
	static void MenuLevel () {
		GameObject cam = new GameObject ("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		Menu menu = cam.AddComponent<Menu> ();
		menu.cardsTexture = new GUIStyle[] { Style ("easy"), Style ("medium"), Style ("hard") };
		menu.infoTextures = new Texture2D[6];
		for (int i = 0; i < 6; i++) {
			menu.infoTextures [i] = new Texture2D { name = "info" + i };
		}
		menu.backGl = new Texture2D { name = "background" };
		menu.loadButt = Style ("load");
		menu.settingsButt = Style ("settings");
		menu.gamesButt = Style ("games");
		menu.infoButt = Style ("info");
		menu.quitButt = Style ("quit");
		menu.langButt = Style ("lang");
		menu.deleteButt = Style ("delete");
		menu.upArrowButt = Style ("up");
		menu.downArrowButt = Style ("down");
		menu.bordsButt = new GUIStyle[6];
		for (int i = 0; i < 6; i++) {
			menu.bordsButt [i] = Style ("board" + i);
		}
		menu.textStyle = Style ("text");
		menu.titleStyle = Style ("title");
	}

	// Level 1: the table, its camera with MainLogicScript and the prefabs it copies
	static void TableLevel () {
		Vector3 box = new Vector3 (1.6f, 2.2f, 0);
		Sprite back = new Sprite { name = "back" };
		GameObject cam = new GameObject ("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		GameObject field = new GameObject ("GameField");
		field.transform.position = new Vector3 (0, 0, 20);
		field.AddComponent<SpriteRenderer> ();
		MainLogicScript game = cam.AddComponent<MainLogicScript> ();

		// Slot 0 is the pile, 1 to 52 are the cards and 54 is the empty-column marker.
		game.cardsTexture = new GameObject[55];
		// Prefabs stay out of the scene until they are copied with Instantiate, so they are never
		// updated, found or clicked themselves.
		GameObject pile = Engine.Prefab ("CD");
		pile.AddComponent<SpriteRenderer> ().sprite = back;
		pile.AddComponent<BoxCollider> ().size = box;
		game.cardsTexture [0] = pile;
		// Cards suit by suit at (suit - 1) * 13 + rank
		for (int suit = 1; suit <= 4; suit++) {
			for (int rank = 1; rank <= 13; rank++) {
				GameObject card = Engine.Prefab ("Card");
				card.tag = "Card";
				Card c = card.AddComponent<Card> ();
				c.cardRank = rank;
				c.cardFraction = suit;
				c.cardBack = back;
				card.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = "face " + rank + "/" + suit };
				card.AddComponent<BoxCollider> ().size = box;
				// For example, suit 2 rank 1 lands in slot 14 and suit 4 rank 13 in slot 52.
				game.cardsTexture [(suit - 1) * 13 + rank] = card;
			}
		}
		GameObject mark = Engine.Prefab ("EmptyMark");
		mark.tag = "Mark";
		mark.AddComponent<Empty> ();
		mark.AddComponent<BoxCollider> ().size = box;
		game.cardsTexture [54] = mark;
		game.endCard = Engine.Prefab ("PKingCard");
		game.endCard.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = "king" };

		for (int i = 0; i < 6; i++) {
			// Surface i goes with the menu's board i: a stored BackBoards ID of 3 shows surface3
			// on GameField, as a test checks.
			game.bordSurfase [i] = new Sprite { name = "surface" + i };
		}
		game.currCars = new System.Collections.Generic.List<GameObject> ();
		game.saveButt = Style ("save");
		game.winStyle = Style ("win");
		game.stringStyle = Style ("string");
		game.exitButton = Style ("exit");
		game.sliderSkin = new GUISkin { name = "slider" };
	}
}
