/*
 * Runs a solitaire game of building descending runs in ten columns, from the opening deal through
 * stock deals, run moves, clearing complete runs and saving the result. Start builds and shuffles
 * a CardDeck, spawns the stock pile and column marker objects, and copies the deck into gameField.
 * Update then deals the opening layout one card every 0.05 seconds and afterwards handles clicks
 * and the timed steps. Cards are looked up every time by their object name "x|y", so each Card's
 * cardX and cardY have to match its place on the board. The opening deal, the stock deals and run
 * removal all use timer, cardN and x as their counters, and OnGUI draws the score, steps, camera
 * slider and the win screen that writes to PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainLogicScript : MonoBehaviour {
	// Gametype
	private int gameType;
	// Begin deck
	public CardDeck begginDeck;
	// Texture and Prefab array
	public GameObject[] cardsTexture;
	// Card scale from screen proportions
	private float cardWidth;

	// Picked cards
	public List<GameObject> currCars;
	// Pack number
	private int currDeckNum;
	// Completed run prefab
	public GameObject endCard;
	// Array of sprite background
	public Sprite[] bordSurfase = new Sprite[6];

	/// <summary>
	/// Counts the cards from a clicked card down to the bottom of its column, starting at 1 for the
	/// clicked card; Update compares it with the picked run length and then resets it to 1.
	/// </summary>
	private int bc1;

	// Game phase
	public int gamePeriod;
	// Card in game
	private int deckCardGameNum;
	/// <summary>
	/// Number of completed runs taken off the board; each new end card is drawn 10 pixels further
	/// right and one unit nearer than the last.
	/// </summary>
	private int endDeck;
	// Label string
	private string scoreSt, stepsSt, congSt;
	/// <summary>
	/// True while a run is lifted; the next click on a card or column marker then tries to place
	/// it, and stock piles refuse to deal.
	/// </summary>
	private bool isPicked;
	/// <summary>
	/// Set once a picked run holds 13 cards; Update then removes those cards one per timer tick.
	/// </summary>
	private bool isStucked;
	private bool isShuffle;
	/// <summary>
	/// Cards per stock deal, one for each of the ten columns.
	/// </summary>
	private int getNewCard;
	/// <summary>
	/// Delay in seconds between timed steps; each step waits for it to reach zero and then resets
	/// it to 0.05.
	/// </summary>
	private float timer;
	// Current cards positions
	private int x, y;
	/// <summary>
	/// Cards left in whichever timed step is running: 54 for the opening deal, 10 for a stock deal,
	/// 13 for removing a run.
	/// </summary>
	private int cardN;
	private int cardNB;
	private int deckN;
	/// <summary>
	/// Reaching 8 sets gamePeriod to 2, which shows the win screen.
	/// </summary>
	private int endDeckNumber;
	// Camera positions
	private float cameraYPosBust;
	private Vector3 cameraYPos;
	private float startY;
	// Scores and steps
	private int gameScore;
	private int gameStep;
	private string playerName;
	// Styles
	public GUIStyle saveButt;
	public GUIStyle winStyle;
	public GUIStyle stringStyle;
	public GUIStyle exitButton;
	// Skin
	public GUISkin sliderSkin;
	// Array of cards
	public Card[,] gameField = new Card[10, 30];

	/// <summary>
	/// Length of a full run; picking up exactly this many cards clears them from the board.
	/// </summary>
	private int stuckCNum = 13;
	
	// Use this for initialization
	void Start () {
		// Screen proportions
		cardWidth = (float)Screen.width / Screen.height;
		// Default text for the win name field, read like the labels below from PlayerPrefs under a
		// key ending in the Language setting.
		playerName = PlayerPrefs.GetString("MLT_10|" + PlayerPrefs.GetInt("Language"));
		// Any BackBoards ID outside 0 to 5 leaves the board sprite as it is.
		if (PlayerPrefs.GetInt ("BackBoards ID") == 0) {
			GameObject.Find("GameField").GetComponent<SpriteRenderer>().sprite = bordSurfase[0];
		}
		
		if (PlayerPrefs.GetInt ("BackBoards ID") == 1) {
			GameObject.Find("GameField").GetComponent<SpriteRenderer>().sprite = bordSurfase[1];
		}
		
		if (PlayerPrefs.GetInt ("BackBoards ID") == 2) {
			GameObject.Find("GameField").GetComponent<SpriteRenderer>().sprite = bordSurfase[2];
		}
		
		if (PlayerPrefs.GetInt ("BackBoards ID") == 3) {
			GameObject.Find("GameField").GetComponent<SpriteRenderer>().sprite = bordSurfase[3];
		}
		
		if (PlayerPrefs.GetInt ("BackBoards ID") == 4) {
			GameObject.Find("GameField").GetComponent<SpriteRenderer>().sprite = bordSurfase[4];
		}
		
		if (PlayerPrefs.GetInt ("BackBoards ID") == 5) {
			GameObject.Find("GameField").GetComponent<SpriteRenderer>().sprite = bordSurfase[5];
		}
		// Labels strings
		scoreSt = PlayerPrefs.GetString("MLT_6|" + PlayerPrefs.GetInt("Language"));
		stepsSt = PlayerPrefs.GetString("MLT_7|" + PlayerPrefs.GetInt("Language"));
		congSt = PlayerPrefs.GetString("MLT_8|" + PlayerPrefs.GetInt("Language"));
		// Zero by default
		endDeckNumber = 0;
		// Initial camera Y
		startY = this.gameObject.transform.position.y;
		// Zero score
		gameScore = 0;
		// Get type of game
		gameType = PlayerPrefs.GetInt("Game Type");
		// Get Deck
		begginDeck = new CardDeck(gameType);
		endDeck = 0;
		// Logic flags
		isPicked = false;
		isStucked = false;
		isShuffle = false;
		// cardN = 54 makes Update deal 54 opening cards, and gamePeriod 0 keeps the stock piles
		// unclickable until that deal ends.
		timer = 0.05f;
		cardN = 54;
		cardNB = 0;
		deckN = 1;
		getNewCard = 10;
		bc1 = 1;
		gamePeriod = 0;
		currDeckNum = 5;
		// Prefill and shuffle have to run before DecksUnpacking copies the cards into gameField.
		begginDeck.cardPrefilled ();
		begginDeck.cardShuffle ();
		DeckSpawning ();
		DecksUnpacking ();
	}
	// Main deck spawning
	private void DeckSpawning() {
		// Eight stock piles go at the bottom right, each 10 pixels further right and 0.25 deeper.
		// The first two are then destroyed, leaving CD3 to CD8: CD3 is removed when the opening
		// deal ends, and CD4 to CD8 give the five stock deals.
		float startCard = 0f;
		int f = 0;
		for (int i = 0; i < 8; i++) {
			Instantiate(cardsTexture[0], GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width-Screen.width/7 + 10*f, Screen.height/8, 1+startCard)), Quaternion.identity);
			startCard += 0.25f;
			f++;
			
			// Each new pile is found by its default clone name and renamed at once, so the next
			// Find returns the next clone.
			GameObject.Find("CD(Clone)").transform.parent = this.gameObject.transform;
			GameObject.Find ("CD(Clone)").name = "CD" + (i + 1);
		}
		
		for(int i = 0; i < 2; i++) {
			Destroy(GameObject.Find ("CD" + (i + 1)));
		}
		startCard = 0f;
		f  = 0;
		for (int i = 0; i < 10; i++) {
			GameObject forMark = cardsTexture[54];
			// cardX is set on the prefab before Instantiate, so each marker clone carries its
			// column index i.
			forMark.GetComponent<Empty>().cardX = i;
			Instantiate(forMark, GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width/20+(Screen.width/10)*i, Screen.height-Screen.height/5, 18)), Quaternion.identity);
			startCard += 0.25f;
			f++;
		}
	}
	// Unpacking deck start cards
	private void DecksUnpacking() {
		// gameField[j, i] takes card 10*i + j, so rows 0 to 9 are full and row 10 holds only
		// columns 0 to 3. The opening deal reads the first 54 of them; stock deals read
		// begginDeck.cards directly from index 54 onward.
		int arrNum = 0;

		for (int i = 0; i < 11; i++) {
			for(int j = 0; j < 10; j++) {
				if(arrNum < 104) {
					gameField[j, i] = begginDeck.cards[arrNum];
					arrNum++;
				}
			}
		}
	}
	/// <summary>
	/// Walks down the clicked card's column by name, expecting the rank to drop by one per row. It
	/// keeps only cards that match both that rank and the clicked card's cardFraction; a mismatch
	/// is skipped rather than ending the walk. Example: clicking a 9 at row 3 with a same-fraction
	/// 8 below it and then a 6 collects two cards while Update counted three, so nothing is
	/// selected.
	/// </summary>
	private void PickUpCards(GameObject tmpObj) {
		var tRank = tmpObj.GetComponent<Card>().cardRank;
		var tFrac = tmpObj.GetComponent<Card>().cardFraction;
		var tX = tmpObj.GetComponent<Card>().cardX;
		var tY = tmpObj.GetComponent<Card>().cardY;

		GameObject tmp = GameObject.Find(tX + "|" + tY);
		currCars.Clear();
		while(tmp) {
			if(tmp.GetComponent<Card>().cardRank == tRank && tmp.GetComponent<Card>().cardFraction == tFrac) {
				currCars.Add(tmp);
			}
			tRank--;
			tY++;
			tmp = GameObject.Find(tX + "|" + tY);
		}
		
		
		if(currCars.Count == stuckCNum) {
			isStucked = true;
			timer = 0.05f;
			cardN = stuckCNum;
		}
	}
	/// <summary>
	/// Moves the picked run onto the clicked card when that card is last in its column and its rank
	/// is one higher than the run's top card; cardFraction is not compared here. The cards take the
	/// target's column and rows from the target row + 1 onward, each 0.75 lower and 0.1 nearer than
	/// the one above. The move scores 10 points per card, so a 4-card run gives 40, and counts one
	/// step.
	/// </summary>
	private void UnSelectCard(GameObject place) {
		var definePlaceX = place.GetComponent<Card>().cardX;
		var definePlaceY = place.GetComponent<Card>().cardY;
		// Empty Place
		if (GameObject.Find (definePlaceX + "|" + (definePlaceY + 1)) == false && place.GetComponent<Card> ().cardRank == currCars [0].GetComponent<Card> ().cardRank + 1) {
			for (int i = 0; i < currCars.Count; i++) {
				// Turns the card above the run's old top position face up.
				if(currCars[0].GetComponent<Card>().cardY - 1 >= 0) {
					GameObject.Find(currCars[0].GetComponent<Card>().cardX + "|" + (currCars[0].GetComponent<Card>().cardY - 1)).GetComponent<Card>().cardVisble = true;
				}
				currCars [i].transform.position = new Vector3 (place.transform.position.x, place.transform.position.y - (0.75f * (i + 1)), place.transform.position.z - (0.1f * (i + 1)));
				currCars [i].GetComponent<Card> ().cardX = place.GetComponent<Card> ().cardX;
				currCars [i].GetComponent<Card> ().cardY = place.GetComponent<Card> ().cardY + (i + 1);
				isPicked = false;
			}
			gameScore += 10 * currCars.Count;
			gameStep++;
		} else {
			// Any other target leaves the run picked; clicking the run's own top card shifts the
			// run back by 0.2 and drops the pick.
			isPicked = true;
			if(place.name == currCars[0].name) {
				for(int i = 0; i < currCars.Count; i++) {
					GameObject.Find(currCars[i].name).transform.Translate(0.2f, 0.2f, 0);
					isPicked = false;
				}
			}
			
		}
	}
	// Make card selected
	private void SelectCard() {
		// Shifts each card of the run down and left by 0.2 as the picked look; UnSelectCard
		// reverses this with the opposite shift.
		for (int i = 0; i < currCars.Count; i++) {
			GameObject.Find(currCars[i].name).transform.Translate(-0.2f, -0.2f, 0);
			isPicked = true;
		}
	}
	// Main looped logic
	void Update () {
		// Camera slider position
		cameraYPos = new Vector3(cameraYPos.x, startY - cameraYPosBust, cameraYPos.z);
		// The step limit of 30 is far larger than the slider's range of 0 to 3, so the camera
		// reaches its target Y within the frame.
		transform.position = Vector3.MoveTowards(transform.position, cameraYPos, 30);
		// Raycast for crads
		Ray cardRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Number of mixed cards
		if (currCars.Count == stuckCNum) {
			// Checked every frame, so a 13-card pick keeps run removal switched on.
			isStucked = true;
		}
		// Win comdition
		if (endDeckNumber == 8) {
			gamePeriod = 2;
		}

		// Removes the run from its last card to its first, one every 0.05 seconds, so 13 cards
		// take about 0.65 seconds. With one card left, the card above the run is turned face up;
		// at zero an end card is added to the finished pile and the pick is cleared.
		if (isStucked) {
			timer -= Time.deltaTime;
			if (timer < 0) {
				timer = 0;
			}
			
			if (timer == 0 && cardN > 0) {
				Destroy(currCars[cardN-1]);
				currCars.RemoveAt(cardN-1);
				cardN--;
				timer = 0.05f;
			}
			if (cardN == 1) {
				if(currCars[0].GetComponent<Card>().cardY != 0) {
					GameObject.Find(currCars[0].GetComponent<Card>().cardX + "|" + (currCars[0].GetComponent<Card>().cardY - 1)).GetComponent<Card>().cardVisble = true;
				}
			}
			if (cardN == 0) {
				endDeck++;
				Instantiate(endCard, GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width-Screen.width/4 + 10*endDeck, Screen.height/8, 15-endDeck)), Quaternion.identity);
				// The new end card is found by its clone name and renamed King plus the count
				// before it is increased, so the next Find matches only the newest one.
				GameObject.Find("PKingCard(Clone)").transform.parent = this.gameObject.transform;
				GameObject.Find ("PKingCard(Clone)").name = "King" + endDeckNumber;
				isPicked = false;
				endDeckNumber++;
				Debug.Log(endDeckNumber + "end");
				isStucked = false;
			}
		}
		// Cards shuffle
		if (isShuffle) {
			// Deals one card per tick to columns x = 0 to 9, always face up. Each card goes under
			// the lowest card in its column, found by scanning rows from 0, or onto the column
			// marker if the column is empty. After ten cards the pile named by currDeckNum is
			// destroyed and the next pile becomes clickable.
			if (cardN > 0) {
				y = 0;
				timer -= Time.deltaTime;
				if (timer < 0) {
					timer = 0;
				}
				// New cards spawner
				if (timer == 0) {
					// The prefabs lie suit by suit, 13 to a suit, the same lookup as the opening deal.
					GameObject tmp = cardsTexture[(begginDeck.cards[deckCardGameNum].cardFraction - 1) * 13 + begginDeck.cards[deckCardGameNum].cardRank];
					while (GameObject.Find(x + "|" + y)) {
						y++;
						Debug.Log ("CN " + y);
					}
					tmp.GetComponent<Card>().cardX = x;
					tmp.GetComponent<Card>().cardY = y;
					tmp.GetComponent<Card>().cardVisble = true;
					if(y != 0) {
						Instantiate (tmp, new Vector3 (GameObject.Find (x + "|" + (y - 1)).transform.position.x, GameObject.Find (x + "|" + (y - 1)).transform.position.y - 0.75f, GameObject.Find (x + "|" + (y - 1)).transform.position.z - 1), Quaternion.identity);
					}
					else {
						Instantiate (tmp, new Vector3 (GameObject.Find ("EmptyMark|" + x).transform.position.x, GameObject.Find ("EmptyMark|" + x).transform.position.y, GameObject.Find ("EmptyMark|" + x).transform.position.z - 1), Quaternion.identity);
					}
					// deckCardGameNum carries on from 54 after the opening deal, so five stock
					// deals of ten use deck cards 54 to 103.
					deckCardGameNum++;
					x++;
					cardN--;
					timer = 0.05f;
				}
			}
			if (cardN == 0) {
				Destroy(GameObject.Find ("CD" + currDeckNum));
				currDeckNum++;
				isShuffle = false;
			}
		}
		
		// Deals gameField row by row, left to right, each row 20 pixels lower and 0.3 nearer. Only
		// the last 10 cards dealt are face up. These are row 4 columns 4 to 9 and row 5 columns 0
		// to 3, which is exactly the bottom card of every column.
		if (gamePeriod == 0) {
			timer -= Time.deltaTime;
			if(timer < 0) {
				timer = 0;
			}
			
			if(timer == 0 && cardN > 0) {
				// Example: cardFraction 2 and rank 5 pick prefab index (2 - 1) * 13 + 5 = 18.
				GameObject tmp = cardsTexture[(gameField[x, y].cardFraction - 1) * 13 + gameField[x, y].cardRank];
				tmp.GetComponent<Card>().cardX = x;
				tmp.GetComponent<Card>().cardY = y;
				tmp.transform.localScale = new Vector3(cardWidth, cardWidth, 0);
				if(cardN <= 10) {
					tmp.GetComponent<Card>().cardVisble = true;
				}
				else {
					tmp.GetComponent<Card>().cardVisble = false;
				}
				Instantiate(tmp, GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width/20+(Screen.width/10)*x, Screen.height-Screen.height/5-(20*y), 10f-0.3f*y)), Quaternion.identity);
				deckCardGameNum++;
				x++;
				if(x == 10) {
					y++;
					x = 0;
				}
				cardN--;
				cardNB++;
				timer = 0.05f;
			}
			
			// Ending the opening deal removes pile CD3, points currDeckNum at CD4 and lets stock
			// clicks through.
			if(cardN == 0) {
				Destroy(GameObject.Find ("CD3"));
				currDeckNum = 4;
				gamePeriod = 1;
				
			}
		}
		
		RaycastHit cardRayHit;
		if (Physics.Raycast (cardRay, out cardRayHit)) {
			if(Input.GetMouseButtonUp(0)) {
				// A stock pile can only be dealt while no run is picked up and no deal is running,
				// and it always deals to all ten columns starting at x = 0.
				if(cardRayHit.collider.gameObject.name == "CD" + currDeckNum && isPicked == false && isShuffle == false && gamePeriod != 0) {
					timer = 0.05f;
					x = 0;
					cardN = getNewCard;
					isShuffle = true;
				}
				// With nothing picked, a face-up card is picked only when bc1 equals the run
				// length, meaning every card from it down to the column bottom joined the run.
				if(cardRayHit.collider.gameObject.tag == "Card") {
					if (isPicked == false) {
						if (cardRayHit.collider.gameObject.GetComponent<Card> ().cardVisble) {
							var tX = cardRayHit.collider.gameObject.GetComponent<Card>().cardX;
							var tY = cardRayHit.collider.gameObject.GetComponent<Card>().cardY;
							
							GameObject tmp2 = GameObject.Find(tX + "|" + (tY+1));
							while(tmp2) {
								bc1++;
								tY++;
								tmp2 = GameObject.Find(tX + "|" + (tY+1));
							}
							PickUpCards (cardRayHit.collider.gameObject);
							if(bc1 == currCars.Count) {
								SelectCard();
							}
							bc1 = 1;
						}
					}
					else {
						// With a run picked, any card click is treated as a drop target, whether
						// that card is face up or not.
						UnSelectCard(cardRayHit.collider.gameObject);
					}
				}
				if(cardRayHit.collider.gameObject.tag == "Mark" && isPicked) {
					x = cardRayHit.collider.gameObject.GetComponent<Empty>().cardX;
					// Dropping a picked run on a column marker only works when that column has no
					// card at row 0.
					if(GameObject.Find(cardRayHit.collider.gameObject.GetComponent<Empty>().cardX + "|" + 0) == false) {
						// A move into an empty column earns no score and no step; the run takes
						// rows 0 onward, 0.5 lower per card below the marker.
						if(currCars[0].GetComponent<Card>().cardY != 0) {
							GameObject.Find(currCars[0].GetComponent<Card>().cardX + "|" + (currCars[0].GetComponent<Card>().cardY - 1)).GetComponent<Card>().cardVisble = true;
						}
						for(int i = 0; i < currCars.Count; i++) {
							currCars[i].transform.position = Vector3.MoveTowards(currCars[0].transform.position,
							                                                     new Vector3(cardRayHit.collider.gameObject.transform.position.x, cardRayHit.collider.gameObject.transform.position.y - (0.5f * i), cardRayHit.collider.gameObject.transform.position.z - (0.1f * (i + 1))), 20);
							currCars[i].GetComponent<Card>().cardX = cardRayHit.collider.gameObject.GetComponent<Empty>().cardX;
							currCars[i].GetComponent<Card>().cardY = i;
							isPicked = false;
						}
					}
				}
			}
			if(currDeckNum > 10) {
				currDeckNum = 10;
			}
		}
	}
	void OnGUI() {
		GUI.skin = sliderSkin;
		if (gamePeriod == 2) {
			// Win Label
			GUI.Label(new Rect(Screen.width / 2 - 300, Screen.height / 2 - 150, 600, 300),
			          congSt, winStyle);
			// Palyer name
			playerName = GUI.TextField(new Rect(Screen.width / 2 - 300, Screen.height / 1.75f, 600, 50),
			                           playerName, 25);
			// Save button
			if(GUI.Button(new Rect(Screen.width/2 - 400, Screen.height/1.8f, 80, 80), string.Empty, saveButt)) {
				// Probes result keys from slot 0 until the first missing one; with two results
				// saved, the new one goes into slot 2.
				int arrCounter = 0;
				while (PlayerPrefs.HasKey("Res Score|" + arrCounter)) {
					arrCounter++;
				}
				// When four results exist, entries 1 to 3 shift up one slot and the oldest, slot 0,
				// is dropped. The new result goes into slot 3, after the others.
				if(arrCounter >= 4) {
					int[] tempScore =new int[4];
					int[] tempsteps = new int[4];
					string[] tempPlayerName = new string[4];
					for(int i = 0; i < 4; i++) {
						tempScore[i] = PlayerPrefs.GetInt ("Res Score|" + i);
						tempsteps[i] = PlayerPrefs.GetInt ("Res Steps|" + i);
						tempPlayerName[i] = PlayerPrefs.GetString ("Win Name|" + i);
					}
					for(int i = 0; i < 3; i++) {
						PlayerPrefs.SetInt ("Res Score|" + i, tempScore[i + 1]);
						PlayerPrefs.SetInt ("Res Steps|" + i, tempsteps[i + 1]);
						PlayerPrefs.SetString ("Win Name|" + i, tempPlayerName[i + 1]);
					}
					PlayerPrefs.SetInt ("Res Score|3", gameScore);
					PlayerPrefs.SetInt ("Res Steps|3", gameStep);
					PlayerPrefs.SetString ("Win Name|3", playerName);
				}
				else {
					PlayerPrefs.SetInt ("Res Score|" + arrCounter, gameScore);
					PlayerPrefs.SetInt ("Res Steps|" + arrCounter, gameStep);
					PlayerPrefs.SetString ("Win Name|" + arrCounter, playerName);
				}
				// Saving ends the game by loading scene 0.
				Application.LoadLevel(0);
			}
		}
		// In game center interface
		GUI.Label(new Rect(10, 10, Screen.width / 6, 100), scoreSt + ": " + gameScore.ToString (), stringStyle);
		GUI.Label(new Rect(Screen.width - Screen.width / 6 - 10,
		                   10, Screen.width / 6, 100), stepsSt + ": " + gameStep.ToString (), stringStyle);
		// Camera slider
		cameraYPosBust = GUI.VerticalSlider (new Rect(Screen.width - 30, Screen.height / 15,
		                                              40, Screen.height - Screen.height / 4 - Screen.height / 15),
		                                     cameraYPosBust, 0.0f, 3);
		// Exit button
		if (GUI.Button (new Rect (Screen.width - Screen.width / 8,
		                          Screen.height / 1.7f, 100, 100), string.Empty, exitButton)) {
			// Leaves for scene 0 without saving any result.
			Application.LoadLevel(0);
		}
	}
}
