using UnityEngine;

public class CardDeck {
	// Game type: 1 easy, 2 medium, 3 hard
	private int gameType;
	// Two packs
	public Card[] cards = new Card[104];

	public CardDeck (int gameType) {
		this.gameType = gameType;
	}
	// Eight ace-to-king runs over one, two or four suits
	public void cardPrefilled () {
		int suits = 1;
		if (gameType == 2) {
			suits = 2;
		}
		if (gameType == 3) {
			suits = 4;
		}
		for (int i = 0; i < cards.Length; i++) {
			cards[i] = new Card();
			cards[i].cardRank = i % 13 + 1;
			cards[i].cardFraction = (i / 13) % suits + 1;
		}
	}
	// Fisher-Yates shuffle
	public void cardShuffle () {
		for (int i = cards.Length - 1; i > 0; i--) {
			int j = Random.Range(0, i + 1);
			Card tmp = cards[i];
			cards[i] = cards[j];
			cards[j] = tmp;
		}
	}
}
