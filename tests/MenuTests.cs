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
}
