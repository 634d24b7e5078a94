/*
 * Draws a start menu with Unity's immediate-mode GUI and keeps its settings and result records in
 * PlayerPrefs. Start sizes the cards, seeds defaults and localized strings on the first run, then
 * loads the twelve strings for the stored language. OnGUI paints the background and then one of
 * four screens chosen by menuStates: main, settings, info pages or results table. Buttons only
 * change menuStates or PlayerPrefs, so a click takes effect on the next GUI pass. Update turns the
 * stored language number into the label shown on the language button.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
	/// <summary>
	/// Card styles for the three difficulty buttons; Start overwrites each one's top padding, so
	/// the inspector value for it is replaced.
	/// </summary>
	public GUIStyle[] cardsTexture;
	/// <summary>
	/// OnGUI reads indexes 0 to 5, three per info page, so at least six textures are needed.
	/// </summary>
	public Texture2D[] infoTextures;
	public GUIStyle settingsButt;
	public Texture2D backGl;
	public GUIStyle textStyle;
	public GUIStyle titleStyle;
	public GUIStyle loadButt;
	public GUIStyle gamesButt;
	public GUIStyle quitButt;
	public GUIStyle infoButt;
	public GUIStyle langButt;
	public GUIStyle deleteButt;
	public GUIStyle upArrowButt;
	public GUIStyle downArrowButt;
	/// <summary>
	/// The settings screen indexes 0 to 5, so at least six styles are needed.
	/// </summary>
	public GUIStyle[] bordsButt;
	/// <summary>
	/// Rewritten every frame by Update from the stored language.
	/// </summary>
	public string LangIcon;
	/// <summary>
	/// Width of one card column, recomputed in Start, so the inspector value is replaced.
	/// </summary>
	public int cardWindth;
	private int x;
	/// <summary>
	/// menuStates picks the screen (0 main, 1 settings, 2 info, 3 results); bordStates mirrors
	/// "BackBoards ID"; infoStates is set to pageN - 1 after each arrow press.
	/// </summary>
	private int menuStates, bordStates, infoStates;
	private float screenG;
	/// <summary>
	/// One-based info page number, kept between 1 and 2 by the arrow buttons.
	/// </summary>
	private int pageN;
	/// <summary>
	/// Slot i holds the text stored under "MLT_i|" plus the current language number.
	/// </summary>
	private string[] multiLanguageText = new string[12];

	void Start ()
	{
		// Screen proportions, e.g. 1920x1080 gives 1.78, so a button sized 90 * screenG is 160 wide.
		screenG = (float)Screen.width / Screen.height;
		// Four fifths of the width split into three columns, in integer math: a 1920 width gives
		// (1920 - 384) / 3 = 512.
		cardWindth = (Screen.width - (Screen.width / 5)) / 3;
		menuStates = 0;
		infoStates = 0;
		pageN = 1;

		for (int i = 0; i < cardsTexture.Length; i++) {
			// Pushes each card's label below its square: with 512 the square is 341.33 high and
			// the padding is (int)391.33 = 391, so the text starts about 50 pixels lower.
			cardsTexture [i].padding.top = (int)((cardWindth / 1.5f) + 50);
		}


		// Runs only when "BaseSettings" is absent, so defaults and strings are written once and
		// later edits to these texts do not reach devices that already have the key.
		if (!PlayerPrefs.HasKey ("BaseSettings")) {
			PlayerPrefs.SetInt ("BaseSettings", 1);
			PlayerPrefs.SetInt ("BackBoards ID", 0);
			PlayerPrefs.SetInt ("Language", 0);
		
			//List of lng
			PlayerPrefs.SetString ("MLT_0|0", "Easy game");
			PlayerPrefs.SetString ("MLT_0|1", "Легкая игра");
			PlayerPrefs.SetString ("MLT_0|2", "Легка гра");
			
			PlayerPrefs.SetString ("MLT_1|0", "Medium game");
			PlayerPrefs.SetString ("MLT_1|1", "Средняя игра");
			PlayerPrefs.SetString ("MLT_1|2", "Середня гра");

			PlayerPrefs.SetString ("MLT_2|0", "Hard game");
			PlayerPrefs.SetString ("MLT_2|1", "Сложная игра");
			PlayerPrefs.SetString ("MLT_2|2", "Складна гра");

			PlayerPrefs.SetString ("MLT_3|0", "New game");
			PlayerPrefs.SetString ("MLT_3|1", "Новая игра");
			PlayerPrefs.SetString ("MLT_3|2", "Нова гра");

			PlayerPrefs.SetString ("MLT_4|0", "Settings");
			PlayerPrefs.SetString ("MLT_4|1", "Настройки");
			PlayerPrefs.SetString ("MLT_4|2", "Налаштування");

			PlayerPrefs.SetString ("MLT_5|0", "Table surface");
			PlayerPrefs.SetString ("MLT_5|1", "Поверхность стола");
			PlayerPrefs.SetString ("MLT_5|2", "Поверхня столу");

			PlayerPrefs.SetString ("MLT_6|0", "Score");
			PlayerPrefs.SetString ("MLT_6|1", "Счет");
			PlayerPrefs.SetString ("MLT_6|2", "Рахунок");

			PlayerPrefs.SetString ("MLT_7|0", "Steps");
			PlayerPrefs.SetString ("MLT_7|1", "Шаги");
			PlayerPrefs.SetString ("MLT_7|2", "Кроки");

			PlayerPrefs.SetString ("MLT_8|0", "Congratulations");
			PlayerPrefs.SetString ("MLT_8|1", "Поздравляем");
			PlayerPrefs.SetString ("MLT_8|2", "Вітаємо");

			PlayerPrefs.SetString ("MLT_9|0", "Info");
			PlayerPrefs.SetString ("MLT_9|1", "Справка");
			PlayerPrefs.SetString ("MLT_9|2", "Довідка");

			PlayerPrefs.SetString ("MLT_10|0", "Your name:");
			PlayerPrefs.SetString ("MLT_10|1", "Ваше имя:");
			PlayerPrefs.SetString ("MLT_10|2", "Твоє ім'я:");

			PlayerPrefs.SetString ("MLT_11|0", "Achievement");
			PlayerPrefs.SetString ("MLT_11|1", "Достижения");
			PlayerPrefs.SetString ("MLT_11|2", "Досягнення");
		}
		// Restores the chosen surface so the settings screen can mark it.
		bordStates = PlayerPrefs.GetInt ("BackBoards ID");
		
		
		// Read only once here; after this, the language button refreshes the array itself.
		int lng = PlayerPrefs.GetInt ("Language");
		multiLanguageText [0] = PlayerPrefs.GetString ("MLT_0|" + lng);
		multiLanguageText [1] = PlayerPrefs.GetString ("MLT_1|" + lng);
		multiLanguageText [2] = PlayerPrefs.GetString ("MLT_2|" + lng);
		multiLanguageText [3] = PlayerPrefs.GetString ("MLT_3|" + lng);
		multiLanguageText [4] = PlayerPrefs.GetString ("MLT_4|" + lng);
		multiLanguageText [5] = PlayerPrefs.GetString ("MLT_5|" + lng);
		multiLanguageText [6] = PlayerPrefs.GetString ("MLT_6|" + lng);
		multiLanguageText [7] = PlayerPrefs.GetString ("MLT_7|" + lng);
		multiLanguageText [8] = PlayerPrefs.GetString ("MLT_8|" + lng);
		multiLanguageText [9] = PlayerPrefs.GetString ("MLT_9|" + lng);
		multiLanguageText [10] = PlayerPrefs.GetString ("MLT_10|" + lng);
		multiLanguageText [11] = PlayerPrefs.GetString ("MLT_11|" + lng);
	}

	/// <summary>
	/// Any stored value outside 0 to 2 leaves LangIcon at its previous value.
	/// </summary>
	void Update ()
	{
		if (PlayerPrefs.GetInt ("Language") == 0) {
			LangIcon = "EN";
		}
		if (PlayerPrefs.GetInt ("Language") == 1) {
			LangIcon = "RU";
		}
		if (PlayerPrefs.GetInt ("Language") == 2) {
			LangIcon = "UA";
		}
	}

	/// <summary>
	/// Unity can call this several times per frame, once per GUI event, so all drawing and
	/// PlayerPrefs reads below repeat each time.
	/// </summary>
	void OnGUI ()
	{
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), backGl);
		
		switch (menuStates) {
		case 0:
			// Bottom-right corner: x and y are the screen size minus a ninth of the width and a
			// fourteenth of the height.
			GUI.Label (new Rect ((Screen.width - Screen.width / 9), (Screen.height - Screen.height / 14), (Screen.width / 9), Screen.height / 9), "v 1.0.0");
			GUI.Label (new Rect ((Screen.width / 1.5f), Screen.height / 10, 300, 100), multiLanguageText [3], titleStyle);

			// The three cards share y and size; x starts at a sixth of the width and steps by
			// cardWindth, e.g. 320, 832 and 1344 for a 1920 width.
			if (GUI.Button (new Rect ((Screen.width / 6), Screen.height / 3, (cardWindth / 1.5f), (cardWindth / 1.5f)), multiLanguageText [0], cardsTexture [0])) {
				// Values 1, 2 and 3 under "Game Type" mark the three difficulties before scene
				// index 1 is loaded.
				PlayerPrefs.SetInt ("Game Type", 1);
				Application.LoadLevel (1);
			}

			if (GUI.Button (new Rect ((Screen.width / 6 + cardWindth), Screen.height / 3, (cardWindth / 1.5f), (cardWindth / 1.5f)), multiLanguageText [1], cardsTexture [1])) {
				PlayerPrefs.SetInt ("Game Type", 2);
				Application.LoadLevel (1);
			}

			if (GUI.Button (new Rect ((Screen.width / 6 + cardWindth * 2), Screen.height / 3, (cardWindth / 1.5f), (cardWindth / 1.5f)), multiLanguageText [2], cardsTexture [2])) {
				PlayerPrefs.SetInt ("Game Type", 3);
				Application.LoadLevel (1);
			}

			// The left column of buttons scales with screenG and opens the results screen,
			// settings, an external store page, the info pages, or quits.
			if (GUI.Button (new Rect (Screen.width / 80, 10, (90 * screenG), (90 * screenG)), "", loadButt)) {
				menuStates = 3;
			}

			if (GUI.Button (new Rect (Screen.width / 80, Screen.height / 5, (75 * screenG), (75 * screenG)), "", settingsButt)) {
				menuStates = 1;
			}

			if (GUI.Button (new Rect (Screen.width / 80, Screen.height / 2.5f, (80 * screenG), (80 * screenG)), "", gamesButt)) {
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
			}

			if (GUI.Button (new Rect (Screen.width / 80, Screen.height / 1.75f, (80 * screenG), (80 * screenG)), "", infoButt)) {
				menuStates = 2;
			}

			if (GUI.Button (new Rect (Screen.width / 80, Screen.height / 1.25f, (90 * screenG), (90 * screenG)), "", quitButt)) {
				Application.Quit ();
			}

			break;

		case 1:
			GUI.Label (new Rect ((Screen.width / 1.5f), Screen.height / 10, 300, 100), multiLanguageText [4], titleStyle);
			GUI.Label (new Rect ((Screen.width / 7), (Screen.height / 2.5f), 300, 100), multiLanguageText [5], textStyle);

			if (GUI.Button (new Rect (10, 10, (75 * screenG), (75 * screenG)), LangIcon, langButt)) {
				int index = PlayerPrefs.GetInt ("Language");
				// Setting index to -1 makes the +1 below wrap the cycle 0, 1, 2 back to 0.
				if (index == 2) {
					index = -1;
				}
				PlayerPrefs.SetInt ("Language", index + 1);
				
				// The strings are reloaded here because Start reads them only once; LangIcon
				// catches up on the next Update.
				multiLanguageText [0] = PlayerPrefs.GetString ("MLT_0|" + (index + 1));
				multiLanguageText [1] = PlayerPrefs.GetString ("MLT_1|" + (index + 1));
				multiLanguageText [2] = PlayerPrefs.GetString ("MLT_2|" + (index + 1));
				multiLanguageText [3] = PlayerPrefs.GetString ("MLT_3|" + (index + 1));
				multiLanguageText [4] = PlayerPrefs.GetString ("MLT_4|" + (index + 1));
				multiLanguageText [5] = PlayerPrefs.GetString ("MLT_5|" + (index + 1));
				multiLanguageText [6] = PlayerPrefs.GetString ("MLT_6|" + (index + 1));
				multiLanguageText [7] = PlayerPrefs.GetString ("MLT_7|" + (index + 1));
				multiLanguageText [8] = PlayerPrefs.GetString ("MLT_8|" + (index + 1));
				multiLanguageText [9] = PlayerPrefs.GetString ("MLT_9|" + (index + 1));
				multiLanguageText [10] = PlayerPrefs.GetString ("MLT_10|" + (index + 1));
				multiLanguageText [11] = PlayerPrefs.GetString ("MLT_11|" + (index + 1));
			}

			// Six surface buttons at x = width / 5 + width / 8 * i, e.g. 384, 624 … 1584 for a
			// 1920 width, each a tenth of the width wide; a click saves the choice immediately.
			for (int i = 0; i < 6; i++) {
				if (GUI.Button (new Rect ((Screen.width / 5 + (Screen.width / 8) * i), (Screen.height / 2), (Screen.width / 10), 100), "", bordsButt [i])) {
					PlayerPrefs.SetInt ("BackBoards ID", i);
					bordStates = i;
				}
			}

			// Draws a "*" box over the selected button using the same rectangle formula; a
			// bordStates outside 0 to 5 draws no marker.
			switch (bordStates) {
			case 0:
				GUI.Box (new Rect ((Screen.width / 5 + (Screen.width / 8) * 0), (Screen.height / 2), (Screen.width / 10), 100), "*");
				break;

			case 1:
				GUI.Box (new Rect ((Screen.width / 5 + (Screen.width / 8) * 1), (Screen.height / 2), (Screen.width / 10), 100), "*");		
				break;

			case 2:
				GUI.Box (new Rect ((Screen.width / 5 + (Screen.width / 8) * 2), (Screen.height / 2), (Screen.width / 10), 100), "*");		
				break;

			case 3:
				GUI.Box (new Rect ((Screen.width / 5 + (Screen.width / 8) * 3), (Screen.height / 2), (Screen.width / 10), 100), "*");		
				break;

			case 4:
				GUI.Box (new Rect ((Screen.width / 5 + (Screen.width / 8) * 4), (Screen.height / 2), (Screen.width / 10), 100), "*");		
				break;

			case 5:
				GUI.Box (new Rect ((Screen.width / 5 + (Screen.width / 8) * 5), (Screen.height / 2), (Screen.width / 10), 100), "*");		
				break;
			}


			// This back button keeps a fixed 90 by 90 size, unlike the screenG-scaled ones on
			// other screens.
			if (GUI.Button (new Rect (10, Screen.height / 1.25f, 90, 90), "", quitButt)) {
				menuStates = 0;

			}

			break;
		case 2:
			GUI.Label (new Rect ((Screen.width / 1.5f), Screen.height / 10, 300, 100), multiLanguageText [9], titleStyle);
			//Back 
			if (GUI.Button (new Rect (Screen.width / 80, 10, (90 * screenG), (90 * screenG)), "", upArrowButt)) {
				// Page 1 is the floor, so pressing up on page 1 just keeps infoStates at 0.
				if (pageN > 1) {
					pageN--;

				}
				infoStates = pageN - 1;
					
			}
			//Next
			if (GUI.Button (new Rect (Screen.width / 80, Screen.height / 5, (90 * screenG), (90 * screenG)), "", downArrowButt)) {
				// Page 2 is the ceiling, matching the " / 2" label below.
				if (pageN < 2) {
					pageN++;
				}
				infoStates = pageN - 1;
			}
			GUI.Label (new Rect (Screen.width / 5, Screen.height / 4, 229, 389), pageN + " / 2", textStyle);

			switch (infoStates) {
			case 0:
				// Page one reuses the card column layout but draws each texture cardWindth tall,
				// 1.5 times its width.
				GUI.DrawTexture (new Rect ((Screen.width / 6), Screen.height / 3, (cardWindth / 1.5f), (cardWindth)), infoTextures [0]);
				GUI.DrawTexture (new Rect ((Screen.width / 6 + cardWindth), Screen.height / 3, (cardWindth / 1.5f), (cardWindth)), infoTextures [1]);
				GUI.DrawTexture (new Rect ((Screen.width / 6 + cardWindth * 2), Screen.height / 3, (cardWindth / 1.5f), (cardWindth)), infoTextures [2]);
				break;
			
			case 1:
				// Page two spaces its textures a fixed 249 pixels apart instead of by cardWindth.
				GUI.DrawTexture (new Rect ((Screen.width / 5), Screen.height / 3, (cardWindth / 1.5f), (cardWindth)), infoTextures [3]);
				GUI.DrawTexture (new Rect ((Screen.width / 5 + 249), Screen.height / 3, (cardWindth / 1.5f), (cardWindth)), infoTextures [4]);
				GUI.DrawTexture (new Rect ((Screen.width / 5 + 498), Screen.height / 3, (cardWindth / 1.5f), (cardWindth)), infoTextures [5]);
				break;
			}


			if (GUI.Button (new Rect (Screen.width / 80, Screen.height / 1.25f, (90 * screenG), (90 * screenG)), "", quitButt)) {
				menuStates = 0;
			}
			break;
		case 3:
			GUI.Label (new Rect ((Screen.width / 1.5f), Screen.height / 10, 300, 100), multiLanguageText [11], titleStyle);
			int n = 0;
			if (GUI.Button (new Rect (Screen.width / 80, 10, (90 * screenG), (90 * screenG)), "", deleteButt)) {

				// Results are stored under consecutive indexes from 0; the count stops at the
				// first missing "Res Score|n", so entries after a gap are neither deleted nor
				// listed.
				while (PlayerPrefs.HasKey ("Res Score|" + n)) {
					n++;
				}
				for (int j = 0; j < n; j++) {
					PlayerPrefs.DeleteKey ("Win Name|" + j);
					PlayerPrefs.DeleteKey ("Res Score|" + j);
					PlayerPrefs.DeleteKey ("Res Steps|" + j);
				}
			}

			// Recounting after the delete lets the table below show the cleared list in the same
			// pass.
			n = 0;
			GUI.Label (new Rect ((Screen.width / 5), 250, 100, 100), multiLanguageText [10], textStyle);
			GUI.Label (new Rect ((Screen.width / 5 * 2), 250, 100, 100), multiLanguageText [6], textStyle);
			GUI.Label (new Rect ((Screen.width / 5 * 3), 250, 100, 100), multiLanguageText [7], textStyle);
			
			// This probe runs on every GUI call, one PlayerPrefs lookup per stored result plus
			// one.
			while (PlayerPrefs.HasKey ("Res Score|" + n)) {
				n++;
			}
			for (int i = 0; i < n; i++) {
				// Row i sits at y = 300 + 50 * i (the third result at 400), in columns at one, two
				// and three fifths of the width under the headers at y 250.
				GUI.Label (new Rect ((Screen.width / 5), 300 + 50 * i, 100, 100), PlayerPrefs.GetString ("Win Name|" + i), textStyle);
				GUI.Label (new Rect ((Screen.width / 5 * 2), 300 + 50 * i, 100, 100), PlayerPrefs.GetInt ("Res Score|" + i).ToString (), textStyle);		
				GUI.Label (new Rect ((Screen.width / 5 * 3), 300 + 50 * i, 100, 100), PlayerPrefs.GetInt ("Res Steps|" + i).ToString (), textStyle);			
			}

			if (GUI.Button (new Rect (Screen.width / 80, Screen.height / 1.25f, (90 * screenG), (90 * screenG)), "", quitButt)) {
				menuStates = 0;
			}
			break;
		}
	}

}
