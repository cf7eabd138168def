// Stand-in for the OpenFeint service's Unity controller: no network; what the game hands it is kept in memory and printed.
using System;
using System.Collections.Generic;

public class OpenFeintController
{
	public static int dashboardOpened;
	public static List<long> highScores = new List<long>();
	public static List<string> achievements = new List<string>();

	public static void OpenDashboard()
	{
		dashboardOpened++;
		Console.WriteLine("OpenFeint dashboard");
	}

	public static void SubmitHighScore(long score, string displayText)
	{
		highScores.Add(score);
		Console.WriteLine("OpenFeint high score " + displayText);
	}

	public static void UnlockAchievement(string id)
	{
		achievements.Add(id);
		Console.WriteLine("OpenFeint achievement " + id);
	}
}
