/*
 * Plays the table through clicks on named cards and piles, after Play.Lay sets up chosen
 * positions: the opening and pile deals, picking and dropping runs, clearing a full suit, saving a
 * win and scrolling. Each test starts a fresh game with prefs in memory.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TableTests {
	[Fact]
	public void OpeningDealLaysFiftyFourCardsWithTheLastTenFaceUp () {
		Scenes.Start (null);
		// 1514 = 490 + 512 * 2 is the hard button, and only 30 frames run, so the deal is still
		// going.
		Play.ClickFor (30, 1514, 530);
		// The edge of pile CD5, clicked while the deal runs, deals nothing
		Rect pile = Scenes.ScreenRect (GameObject.Find ("CD5"));
		Play.Click (pile.x + pile.width - 5, pile.y + 5);

		var cards = Play.Cards ();
		Assert.Equal (54, cards.Count);
		Card[,] field = Camera.main.GetComponent<MainLogicScript> ().gameField;
		Assert.All (cards, c => Assert.Equal (c.cardX + "|" + c.cardY, c.name));
		Assert.All (cards, c => Assert.Equal (1920 / 1080f, c.transform.localScale.x, 3));
		Assert.All (cards, c => Assert.Equal (field [c.cardX, c.cardY].cardFraction * 100 + field [c.cardX, c.cardY].cardRank, c.cardFraction * 100 + c.cardRank));
		// Ten face-up cards: the feet of columns 0 to 3 at row 5 and of columns 4 to 9 at row 4,
		// so 4 * 6 + 6 * 5 = 54 cards lie out.
		Assert.Equal (cards.Where (c => c.cardY == 5 || (c.cardY == 4 && c.cardX >= 4)), cards.Where (c => c.cardVisble));
		// The other 50 wait in five piles of ten, CD4 to CD8.
		for (int i = 1; i <= 8; i++) {
			Assert.Equal (i >= 4, GameObject.Find ("CD" + i) != null);
		}
	}

	[Fact]
	public void TopPileDealsTenFaceUpCardsOneToEachColumnAndGoes () {
		Play.Table (3);
		Rect pile = Scenes.ScreenRect (GameObject.Find ("CD4"));
		Play.ClickFor (5, pile.x + 5, pile.y + 5);
		// A second click while it deals deals no more
		Play.Click ("CD4");

		Card[] deck = Camera.main.GetComponent<MainLogicScript> ().begginDeck.cards;
		Assert.Equal (64, Play.Cards ().Count);
		for (int x = 0; x < 10; x++) {
			Card c = GameObject.Find (x + "|" + (x < 4 ? 6 : 5)).GetComponent<Card> ();
			Assert.True (c.cardVisble);
			// The first pile dealt takes deck cards 54 to 63, one per column from column 0, and
			// they land on row 6 of the taller columns.
			Assert.Equal (deck [54 + x].cardFraction * 100 + deck [54 + x].cardRank, c.cardFraction * 100 + c.cardRank);
		}
		Assert.Null (GameObject.Find ("CD4"));
		Assert.NotNull (GameObject.Find ("CD5"));
	}

	[Fact]
	public void RunMovesOnlyOntoACardOneRankHigherAtAColumnFoot () {
		Play.Table (1);
		Play.Lay ("0|4", 5, 1);
		Play.Lay ("0|5", 4, 1);
		Play.Lay ("1|5", 6, 2);
		Play.Lay ("2|5", 9, 1);
		Play.Lay ("3|4", 8, 1);
		Play.Lay ("3|5", 7, 2);
		// Column 0 ends in the same-suit run 5, 4; column 3 ends in 8 of suit 1 over 7 of suit 2.
		float head = GameObject.Find ("0|4").transform.position.x;
		float broken = GameObject.Find ("3|4").transform.position.x;

		// Broken by another suit: not picked
		Play.Click ("3|4");
		Assert.Equal (broken, GameObject.Find ("3|4").transform.position.x);
		// A wrong target keeps the run picked; its head again cancels
		Play.Click ("0|4");
		Play.Click ("2|5");
		// A picked run shows shifted 0.2 to the left.
		Assert.Equal (head - 0.2f, GameObject.Find ("0|4").transform.position.x, 3);
		Play.Click ("0|4");
		Assert.Equal (head, GameObject.Find ("0|4").transform.position.x, 3);

		// Only the rank must be one higher, so the run goes onto the 6 of suit 2; two moved cards
		// score 20, where one scores 10 in the win test.
		Play.Click ("0|4");
		Play.Click ("1|5");
		Assert.Null (GameObject.Find ("0|4"));
		Assert.Equal (5, GameObject.Find ("1|6").GetComponent<Card> ().cardRank);
		Assert.Equal (4, GameObject.Find ("1|7").GetComponent<Card> ().cardRank);
		Assert.True (GameObject.Find ("0|3").GetComponent<Card> ().cardVisble);
		Assert.True (Play.Shows ("Score: 20"));
		Assert.True (Play.Shows ("Steps: 1"));
	}

	[Fact]
	public void PickedRunDroppedOnAnEmptyColumnMovesThere () {
		Play.Table (1);
		foreach (Card c in Play.Cards ().Where (c => c.cardX == 9)) {
			// Destroy takes them out at the end of the next frame, leaving column 9 empty for its
			// marker.
			Object.Destroy (c.gameObject);
		}
		// A pick that failed leaves its head behind, and the marker takes no card then
		Play.Lay ("1|4", 8, 1);
		Play.Lay ("1|5", 3, 1);
		// 8 over 3 is no run, so this pick fails.
		Play.Click ("1|4");
		Play.Click ("EmptyMark|9");
		Assert.NotNull (GameObject.Find ("1|4"));
		Assert.Null (GameObject.Find ("9|0"));

		Card head = GameObject.Find ("0|5").GetComponent<Card> ();
		Play.Click ("0|5");
		Play.Click ("EmptyMark|9");

		Assert.Equal ("9|0", head.name);
		Assert.True (GameObject.Find ("0|4").GetComponent<Card> ().cardVisble);
	}

	[Fact]
	public void KingOfACompleteSuitClearsItAndLaysAKingMarker () {
		Play.Table (1);
		for (int y = 0; y < 6; y++) {
			// Column 0 gets king down to 8 and column 1 gets 7 down to 2, all of suit 1; with an
			// ace at 2|5, the moves build a full king-to-ace column of 13.
			Play.Lay ("0|" + y, 13 - y, 1);
			Play.Lay ("1|" + y, 7 - y, 1);
		}
		Play.Lay ("2|5", 1, 1);
		Play.Click ("1|0");
		Play.Click ("0|5");
		Play.Click ("2|5");
		Play.Click ("0|11");
		Assert.Equal (13, Play.Cards ().Count (c => c.cardX == 0));
		Play.Click ("0|0");

		// Clearing that column leaves 54 - 13 = 41 cards.
		Assert.Equal (41, Play.Cards ().Count);
		Assert.Equal (0, Play.Cards ().Count (c => c.cardX == 0));
		Assert.NotNull (GameObject.Find ("King0"));
	}

	[Fact]
	public void WinSavesTheTypedNameScoreAndStepsShiftingOnceFourAreStored () {
		Play.Table (1);
		for (int i = 0; i < 3; i++) {
			PlayerPrefs.SetString ("Win Name|" + i, "P" + i);
			PlayerPrefs.SetInt ("Res Score|" + i, 100 + i);
		}
		Play.Lay ("0|5", 5, 1);
		Play.Lay ("1|5", 6, 1);
		Play.Click ("0|5");
		Play.Click ("1|5");
		Camera.main.GetComponent<MainLogicScript> ().gamePeriod = 2;
		Scenes.Command ("type Ann");
		// The typed name goes into the text field and (600, 640) saves it; three results were
		// stored, so it lands in slot 3.
		Play.Click (600, 640);
		Assert.True (Play.Shows ("Easy game"));
		Assert.Equal ("Ann", PlayerPrefs.GetString ("Win Name|3"));
		Assert.Equal (10, PlayerPrefs.GetInt ("Res Score|3"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Res Steps|3"));

		Play.Click (490, 530);
		Camera.main.GetComponent<MainLogicScript> ().gamePeriod = 2;
		Scenes.Command ("type Bo");
		Play.Click (600, 640);
		// With four stored, the second save drops slot 0 and moves the others up; Bo moved no card
		// and scores 0.
		Assert.Equal (new[] { "P1", "P2", "Ann", "Bo" }, Enumerable.Range (0, 5).Select (i => PlayerPrefs.GetString ("Win Name|" + i)).Where (n => n != ""));
		Assert.Equal (new[] { 101, 102, 10, 0 }, Enumerable.Range (0, 4).Select (i => PlayerPrefs.GetInt ("Res Score|" + i)));
	}

	[Fact]
	public void SliderScrollsTheCameraWithThePilesAndExitReturnsToTheMenu () {
		Play.Table (1);
		float pile = GameObject.Find ("CD4").transform.position.y;
		// Halfway down the slider, whose box starts at 72 and is 738 high, puts the camera 1.5
		// lower, and the pile moves with it.
		Play.Click (1910, 72 + 738 / 2f);
		Assert.Equal (-1.5f, Camera.main.transform.position.y, 3);
		Assert.Equal (pile - 1.5f, GameObject.Find ("CD4").transform.position.y, 3);

		Play.Click (1730, 685);
		Assert.True (Play.Shows ("Easy game"));
	}
}
