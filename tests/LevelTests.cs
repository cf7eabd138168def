/*
 * Drives the level scene through the World helper and checks gameplay by asserting on shared
 * static state (Simulator, GameManager, Time, Input) and on the drawn GUI strings. World.Play
 * starts a level and returns once the opening fade ends; without spawning, the submarine limit is
 * set to 99 so the level never finishes. World.Seconds(s) steps (int)(s*30)+1 frames, so
 * Seconds(4) is 121 frames. SinkAll and LoseTheLastLife push a level to its end, won or lost, so
 * the end sequences can be checked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	static int Submarines() { return Engine.objects.Count(go => go.tag == "submarine"); }

	[Fact]
	public void SubmarinesComeEveryFourSecondsFromBeyondTheViewAtMostFourAtOnce()
	{
		World.Play(12, true);
		Assert.Equal(12, Simulator.SUBMARINES_LEVEL_LIMIT);
		while (Submarines() == 0) World.Frames(1);
		// The first submarine must appear more than 10 units from the centre on either side.
		Assert.True(System.Math.Abs(Engine.objects.First(go => go.tag == "submarine").transform.position.x) > 10);
		World.Seconds(4);
		Assert.Equal(2, Submarines());
		World.Seconds(20);
		Assert.Equal(4, Submarines());
		Assert.Equal(4, Simulator.SUBMARINES_ACTIVES);
	}

	[Fact]
	public void ABossLevelFadesInToTheBossProfileThatCloseDismisses()
	{
		Simulator simulator = World.Play(5, true);
		Assert.Equal(Simulator.STATE_BOSS_INFO, Simulator.state);
		Assert.Equal(3, Simulator.SUBMARINES_LEVEL_LIMIT);
		World.Frames(1);
		Assert.True(World.Shows("<boss01>") && World.Shows("Midgard Surt"));
		Assert.Equal(0, Time.timeScale);
		World.Click("<close>");
		Assert.Equal(Simulator.STATE_PLAYING, Simulator.state);
		Assert.Equal(1, Time.timeScale);
		World.Seconds(2);
		Assert.NotNull(World.Named("boss_1"));
	}

	[Theory]
	[InlineData(25, 5, 25)]
	[InlineData(50, 10, 26)]
	public void BossNumbersComeFromTheLevelAndMiniBossLevelsSendBossFive(int level, int boss, int limit)
	{
		// In the two rows, level 25 gives boss 5 and limit 25, and level 50 gives boss 10 and
		// limit 26.
		Simulator simulator = World.Play(level, true);
		Assert.Equal(boss, simulator.bossLevel);
		Assert.Equal(limit, Simulator.SUBMARINES_LEVEL_LIMIT);
		World.Click("<close>");
		World.Seconds(2);
		Assert.NotNull(World.Named(level == 25 ? "boss_5" : "boss_" + boss));
	}

	[Fact]
	public void ArrowsAndTiltMoveTheShipWithinTheSeaOnlyWhilePlayingAndAlive()
	{
		World.Play();
		Ship ship = World.Find<Ship>();
		Input.keys.Add("right");
		World.Seconds(1);
		// Holding right for one second moves the ship to about 5.4. One more second leaves it held
		// at exactly 9, the edge.
		Assert.InRange(ship.transform.position.x, 5.2f, 5.6f);
		World.Seconds(1);
		Assert.Equal(9, ship.transform.position.x);
		Input.keys.Clear();
		// A left tilt of -0.5 brings it back to about 6.3. Neither the paused second nor the
		// second with the ship not alive may move it from there.
		Input.acceleration = new Vector3(-0.5f, 0, 0);
		World.Seconds(1);
		Assert.InRange(ship.transform.position.x, 6.2f, 6.4f);
		Simulator.state = Simulator.STATE_PAUSED;
		World.Seconds(1);
		Simulator.state = Simulator.STATE_PLAYING;
		ship.isAlive = false;
		World.Seconds(1);
		Assert.InRange(ship.transform.position.x, 6.2f, 6.4f);
	}

	[Fact]
	public void TheHudShowsTwoDigitCountersTheScoreCountingUpTheBonusAndTheBossHealth()
	{
		World.Play(5);
		World.Click("<close>");
		Assert.True(World.Shows(" 03 <heart>") && World.Shows(" 03 <counter>") && World.Shows(" 01 <nuclear>"));
		Assert.True(World.Shows("0000000"));
		Simulator.desireScore = 300;
		GameManager.currentLifes = 12;
		Simulator.SCORE_BONUS = 3;
		World.Frames(1);
		// After one frame with a desired score of 300, the shown score is expected at 150 and
		// reaches 300 within a second.
		Assert.Equal(150, GameManager.currentScore);
		World.Seconds(1);
		Assert.True(World.Shows("0000300") && World.Shows(" 12 <heart>") && World.Shows("x3"));
		GraphicsInterface.bossHealth = 0.5f;
		World.Frames(1);
		// The fire bar's scale width is the bottom width times bossHealth: 120 × 0.5 = 60.
		Assert.True(World.Shows("<firebarBottom> (240, 10, 120, 6)") && World.Shows("<firebarScale> (240, 10, 60, 6)"));
	}

	[Fact]
	public void EscapePausesTimeStopsAndNoPlaysOnAlsoBeforeTheTimeStops()
	{
		World.Play();
		Input.keys.Add("escape");
		World.Frames(1);
		Input.keys.Clear();
		Assert.Equal(Simulator.STATE_PAUSED, Simulator.state);
		World.Click("No");
		World.Seconds(1);
		Assert.Equal(Simulator.STATE_PLAYING, Simulator.state);
		Assert.Equal(1, Time.timeScale);
		Input.keys.Add("escape");
		World.Frames(1);
		Input.keys.Clear();
		// This second pause is answered only after time has already stopped, so No must also
		// restore timeScale 1.
		World.Seconds(0.5f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(World.Shows("Back to menu?"));
		World.Click("No");
		Assert.Equal(Simulator.STATE_PLAYING, Simulator.state);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheBackButtonPausesAndYesFadesOutToTheMenu()
	{
		World.Play();
		World.Seconds(2);
		Assert.True(World.Shows("<skip> (2, 3, 64, 32)"));
		// Point (30, 19) falls inside the skip button drawn at x 2 to 66 and y 3 to 35.
		World.Click(30, 19);
		Assert.Equal(Simulator.STATE_PAUSED, Simulator.state);
		World.Click("Yes");
		Assert.Equal(Simulator.STATE_BACK_TO_MENU, Simulator.state);
		World.Seconds(3);
		Assert.Equal(GameManager.LOAD_MENU, Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	static void SinkAll()
	{
		// A bonus of 1 keeps the end scores predictable.
		Simulator.SCORE_BONUS = 1;
		// The loop ends only once every submarine up to the limit has been defeated. Each frame,
		// it hits every live submarine again.
		while (Simulator.SUBMARINES_DEFEATED < Simulator.SUBMARINES_LEVEL_LIMIT)
		{
			World.Frames(1);
			foreach (Submarine sub in Engine.objects.Select(go => go.GetComponent("Submarine")).OfType<Submarine>().ToList()) sub.ReceivingImpact(0);
		}
	}

	[Fact]
	public void APerfectLevelDoublesTheScoreSubmitsItPlaysTheJingleAndLoadsTheNextLevel()
	{
		Simulator simulator = World.Play(2, true);
		SinkAll();
		World.Frames(1);
		Assert.Equal(40, Simulator.desireScore);
		Assert.True(World.Shows("-PERFECT-"));
		World.Seconds(1);
		Assert.Equal(40, GameManager.currentScore);
		Assert.Equal(new long[] { 40 }, OpenFeintController.highScores);
		Assert.Equal("level_completed", MusicManager.audioSource.clip.name);
		Assert.False(MusicManager.audioSource.loop);
		World.Seconds(6);
		Assert.Equal("LEVEL 3", simulator.levelInfo.guiText.text);
		World.Seconds(1);
		Assert.Equal(3, GameManager.currentLevel);
		// After the next level loads, a new Simulator instance must be found.
		Assert.NotSame(simulator, World.Find<Simulator>());
	}

	[Fact]
	public void AWastedChargeSpoilsThePerfect()
	{
		World.Play(1, true);
		Simulator.IS_PERFECT = false;
		SinkAll();
		World.Seconds(1);
		Assert.Equal(10, GameManager.currentScore);
		Assert.False(World.Shows("-PERFECT-"));
	}

	[Fact]
	public void ABossLevelAsksToSaveProgressFirst()
	{
		World.Play(5, true);
		World.Click("<close>");
		// Setting the defeated count to the limit ends the level without sinking anything.
		Simulator.SUBMARINES_DEFEATED = Simulator.SUBMARINES_LEVEL_LIMIT;
		World.Seconds(3);
		Assert.True(World.Shows("¿Save progress?"));
		World.Click("Yes");
		Assert.True(GameManager.allowContinue);
		// The saved level is the next one, 6.
		Assert.Equal(6, PlayerPrefs.GetInt("savedLevel", 0));
		World.Seconds(1);
		// Shows matches substrings, so leaving out the ¿ still catches the dialog.
		Assert.False(World.Shows("Save progress?"));
		World.Seconds(7);
		Assert.Equal(6, GameManager.currentLevel);
	}

	static void LoseTheLastLife(int score)
	{
		GameManager.currentScore = score;
		GameManager.currentLifes = 1;
		World.Find<Ship>().ReceivingImpact(new Vector3(0, 3, 0));
	}

	[Fact]
	public void GameOverAsksToSubmitANewRecordThenRetryRestoresTheLevelsStart()
	{
		World.Play(2);
		GameManager.currentCounters = 0;
		LoseTheLastLife(300);
		World.Frames(1);
		Assert.True(World.Shows("GAME\nOVER"));
		World.Seconds(4);
		Assert.True(World.Shows("New Record!!!"));
		World.Click("Yes");
		Assert.Equal(300, GameManager.rankedScore);
		Assert.Equal(GameManager.GenerateScoreString(), Application.openedURL);
		Assert.Contains("300", Application.openedURL);
		Assert.True(World.Shows("Retry level?"));
		World.Click("Yes");
		World.Frames(1);
		// The order is level, score, lives, counters and nuclears. Retrying level 2 resets it to
		// score 0, 3 lives, 3 counters and 1 nuclear.
		Assert.Equal(new[] { 2, 0, 3, 3, 1 }, World.Progress());
		Assert.True(Simulator.SHIP_ALIVE);
	}

	[Fact]
	public void WithoutANewRecordGameOverAsksToRetryAndNoGoesToTheMenu()
	{
		World.Play();
		// A ranked score of 500 beats the 300 lost with, so no record prompt comes. Only the retry
		// question is expected after 4.1 seconds, which is 124 frames.
		GameManager.rankedScore = 500;
		LoseTheLastLife(300);
		World.Seconds(4.1f);
		Assert.True(World.Shows("Retry level?"));
		World.Click("No");
		World.Seconds(3);
		Assert.Equal(GameManager.LOAD_MENU, Application.loadedLevelName);
	}
}
