/*
 * Checks for each difficulty that the deck holds 104 cards as eight ace-to-king runs spread evenly
 * over its suits, and that shuffling changes only their order.
 */
using System.Linq;
using Xunit;

public class DeckTests {
	// Easy, medium and hard: eight ace-to-king runs over 1, 2 and 4 suits
	[Theory]
	[InlineData (1, 1)]
	[InlineData (2, 2)]
	[InlineData (3, 4)]
	public void DeckHoldsEightRunsAndShuffleKeepsThem (int gameType, int suits) {
		CardDeck deck = new CardDeck (gameType);
		deck.cardPrefilled ();
		string[] before = deck.cards.Select (c => c.cardFraction + "/" + c.cardRank).OrderBy (s => s).ToArray ();
		deck.cardShuffle ();
		string[] after = deck.cards.Select (c => c.cardFraction + "/" + c.cardRank).OrderBy (s => s).ToArray ();

		Assert.Equal (104, deck.cards.Length);
		Assert.Equal (before, after);
		foreach (var suit in deck.cards.GroupBy (c => c.cardFraction)) {
			Assert.InRange (suit.Key, 1, suits);
			// For hard, 4 suits give 26 cards each and 8 / 4 = 2 of every rank.
			Assert.Equal (104 / suits, suit.Count ());
			Assert.All (suit.GroupBy (c => c.cardRank), rank => Assert.Equal (8 / suits, rank.Count ()));
		}
	}
}
