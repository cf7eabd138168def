/*
 * Draws the in-game HUD with Unity's immediate-mode GUI: life, counter and nuclear counts, the
 * score, a boss health bar, a score multiplier and modal popups chosen by Simulator.state. Start
 * sizes every rectangle once from the screen width. While playing, Update handles pause input,
 * eases the score and icon row into place, and counts GameManager.currentScore up toward
 * Simulator.desireScore. OnGUI reads this shared static state each frame. The window callbacks
 * write Simulator.state and Time.timeScale, which decides what the next frame shows.
 */
using UnityEngine;
[System.Serializable]
public class GraphicsInterface : MonoBehaviour {
	/// <summary>
	/// Start clears these flags. In OnGUI the pause popup wins over showPerfect, and showPerfect
	/// wins over showGameOver.
	/// </summary>
	public static bool showGameOver;
	public static bool showBonus;
	public static bool showPerfect;
	public Texture2D GUIHeartTexture;
	public Texture2D GUICounterTexture;
	public Texture2D GUINuclearTexture;
	public GUISkin interfaceBossInfo;
	public GUISkin interfaceWindowPopup;
	public Simulator simulator;
	public Ship ship;
	public ButtonCustomized buttonBack;
	public Texture blackAlpha;
	/// <summary>
	/// OnGUI uses this as the filled fraction of the boss bar. With a 240 px bar, 0.25 fills 60 px.
	/// Nothing here clamps it to 0..1.
	/// </summary>
	public static float bossHealth = 1;
	public Texture firebarBottom;
	public Texture firebarScale;
	public GUIStyle style;
	private Texture captainTexture;
	private float textureHeight;
	private float textureWidth;
	private int initX;
	private int initY;
	private int finalY;
	private float margin;
	private string numOfLifes;
	private string numOfCounters;
	private string numOfNuclears;
	private Rect rectScore;
	private Rect rectBonus;
	private float scoreInitX;
	private float scoreFinalX;
	private float scoreWidth;
	/// <summary>
	/// Update increments this every playing frame and wraps it to 0 once it passes 10001.
	/// </summary>
	private int counter;
	private int showBonusCounter = 300000;
	private Object[] bossTextures;
	private Rect healthBar;
	public virtual void Start() {
		var finalLifeStartPosition = 0.04f;
		TextLibrary.Initialize();
		WindowManager.Initialize();
		GameManager.Initialize();
		showGameOver = false;
		showBonus = false;
		showPerfect = false;
		// WindowBossInfo indexes this array with bossLevel - 1, so boss level 1 uses element 0.
		bossTextures = Resources.LoadAll("Textures-boss", typeof(Texture2D));
		buttonBack.Initialize((Texture)Resources.Load("skip", typeof(Texture2D)));
		float screenSize = Screen.width;
		// Sizes scale against a 480 px reference width. At 960 px, imageSize is 2, so a 32 px tall
		// heart gives textureHeight 32 * 0.85 * 2 = 54.4.
		float imageSize = screenSize / 480;
		textureHeight = GUIHeartTexture.height * 0.85f * imageSize;
		textureWidth = GUIHeartTexture.width * 1.7f * imageSize;
		initX = Screen.width / 19 + 4;
		initY = -20;
		// The cast truncates 0.04 to 0, so the icon row slides from y = -20 to y = 0.
		finalY = (int)finalLifeStartPosition;
		// Horizontal step between the three icon labels, also used as the score's starting offset
		// from the right edge. At 960 px this is 24 + textureWidth.
		margin = Screen.width / 40 + textureWidth;
		// Integer arithmetic: at 960 px, 960 * 21 / 100 = 201. The score rect later slides from
		// Screen.width - margin to Screen.width - scoreWidth.
		scoreWidth = 21 * Screen.width / 100;
		scoreInitX = Screen.width - margin;
		scoreFinalX = Screen.width - scoreWidth;
		rectScore = new Rect(scoreInitX, 0, scoreWidth, 90);
		rectBonus = new Rect(scoreInitX, 0, scoreWidth, 90);
		var barWidth = Screen.width / 4;
		var dividerValue = 2;
		var customMargin = barWidth / 20;
		// At 960 px: barWidth 240 and customMargin 12. x = 640 - (120 + 40) = 480, y = 19.2,
		// height 12.
		healthBar = new Rect(((2*Screen.width) / 3) - ((barWidth / dividerValue) + (barWidth / dividerValue) / 3), customMargin * 1.6f, barWidth, customMargin);
		buttonBack.SetLocation(new Vector2(-2.3f * buttonBack.GetWidth(), Screen.height - (buttonBack.GetHeight() / 2)), new Vector2(2, Screen.height - buttonBack.GetHeight( ) - (buttonBack.GetHeight() / 10)));
	}
	public virtual void UpdateScore() {
		// Each frame until the target is reached, the score rect closes 10% of the remaining gap.
		// The bonus rect stays Screen.width / 9 to its left, and buttonBack.ButtonEnter is called
		// each such frame.
		if (scoreInitX != scoreFinalX) {
			scoreInitX = Mathf.Lerp(scoreInitX, scoreFinalX, 0.1f);
			rectScore.x = scoreInitX;
			rectBonus.x = scoreInitX - Screen.width/9;
			buttonBack.ButtonEnter();
		}
		// Displayed score catch-up. If the gap is over 100, half of it is added per frame;
		// otherwise 10 is added. From 0 toward 1000: 500, 750, 875, and so on, then steps of 10.
		// The clamp below stops overshoot when the last gap is under 10.
		if (GameManager.currentScore < Simulator.desireScore) {
			// counter % 1 is 0 for every integer, so this step runs on every playing frame.
			if (counter % 1 == 0) {
				var additionalScore = 10;
				if (Simulator.desireScore - GameManager.currentScore <= 100) {
					GameManager.currentScore += additionalScore;
				} else {
					GameManager.currentScore += (Simulator.desireScore - GameManager.currentScore) / 2;
				}
				if (GameManager.currentScore > Simulator.desireScore) {
					GameManager.currentScore = Simulator.desireScore;
				}
			}
		}
	}
	public virtual void UpdateInterfaceIcons() {
		// The int cast truncates toward zero, so from -20 the values go -18, -16, ... and then -1
		// to 0, landing exactly on finalY.
		initY = (int)Mathf.Lerp(initY, finalY, 0.1f);
	}
	public virtual void Update () {
		if (Simulator.state == Simulator.STATE_PLAYING) {
		    if ((Input.GetKeyDown(KeyCode.Escape))) {
				Simulator.state = Simulator.STATE_PAUSED;
				// The freeze is delayed half a second. TimeScaleZero checks the state again, so a
				// quick resume in that window never sets the time scale to 0.
				Invoke("TimeScaleZero", 0.5f);
			}
			// GetMouseButton is true while the button is held. Once the state leaves
			// STATE_PLAYING, this branch is no longer reached.
			if ((Input.GetMouseButton(0)) && buttonBack.CheckHitTexture()) {
				Simulator.state = Simulator.STATE_PAUSED;
				Invoke("TimeScaleZero", 0.5f);
			}
			counter++;
			if (counter > 10001) {
				counter = 0;
			}
			UpdateScore();
			UpdateInterfaceIcons();
		}
	}
	public virtual void TimeScaleZero() {
		if (Simulator.state == Simulator.STATE_PAUSED) Time.timeScale = 0;
	}
	public virtual void SetLifes(string _lifes) {
		numOfLifes = _lifes;
	}
	public virtual void SetCounter(string _counter) {
		numOfCounters = _counter;
	}
	public virtual void SetNuclear(string _nuclear) {
		numOfNuclears = _nuclear;
	}
	/// <summary>
	/// OnGUI calls this on every HUD frame, so strings given through SetLifes, SetCounter or
	/// SetNuclear are overwritten from GameManager on the next draw.
	/// </summary>
	public virtual void SendChanges() {
		numOfLifes = string.Empty + GetStringCustomized(GameManager.currentLifes);
		numOfCounters = string.Empty + GetStringCustomized(GameManager.currentCounters);
		numOfNuclears = string.Empty + GetStringCustomized(GameManager.currentNuclears);
	}
	/// <summary>
	/// Pads to two digits: 7 gives "07", 12 gives "12".
	/// </summary>
	public virtual string GetStringCustomized(int num) {
		if (num >= 10) {
			return string.Empty + num;
		} else {
			return "0" + num;
		}
	}
	public virtual void Post() {
		Application.OpenURL(GameManager.GenerateScoreString());	
	}
	public virtual void WindowPost(int windowID) {
		GUI.skin = interfaceWindowPopup;
		SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);
		GUILayout.Label(TextLibrary.GetString(TextLibrary.TEXT_POST));
		// Yes ranks the score and opens the URL built by GameManager. Both buttons then go to the
		// retry popup and restore normal time.
		if (GUI.Button(WindowManager.rectButtonYesBig, TextLibrary.GetString(TextLibrary.TEXT_YES))) {
			GameManager.SetRankedScore();
			Post();
			Simulator.state = Simulator.STATE_RETRY;
			Time.timeScale = 1;
		}
		if (GUI.Button(WindowManager.rectButtonNoBig, TextLibrary.GetString(TextLibrary.TEXT_NO))) {
			Simulator.state = Simulator.STATE_RETRY;
			Time.timeScale = 1;
		}
	}
	public virtual void WindowSave(int windowID) {
		GUI.skin = interfaceWindowPopup;
		SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);
		GUILayout.Label(TextLibrary.GetString(TextLibrary.TEXT_SAVE));
		// Both answers finish the level and resume play; only Yes saves progress first.
		if (GUI.Button(WindowManager.rectButtonYes, TextLibrary.GetString(TextLibrary.TEXT_YES))) {
			GameManager.SaveProgress();
			simulator.RequestFinishLevel();
			Time.timeScale = 1;
			Simulator.state = Simulator.STATE_PLAYING;
		}
		if (GUI.Button(WindowManager.rectButtonNo, TextLibrary.GetString(TextLibrary.TEXT_NO))) {
			simulator.RequestFinishLevel();
			Time.timeScale = 1;
			Simulator.state = Simulator.STATE_PLAYING;
		}
	}
	public virtual void WindowBackToMenu(int windowID) {
		GUI.skin = interfaceWindowPopup;
		SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);
		GUILayout.Label(TextLibrary.GetString(TextLibrary.TEXT_BACK_MENU));
		if (GUI.Button(WindowManager.rectButtonYes, TextLibrary.GetString(TextLibrary.TEXT_YES))) {
			Simulator.state = Simulator.STATE_BACK_TO_MENU;
			Time.timeScale = 1;
		}
		if (GUI.Button(WindowManager.rectButtonNo, TextLibrary.GetString(TextLibrary.TEXT_NO))) {
			Simulator.state = Simulator.STATE_PLAYING;
			Time.timeScale = 1;
		}
	}
	public virtual void WindowRetry(int windowID) {
		GUI.skin = interfaceWindowPopup;
		SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);
		GUILayout.Label(TextLibrary.GetString(TextLibrary.TEXT_RETRY));
		if (GUI.Button(WindowManager.rectButtonYes, TextLibrary.GetString(TextLibrary.TEXT_YES))) {
			// Restores the values recorded at level start before reloading. Time.timeScale is
			// global, so it is reset to 1 here as well.
			GameManager.currentScore = simulator.initialScoreThisLevel;
			GameManager.currentLifes = simulator.initialLifesThisLevel;
			GameManager.currentCounters = simulator.initialCountersThisLevel;
			GameManager.currentNuclears = simulator.initialNuclearsThisLevel;
			Application.LoadLevel(GameManager.LOAD_LEVELS);
			Time.timeScale = 1;
		}
		if (GUI.Button(WindowManager.rectButtonNo, TextLibrary.GetString(TextLibrary.TEXT_NO))) {
			Simulator.state = Simulator.STATE_BACK_TO_MENU;
			Time.timeScale = 1;
		}
	}
	public virtual void WindowBossInfo(int windowID) {
		GUI.skin = interfaceBossInfo;
		SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);
		captainTexture = (Texture)bossTextures[simulator.bossLevel-1];
		GUI.DrawTexture(WindowManager.rectImageOnImageAndText, captainTexture);
		// The text id is offset from TEXT_FIRST_BOSS_ID by the 1-based boss level.
		GUI.Label(WindowManager.rectTextOnImageAndText, TextLibrary.GetString(TextLibrary.TEXT_FIRST_BOSS_ID + simulator.bossLevel));
		// This is set on every frame the window draws, so the game stays frozen until Close sets
		// the scale to 1 and leaves STATE_BOSS_INFO.
		Time.timeScale = 0;
		if (GUI.Button(WindowManager.rectButtonClose, WindowManager.closeTexture)) {
			Time.timeScale = 1;
			Simulator.state = Simulator.STATE_PLAYING;
		}
	}
	public virtual void OnGUI () {
		// The HUD is drawn in every state except these four, so it still shows behind the save,
		// retry, post and pause popups.
		if (!(Simulator.state == Simulator.STATE_OPENING || Simulator.state == Simulator.STATE_BOSS_INFO || Simulator.state == Simulator.STATE_NEXT_LEVEL || Simulator.state == Simulator.STATE_BACK_TO_MENU)) {
			SetFont(FontsManager.FONT_SMALL);
			SendChanges();
			GUI.Label(new Rect(initX,         initY, textureWidth, textureHeight), new GUIContent(" " + numOfLifes  , GUIHeartTexture), style);
			GUI.Label(new Rect(initX + margin,initY, textureWidth, textureHeight), new GUIContent(" " + numOfCounters,GUICounterTexture), style);
			GUI.Label(new Rect(initX + 2*margin,initY, textureWidth, textureHeight), new GUIContent(" " + numOfNuclears,GUINuclearTexture), style);
			GUI.Label(rectScore,CustomTools.GetScoreDigit(GameManager.currentScore) ,style);
			if (simulator.isBossLevel) {
				// size is the empty part of the bar. With a 240 px bar and bossHealth 0.75, size
				// is 60, so the scale texture covers 180 px over the bottom texture.
				var size = healthBar.width * (1 - bossHealth);
				var currentBar = new Rect(healthBar.x, healthBar.y, healthBar.width - size, healthBar.height);
				GUI.DrawTexture(healthBar, firebarBottom);
				GUI.DrawTexture(currentBar, firebarScale);
			}
			if (Simulator.SCORE_BONUS > 1) {
				GUI.Label(rectBonus, "x" + Simulator.SCORE_BONUS, style);
			}
			if (Simulator.state == Simulator.STATE_PAUSED) {
				GUI.skin = interfaceWindowPopup;
				GUILayout.Window(0, WindowManager.rectPopupWindow, WindowBackToMenu, string.Empty);
			} else if(showPerfect) {
				SetFont(FontsManager.FONT_BIG);
				GUI.Label(WindowManager.rectPopupWindow,TextLibrary.GetString(TextLibrary.TEXT_PERFECT), style);
				SetFont(FontsManager.FONT_SMALL);
				// The subtitle is drawn 58% of the popup height below the title, in the small font
				// restored on the line above.
				GUI.Label(new Rect(WindowManager.rectPopupWindow.x, WindowManager.rectPopupWindow.y + 58*WindowManager.rectPopupWindow.height/100, WindowManager.rectPopupWindow.width, WindowManager.rectPopupWindow.height), TextLibrary.GetString(TextLibrary.TEXT_DOUBLE), style);
			} else if(showGameOver) {
				SetFont(FontsManager.FONT_BIG);
				GUI.Label(WindowManager.rectPopupWindow, TextLibrary.GetString(TextLibrary.TEXT_GAME_OVER), style);
			}
		}
		// This chain runs independently of the HUD block; STATE_PAUSED is handled above.
		if (Simulator.state == Simulator.STATE_OPENING) {
			if (simulator.isBossLevel) {
				GUI.DrawTexture(WindowManager.rectScreen, blackAlpha);
			}
		} else if (Simulator.state == Simulator.STATE_BOSS_INFO) {
			GUI.DrawTexture(WindowManager.rectScreen, blackAlpha);
			GUI.skin = interfaceBossInfo;
			GUI.Window(0, WindowManager.rectImageAndTextWindow, WindowBossInfo, string.Empty);
		} else if (Simulator.state == Simulator.STATE_SAVE_PROGRESS) {
			GUI.skin = interfaceWindowPopup;
			GUILayout.Window(0, WindowManager.rectPopupWindow, WindowSave, string.Empty);
		} else if (Simulator.state == Simulator.STATE_RETRY) {
			GUI.skin = interfaceWindowPopup;
			GUILayout.Window(0, WindowManager.rectPopupWindow, WindowRetry, string.Empty);
		} else if (Simulator.state == Simulator.STATE_POST) {
			GUI.skin = interfaceWindowPopup;
			GUILayout.Window(0, WindowManager.rectPopupWindowBig, WindowPost, string.Empty);
		}
	}
	public virtual void SetFont(int fontId) {
		// Every HUD label shares style, so a font change carries over to later labels in the same
		// frame. That is why the big font is switched back to small after use.
		style.font = FontsManager.fonts[fontId];
	}
	public virtual void SetSkinFont(GUISkin skin, int fontId) {
		// Sets the label, window and button fonts on the skin object itself, so the change stays
		// on that skin after this call.
		skin.label.font = FontsManager.fonts[fontId];
		skin.window.font = FontsManager.fonts[fontId];
		skin.button.font = FontsManager.fonts[fontId];
	}
}
