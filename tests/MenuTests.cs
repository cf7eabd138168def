/*
 * Runs the menu scene frame by frame through World and checks its timing, button layout,
 * navigation into levels, saved progress, links, credits scrolling and language choice. Each test
 * starts from World.Start, which resets preferences, input and static game state. Positions are
 * read from the drawn GUI strings, whose rectangles give x, y, width and height.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuFadesInLoopsItsMusicDropsItsOptionsAtTwoSecondsAndEscapeQuits()
	{
		World.Start(GameManager.LOAD_MENU);
		World.Seconds(1.5f);
		Assert.True(World.Find<MainMenu>().fade.IsFadeOffCompleted());
		Assert.Equal("music", MusicManager.audioSource.clip.name);
		Assert.True(MusicManager.audioSource.loop && MusicManager.audioSource.isPlaying);
		// At 1.5 seconds Start is still above the screen at y -32. By 2.5 seconds it has dropped
		// to y 8.
		Assert.True(World.Shows("[Start] (0, -32, 240, 45)"));
		World.Seconds(1);
		Assert.True(World.Shows("[Start] (0, 8, 240, 45)"));
		Assert.True(World.Shows("[More Games] (240, 8, 240, 45)"));
		Assert.False(World.Shows("[Continue]"));
		Input.keys.Add("escape");
		World.Frames(1);
		Input.keys.Clear();
		Assert.True(Application.quit);
	}

	[Fact]
	public void StartBeginsLevelOneFreshAndFadesOutShowingLoadingAndTheLevel()
	{
		World.Start(GameManager.LOAD_MENU);
		GameManager.currentScore = 900;
		GameManager.currentLevel = 7;
		World.Seconds(3);
		World.Click("Start");
		// Start resets progress to level 1 with default values, even though score 900 and level 7
		// were set.
		Assert.Equal(new[] { 1, 0, 3, 3, 1 }, World.Progress());
		World.Frames(1);
		MainMenu menu = World.Find<MainMenu>();
		Assert.True(menu.loading.guiText.enabled && menu.levelInfo.guiText.enabled);
		Assert.Equal("loading...", menu.loading.guiText.text);
		Assert.Equal("LEVEL 1", menu.levelInfo.guiText.text);
		World.Seconds(1);
		Assert.Equal(GameManager.LOAD_LEVELS, Application.loadedLevelName);
	}

	[Fact]
	public void ContinueLoadsTheSavedProgressAfterARestart()
	{
		World.Start(GameManager.LOAD_MENU);
		string prefs = PlayerPrefs.path;
		GameManager.currentLevel = 5;
		GameManager.currentScore = 1200;
		GameManager.currentLifes = 2;
		GameManager.currentCounters = 4;
		GameManager.currentNuclears = 3;
		GameManager.SaveProgress();
		GameManager.NewGame();
		// The path is restored after NewGame so that the reloaded menu reads the file SaveProgress
		// wrote. Clearing isInitialized makes the reloaded menu initialize again.
		PlayerPrefs.path = prefs;
		GameManager.isInitialized = false;
		GameManager.allowContinue = false;
		Engine.Load(GameManager.LOAD_MENU);
		World.Seconds(3);
		World.Click("Continue");
		// Continue resumes at the level after the saved level 5, keeping the saved score, lives,
		// counters and nuclears.
		Assert.Equal(new[] { 6, 1200, 2, 4, 3 }, World.Progress());
		World.Seconds(1);
		Assert.Equal(GameManager.LOAD_LEVELS, Application.loadedLevelName);
	}

	[Fact]
	public void MoreGamesOpensTheStoreAndTheLiteBannerOpensTheFullGame()
	{
		World.Start(GameManager.LOAD_MENU);
		World.Seconds(1);
		Assert.True(World.Shows("<fullGameBanner> (552, 48, 336, 224)"));
		World.Seconds(5);
		Assert.True(World.Shows("<fullGameBanner> (72, 48, 336, 224)"));
		// (240, 160) lies inside the banner, which spans x 72 to 408 and y 48 to 272.
		World.Click(240, 160);
		Assert.Equal(GameManager.URL_FULL_GAME, Application.openedURL);
		World.Click("More Games");
		Assert.Equal(GameManager.URL_DIGITAL_STORE, Application.openedURL);
	}

	[Fact]
	public void TheBannerLeavesAtTenSecondsAndTheFullEditionHasNone()
	{
		World.Start(GameManager.LOAD_MENU);
		World.Seconds(12);
		// At 12 seconds the banner has started leaving and sits at 551. The full edition keeps it
		// at 552, off screen.
		Assert.True(World.Shows("<fullGameBanner> (551, 48"));
		World.Start(GameManager.LOAD_MENU);
		Config.LITE_VERSION = false;
		World.Seconds(6);
		Assert.True(World.Shows("<fullGameBanner> (552, 48"));
	}

	[Fact]
	public void CreditsOpenScrollWithinTheirLimitsAndClose()
	{
		World.Start(GameManager.LOAD_MENU);
		World.Seconds(3);
		World.Click("<digital>");
		Assert.True(World.Shows("scrollbar 0 of 411.2"));
		World.Drag(440, 250, 150);
		// Dragging from y 250 to 150 scrolls by 100. The next drag of 350 is clamped at 411, and a
		// drag back of 500 is clamped at 0.
		Assert.True(World.Shows("scrollbar 100 of 411.2"));
		World.Drag(440, 250, -100);
		Assert.True(World.Shows("scrollbar 411 of 411.2"));
		World.Drag(440, 0, 500);
		Assert.True(World.Shows("scrollbar 0 of 411.2"));
		World.Click("<close>");
		World.Frames(1);
		Assert.False(World.Shows("scrollbar"));
		Assert.Equal(GameManager.LOAD_MENU, Application.loadedLevelName);
	}

	[Fact]
	public void TheOpenFeintButtonAtTheBottomLeftOpensTheDashboardAndNothingElse()
	{
		World.Start(GameManager.LOAD_MENU);
		World.Seconds(3);
		Assert.True(World.Shows("<openFeint> (2, 276, 40, 40)"));
		int opened = OpenFeintController.dashboardOpened;
		// (22, 296) is the centre of the button at (2, 276, 40, 40).
		World.Click(22, 296);
		Assert.Equal(opened + 1, OpenFeintController.dashboardOpened);
		World.Seconds(2);
		Assert.Equal(GameManager.LOAD_MENU, Application.loadedLevelName);
	}

	[Fact]
	public void TextsAreSpanishWhereTheSystemIsSpanish()
	{
		World.Start(GameManager.LOAD_MENU);
		// The language is changed before the options appear at 3 seconds.
		Application.systemLanguage = SystemLanguage.Spanish;
		World.Seconds(3);
		Assert.True(World.Shows("[Comenzar]") && World.Shows("[Mas juegos]"));
	}
}
