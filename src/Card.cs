using UnityEngine;

public class Card : MonoBehaviour {
	// Rank, 1 ace to 13 king
	public int cardRank;
	// Suit, 1 to 4
	public int cardFraction;
	// Column and row on the table
	public int cardX;
	public int cardY;
	// Face up
	public bool cardVisble;
	// Back sprite
	public Sprite cardBack;
	// Face sprite, the one the renderer starts with
	private Sprite cardFace;

	void Start () {
		cardFace = GetComponent<SpriteRenderer>().sprite;
	}

	void Update () {
		// MainLogicScript finds cards only by this name, also after a move
		name = cardX + "|" + cardY;
		if (cardVisble) {
			GetComponent<SpriteRenderer>().sprite = cardFace;
		}
		else {
			GetComponent<SpriteRenderer>().sprite = cardBack;
		}
	}
}
