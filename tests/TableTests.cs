using System.Linq;
using UnityEngine;
using Xunit;

public class TableTests {
	[Fact]
	public void OpeningDealLaysFiftyFourCardsWithTheLastTenFaceUp () {
		Play.Table (3);

		var cards = Play.Cards ();
		Assert.Equal (54, cards.Count);
		Card[,] field = Camera.main.GetComponent<MainLogicScript> ().gameField;
		Assert.All (cards, c => Assert.Equal (c.cardX + "|" + c.cardY, c.name));
		Assert.All (cards, c => Assert.Equal (field [c.cardX, c.cardY].cardFraction * 100 + field [c.cardX, c.cardY].cardRank, c.cardFraction * 100 + c.cardRank));
		Assert.Equal (cards.Where (c => c.cardY == 5 || (c.cardY == 4 && c.cardX >= 4)), cards.Where (c => c.cardVisble));
		Assert.Equal (10, cards.Count (c => c.cardVisble));
		for (int i = 1; i <= 8; i++) {
			Assert.Equal (i >= 4, GameObject.Find ("CD" + i) != null);
		}
	}
}
