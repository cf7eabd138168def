using UnityEngine;
using Xunit;

public class AchievementTests
{
	static Simulator Fresh(int level)
	{
		Simulator simulator = World.Play(level);
		Achievement.UNL_LIEUTENANT = Achievement.UNL_COMMANDER = Achievement.UNL_CAPTAIN = Achievement.UNL_V_ALMIRANT = Achievement.UNL_ALMIRANT = false;
		Achievement.UNL_GLORIOUS = Achievement.UNL_MR_ACCURACY_1 = Achievement.UNL_MR_ACCURACY_2 = Achievement.UNL_SHIELD = Achievement.UNL_COUNTER = false;
		World.Played("");
		return simulator;
	}

	[Fact]
	public void RankAchievementsUnlockOnceAtTheirLevelWithTheSoundAndAreRemembered()
	{
		// Level 50 unlocks lieutenant; the second check shows that the same achievement is not
		// reported twice.
		Simulator simulator = Fresh(50);
		Simulator.state = Simulator.STATE_NEXT_LEVEL;
		simulator.CheckAchievement();
		simulator.CheckAchievement();
		Assert.Equal(new[] { Achievement.ID_LIEUTENANT }, OpenFeintController.achievements);
		Assert.Equal(1, PlayerPrefs.GetInt("UNL_LIEUTENANT", 0));
		Assert.True(World.Played("achievement"));
		// At level 200, the next unlock recorded is vice almirant, and its key is stored.
		GameManager.currentLevel = 200;
		simulator.CheckAchievement();
		Assert.Equal(Achievement.ID_V_ALMIRANT, OpenFeintController.achievements[1]);
		Assert.Equal(1, PlayerPrefs.GetInt("UNL_V_ALMIRANT", 0));
	}

	[Fact]
	public void CompletingLevelOneHundredUnlocksCommanderWhereverItFallsBetweenTwoChecks()
	{
		// Finishing after 0 to 80 frames moves the finish across the gap between periodic checks;
		// commander must still unlock exactly once within four seconds.
		for (int wait = 0; wait < 90; wait += 10)
		{
			Simulator simulator = Fresh(100);
			World.Click("<close>");
			World.Frames(wait);
			simulator.FinishLevel();
			World.Seconds(4);
			Assert.Equal(new[] { Achievement.ID_COMMANDER }, OpenFeintController.achievements);
		}
	}

	[Fact]
	public void TheFullEditionsAchievementsAreCheckedEveryThreeSecondsWhilePlaying()
	{
		Fresh(1);
		// Full edition with bonus 20: the first accuracy achievement comes within 4.5 seconds and
		// the second after three more.
		Config.LITE_VERSION = false;
		Simulator.SCORE_BONUS = 20;
		World.Seconds(4.5f);
		Assert.Equal(new[] { Achievement.ID_MR_ACCURACY_1 }, OpenFeintController.achievements);
		World.Seconds(3);
		Assert.Equal(Achievement.ID_MR_ACCURACY_2, OpenFeintController.achievements[1]);
		Assert.Equal(1, PlayerPrefs.GetInt("UNL_MR_ACCURACY_2", 0));
		Assert.True(World.Played("achievement"));
	}

	[Fact]
	public void TheLiteEditionAndAnUnreachableNetworkUnlockNothing()
	{
		Fresh(1);
		Simulator.SCORE_BONUS = 20;
		World.Seconds(8);
		Assert.Empty(OpenFeintController.achievements);
		// Full edition but with no network: the reload and the later bonus still unlock nothing.
		Application.internetReachability = NetworkReachability.NotReachable;
		Engine.Load(GameManager.LOAD_LEVELS);
		Config.LITE_VERSION = false;
		World.Seconds(8);
		Simulator.SCORE_BONUS = 20;
		World.Seconds(8);
		Assert.Empty(OpenFeintController.achievements);
	}
}
