/*
 * Drives the menu by pixel clicks from a first start with prefs in memory: language cycling, the
 * difficulty buttons, the board surface choice, the help pages and the stored results.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void FirstStartStoresTextsAndTheLanguageButtonTurnsThem () {
		Scenes.Start (null);
		Assert.Equal (1, PlayerPrefs.GetInt ("BaseSettings"));
		Assert.Equal ("Складна гра", PlayerPrefs.GetString ("MLT_2|2"));
		Assert.True (Play.Shows ("New game"));
		Assert.True (Play.Shows ("Easy game"));

		// (61, 253) opens the settings page, where (47, 47) is the language button cycling RU, UA,
		// EN.
		Play.Click (61, 253);
		Assert.True (Play.Shows ("EN"));
		foreach (string[] page in new[] { new[] { "RU", "Настройки" }, new[] { "UA", "Налаштування" }, new[] { "EN", "Settings" } }) {
			Play.Click (47, 47);
			Assert.True (Play.Shows (page [0]));
			Assert.True (Play.Shows (page [1]));
		}
		// (69, 909) leads back to the main menu.
		Play.Click (69, 909);
		Assert.True (Play.Shows ("Easy game"));
	}

	[Fact]
	public void DifficultyButtonStoresGameTypeAndOpensTheTable () {
		Play.Table (2);

		Assert.Equal (2, PlayerPrefs.GetInt ("Game Type"));
		Assert.NotNull (Camera.main.GetComponent<MainLogicScript> ());
	}

	[Fact]
	public void ChosenSurfaceIsMarkedAfterTheMenuLoadsAgainAndLaysTheTable () {
		Scenes.Start (null);
		Play.Click (61, 253);
		Play.Click (1200, 590);
		Assert.Equal (3, PlayerPrefs.GetInt ("BackBoards ID"));
		Engine.Load (0);
		Play.Click (61, 253);

		// The "*" box covers the clicked point (1200, 590), so the choice survives the menu's
		// reload through BackBoards ID.
		Assert.Contains ("Box (1104,540,192,100) \"*\"", Engine.lines);
		Play.Click (69, 909);
		Play.Click (490, 530);
		Assert.Equal ("surface3", GameObject.Find ("GameField").GetComponent<SpriteRenderer> ().sprite.name);
	}

	[Fact]
	public void HelpArrowsTurnThePagesWithinTwo () {
		Scenes.Start (null);
		Play.Click (64, 657);
		Assert.True (Play.Shows ("1 / 2"));
		Play.Click (69, 261);
		// A second click on the next arrow stays at page 2 of 2.
		Play.Click (69, 261);
		Assert.True (Play.Shows ("2 / 2"));
		Assert.True (Play.Shows ("info3"));
		Play.Click (69, 55);
		Assert.True (Play.Shows ("1 / 2"));
		Assert.True (Play.Shows ("info0"));
	}

	[Fact]
	public void ResultsListTheStoredWinsAndDeleteClearsThem () {
		Scenes.Start (null);
		for (int i = 0; i < 2; i++) {
			PlayerPrefs.SetString ("Win Name|" + i, "P" + i);
			PlayerPrefs.SetInt ("Res Score|" + i, 100 + i);
			PlayerPrefs.SetInt ("Res Steps|" + i, 10 + i);
		}
		Play.Click (69, 55);
		Assert.True (Play.Shows ("P1"));
		Assert.True (Play.Shows ("101"));
		Assert.True (Play.Shows ("11"));

		// On the results page the same point deletes the stored names and scores.
		Play.Click (69, 55);
		Assert.False (Play.Shows ("P0"));
		Assert.False (PlayerPrefs.HasKey ("Res Score|1"));
		Assert.False (PlayerPrefs.HasKey ("Win Name|0"));
	}
}
