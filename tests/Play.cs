using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The scenes share the engine's static state
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the program's scenes as a player would, each click through Scenes.Command
static class Play {
	// A first start with PlayerPrefs in memory, then a difficulty button: 1 easy, 2 medium, 3 hard
	public static void Table (int gameType) {
		Scenes.Start (null);
		Click (490 + 512 * (gameType - 1), 530);
	}
	public static void Click (float x, float y) {
		Scenes.Command ("click " + x + " " + y);
	}
	// A click followed by only n frames, so that the next one lands while a deal still runs
	public static void ClickFor (int frames, float x, float y) {
		Engine.Click (x, y);
		for (int i = 0; i < frames; i++) {
			Engine.Frame ();
		}
	}
	// In the top strip of the collider, the part that a card lower in the column leaves free
	public static void Click (string name) {
		Rect r = Scenes.ScreenRect (GameObject.Find (name));
		Click (r.x + r.width / 2, r.y + 5);
	}
	// Lays out a position: the card's rank and suit, face up
	public static void Lay (string name, int rank, int suit) {
		Card c = GameObject.Find (name).GetComponent<Card> ();
		c.cardRank = rank;
		c.cardFraction = suit;
		c.cardVisble = true;
	}
	public static bool Shows (string text) {
		return Engine.lines.Any (l => l.Contains ("\"" + text + "\""));
	}
	public static List<Card> Cards () {
		return Engine.objects.Select (o => o.GetComponent<Card> ()).Where (c => c != null).ToList ();
	}
}
