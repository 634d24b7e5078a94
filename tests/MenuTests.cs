using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void FirstStartStoresTextsAndShowsEnglishMenu () {
		Scenes.Start (null);

		Assert.Equal (1, PlayerPrefs.GetInt ("BaseSettings"));
		Assert.Equal ("Складна гра", PlayerPrefs.GetString ("MLT_2|2"));
		Assert.True (Play.Shows ("New game"));
		Assert.True (Play.Shows ("Easy game"));
		Assert.True (Play.Shows ("Hard game"));
	}

	[Fact]
	public void ChosenSurfaceIsMarkedAfterTheMenuLoadsAgainAndLaysTheTable () {
		Scenes.Start (null);
		Play.Click (61, 253);
		Play.Click (1200, 590);
		Assert.Equal (3, PlayerPrefs.GetInt ("BackBoards ID"));
		Engine.Load (0);
		Play.Click (61, 253);

		Assert.Contains ("Box (1104,540,192,100) \"*\"", Engine.lines);
		Play.Click (69, 909);
		Play.Click (490, 530);
		Assert.Equal ("surface3", GameObject.Find ("GameField").GetComponent<SpriteRenderer> ().sprite.name);
	}
}
