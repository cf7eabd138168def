/*
 * Runs the main menu. It fades the screen in, and after two seconds drops a toolbar of options in
 * from above the screen with gravity-like motion. It shows a credits window that scrolls by
 * dragging, and in the lite build it slides a full-game banner in and out. Picking Play or
 * Continue starts the game through GameManager, then fades out and loads the levels scene. Update
 * drives the fades, the motion and the drag input, and OnGUI draws the controls and reacts to
 * choices; they share the fade flags, the toolbar position and the credits scroll state.
 */
using System;
using System.Text;
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour
{

	public GUITextureControl fade;
	public GUITextControl loading;
	public GUITextControl levelInfo;
	public GUIStyle style;
	public GUISkin skin;
	public ButtonCustomized buttonOpenFeint;
	
	private bool onFadeOff;
	private bool onFadeOn;
	private bool showLoading;
	private int toolbarInt;
	private string[] toolbarStrings;

	private float initOptionsY;
	private float finalOptionsY;
	private float currentOptionsY;
	private float impulse;
	private float currentImpulse;
	private float speedY;
	private float grav;
	private float friction;
	private bool optionsEnabled;
	private bool musicPlaying;
	private bool showingCredits;
	private int creditsModY;
	private int creditsCurrentY;
	private Vector3 mousePosition;
	private GUIContent contentCredits;
	private float textHeight;
	private float creditsLimit;
	private float creditsWindowVisible;
	
	public ButtonCustomized fullGameBanner;
	
	public float vSbarValue;

	public virtual void Awake ()
	{
		// Both use integer division on Screen.height. At a height of 480 the toolbar starts at
		// -48, above the screen, and comes to rest at 12.
		initOptionsY = (0-Screen.height)/10;
		finalOptionsY = Screen.height/40;
	}

	public virtual void Start () {
		GameManager.Initialize();
		TextLibrary.Initialize();
		WindowManager.Initialize();
		onFadeOff = true;
		onFadeOn = false;
		showLoading = false;
		showingCredits = false;
		// The visible part of the credits is 10% of the credits window height, for example 40 for
		// a 400-pixel window. creditsLimit is derived from it in OnGUI.
		creditsWindowVisible = 10*WindowManager.rectImageAndTextWindow.height/100;
		
		// The toolbar indexes built here must match the two switch statements in OnGUI. With
		// Continue present, index 1 means Continue; without it, index 1 means More Games.
		if(GameManager.allowContinue)
		{
			toolbarStrings = new string[3];
			toolbarStrings[0] = TextLibrary.GetString(TextLibrary.TEXT_PLAY);
			toolbarStrings[1] = TextLibrary.GetString(TextLibrary.TEXT_CONTINUE);
			toolbarStrings[2] = TextLibrary.GetString(TextLibrary.TEXT_MORE_GAMES);
		}
		else
		{
			toolbarStrings = new string[2];
			toolbarStrings[0] = TextLibrary.GetString(TextLibrary.TEXT_PLAY);
			toolbarStrings[1] = TextLibrary.GetString(TextLibrary.TEXT_MORE_GAMES);
		}
		
		currentOptionsY = initOptionsY;
		impulse = 8;
		currentImpulse = 0;
		speedY = .2f;
		grav = .5f;
		friction = .8f;
		optionsEnabled = false;
		
		buttonOpenFeint.Initialize((Texture2D)Resources.Load("openFeint",typeof(Texture2D)));
		buttonOpenFeint.SetDimension(WindowManager.rectButtonCredits.width,WindowManager.rectButtonCredits.height);
		// The first point lies off screen at negative coordinates, and the second sits near the
		// top-left corner.
		buttonOpenFeint.SetLocation(new Vector2(-(2*buttonOpenFeint.GetWidth()),-(3*buttonOpenFeint.GetHeight())),new Vector2(2,buttonOpenFeint.GetHeight()/10));
		buttonOpenFeint.ButtonEnter();
		
		loading.Initialize();
		loading.Invisible();
		levelInfo.Invisible();
		
		// Toolbar motion, mouse input and the OpenFeint button check stay off in Update until this
		// call sets optionsEnabled two seconds later.
		Invoke("OptionsEnabled",2);
		
		creditsCurrentY = 0;
		
		fullGameBanner.Initialize((Texture2D)Resources.Load("fullGameBanner",typeof(Texture2D)));
		// The first point is the centred position shifted one screen width to the right, so the
		// banner starts off screen and its final point is the screen centre.
		fullGameBanner.SetLocation(new Vector2(Screen.width/2-WindowManager.rectFullGameBanner.width/2+Screen.width,Screen.height/2-WindowManager.rectFullGameBanner.height/2),
									new Vector2(Screen.width/2-WindowManager.rectFullGameBanner.width/2,Screen.height/2-WindowManager.rectFullGameBanner.height/2));
		fullGameBanner.SetDimension(WindowManager.rectFullGameBanner.width,WindowManager.rectFullGameBanner.height);
		if(Config.LITE_VERSION)
		{
			// In the lite build the banner enters at 2 seconds and leaves at 10. Any menu choice
			// or a tap on the banner also calls ExitBanner.
			Invoke("EnterBanner",2);
			Invoke("ExitBanner",10);
		}
	}
	
	public virtual void EnterBanner()
	{
		fullGameBanner.ButtonEnter();
	}
	
	public virtual void ExitBanner()
	{
		fullGameBanner.ButtonExit();
	}
		
	public virtual void LaunchNewGame()
	{
		GameManager.NewGame();
		onFadeOn = true;
	}
	
	public virtual void LaunchSavedGame()
	{
		GameManager.LoadGame();
		onFadeOn = true;
	}
	
	public virtual void LaunchMoreGames()
	{
		Application.OpenURL(GameManager.URL_DIGITAL_STORE);
	}
	
	public virtual void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
		// musicPlaying starts as false, so the menu music is started on the first frame only.
		if(!musicPlaying)
		{
			MusicManager.Play(SoundsLibrary.MUSIC_MAIN_MENU);
			musicPlaying = true;
		}
		
		// Only one branch runs per frame. A fade-on requested while the fade-off is still running
		// waits until the fade-off completes and onFadeOff clears.
		if(onFadeOff)
		{
			if(!fade.IsFadeOffCompleted()) fade.FadeOff();
			else onFadeOff = false;
		}
		else if(onFadeOn)
		{
			if(!fade.IsFadeOnCompleted()) 
			{
				levelInfo.SetText(TextLibrary.GetString(TextLibrary.TEXT_LEVEL) + " " + GameManager.currentLevel);
				loading.Visible();
				levelInfo.Visible();
				// While fading out, the toolbar accelerates upward, and its speed grows by twice
				// grav each frame: 0.2, then 1.2, then 2.2.
				currentOptionsY -= speedY;
				speedY += grav*2;
				fade.FadeOn();
			}
			else Application.LoadLevel(GameManager.LOAD_LEVELS);
		}
		else
		{
			if(!onFadeOn && optionsEnabled)
			{
				// Once the toolbar reaches or passes its resting Y, it is clamped there and
				// stopped. Only in that resting state is the mouse read for banner taps and
				// credits dragging.
				if(!(currentOptionsY < finalOptionsY))
				{
					currentOptionsY = finalOptionsY;
					speedY = 0;
					if(Input.GetMouseButtonDown(0)) ButtonDown();
					if(Input.GetMouseButton(0)) ButtonDrag();
				}
				else
				{
					currentOptionsY -= currentImpulse;
					currentImpulse *= friction;
					// The toolbar falls with speedY growing by grav each frame. From -48 with
					// speed 0.2, it moves to -47.8, then -47.1, then -45.9, and so on until it
					// reaches finalOptionsY.
					currentOptionsY += speedY;
					speedY += grav;
				}

				if(buttonOpenFeint.CheckHitTexture()) OpenFeintController.OpenDashboard();
		
			}
		}
	}
	
	public virtual void OptionsEnabled () {
		optionsEnabled = true;
	}
	
	public virtual void ButtonDown () {
		// The press position becomes the drag anchor, so the first ButtonDrag in the same frame
		// measures a zero delta.
		if(showingCredits) mousePosition = Input.mousePosition;
		if(fullGameBanner.CheckHitTexture())
		{
			ExitBanner();
			Application.OpenURL(GameManager.URL_FULL_GAME);
		}
	}
	
	public virtual void ButtonDrag () {
		if(showingCredits)
		{
			Vector3 currentMousePosition = Input.mousePosition;
			// Input.mousePosition has its Y axis pointing up. Moving the pointer up gives a
			// negative delta and scrolls the text up. For example, an anchor at 300 and a current
			// Y of 320 give -20.
			creditsModY = (int)(mousePosition.y - currentMousePosition.y);

			creditsCurrentY += creditsModY;
			// The scroll offset is kept between -creditsLimit and 0, and the anchor then moves to
			// the current position so each frame adds only the new movement.
			if(creditsCurrentY < -creditsLimit) creditsCurrentY = (int)(-creditsLimit);
			else if(creditsCurrentY > 0) creditsCurrentY = 0;
			mousePosition = Input.mousePosition;
		}
	}
	
	public virtual void WindowCredits (int windowID ) {	
		GUI.skin = skin;
		SetSkinFont(GUI.skin,FontsManager.FONT_SMALL);
		// creditsCurrentY is the label's top edge. Negative values shift the credits text upward
		// inside the window.
		Rect lblRect = new Rect(WindowManager.rectImageAndTextWindow.x-WindowManager.rectImageAndTextWindow.width/10, creditsCurrentY,WindowManager.rectImageAndTextWindow.width,textHeight);
		GUI.Label(lblRect,TextLibrary.GetString(TextLibrary.TEXT_CREDITS));
		if(GUI.Button(WindowManager.rectButtonClose,WindowManager.closeTexture)) showingCredits = false;
		Rect scrBarRect = new Rect(WindowManager.rectImageAndTextWindow.x+WindowManager.rectButtonClose.width/20, WindowManager.rectButtonClose.y+WindowManager.rectButtonClose.height/2, WindowManager.rectImageAndTextWindow.width/80, WindowManager.rectImageAndTextWindow.height-WindowManager.rectButtonClose.height);
		// The scrollbar's return value is discarded. It only mirrors the drag offset and cannot be
		// used to scroll.
		GUI.VerticalScrollbar(scrBarRect,-creditsCurrentY,.2f,0,creditsLimit);
	}
	
	public virtual void OnGUI () {
		style.font = FontsManager.fonts[FontsManager.FONT_MED];
		if(!onFadeOn)
		{
			// The toolbar is drawn at the animated Y, full width and one seventh of the screen
			// high. It is hidden once the fade-out starts.
			toolbarInt = GUI.Toolbar(new Rect (0,currentOptionsY,Screen.width, Screen.height/7), toolbarInt, toolbarStrings,style);
			
			if(GUI.Button (WindowManager.rectButtonCredits,WindowManager.digitalTexture,style))
			{
				showingCredits = true;
			}
		
			if(!showingCredits)
			{
				// Choices are acted on only when the credits window is closed. Each choice also
				// withdraws the banner.
				if(GUI.changed)
				{
					if(GameManager.allowContinue)
					{
						switch(toolbarInt)
						{
							case 0:
								ExitBanner();
								LaunchNewGame();
								break;
							case 1:
								ExitBanner();
								LaunchSavedGame();
								break;
							case 2:
								ExitBanner();
								LaunchMoreGames();
								break;
						}
					}
					else
					{
						switch(toolbarInt)
						{
							case 0:
								ExitBanner();
								LaunchNewGame();
								break;
							case 1:
								ExitBanner();
								LaunchMoreGames();
								break;
						}
					}
				}
			}
			else
			{
				GUI.skin = skin;
				GUIContent content = new GUIContent(TextLibrary.GetString(TextLibrary.TEXT_CREDITS));
				textHeight = GUI.skin.label.CalcHeight(content,WindowManager.rectImageAndTextWindow.width);
				// If the text fits in the window, the limit is just the visible slice. Otherwise
				// it is the text height minus that slice; for example, text 1000 high in a
				// 400-high window gives 1000 - 40 = 960.
				creditsLimit = (textHeight<=WindowManager.rectImageAndTextWindow.height)?creditsWindowVisible:(textHeight-creditsWindowVisible);
				SetSkinFont(GUI.skin,FontsManager.FONT_SMALL);
	    		// WindowCredits is the window's draw callback. It sets the small fonts itself and
	    		// clears showingCredits when the close button is pressed.
	    		GUI.Window(0,WindowManager.rectImageAndTextWindow,WindowCredits,"");
	      	}
		}	
	}

	
	/// <summary>
	/// Changes the given skin in place, so every later control drawn with the same skin uses this
	/// font.
	/// </summary>
	public virtual void SetSkinFont (GUISkin skin,int fontId ) {
		skin.label.font = FontsManager.fonts[fontId];
		skin.window.font = FontsManager.fonts[fontId];
		skin.button.font = FontsManager.fonts[fontId];
	}
}
