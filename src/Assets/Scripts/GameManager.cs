/*
 * Holds the run's global state as statics: the language, the current game's level, score, lives,
 * counters and nuclear mines, and the score kept for the ranking. Initialize reads the stored
 * values once. NewGame or LoadGame fills in the current game, SaveProgress writes it to
 * PlayerPrefs, and NextLevel and BackToMenu switch scenes.
 */
using UnityEngine;

[System.Serializable]
public class GameManager : MonoBehaviour
{
	public static int DIRECTION_LEFT	= 0;
	public static int DIRECTION_RIGHT	= 1;
	public static int DIRECTION_UP		= 2;
	public static int DIRECTION_DOWN	= 3;
	
	// Escenas
	public static string LOAD_MENU		= "menu";
	public static string LOAD_LEVELS	= "levels";
	
	public static string URL_WEB			= "http://www.games.studio.example/";
	public static string URL_DIGITAL_STORE	= URL_WEB + "store";
	public static string URL_FULL_GAME		= URL_WEB + "store/full";
	
	public static string LANGUAGE;
	public static bool isInitialized;
	
	public static int currentLevel;
	public static int currentScore;
	public static int currentLifes;
	public static int currentCounters;
	public static int currentNuclears;
	public static int rankedScore;
	public static bool allowContinue;
	
	public static void Initialize () {
		if ( !isInitialized ) {
			isInitialized = true;
			// Any system language other than Spanish falls back to English.
			LANGUAGE = (Application.systemLanguage == SystemLanguage.Spanish) ? "es" : "en";
			rankedScore = PlayerPrefs.GetInt("rankedScore", 0);
			// Continue is offered only when a saved level above zero exists.
			allowContinue = (PlayerPrefs.GetInt("savedLevel", 0) > 0);
		}
	}
	
	public static void NewGame () {
		currentLevel = 1;
		currentScore = 0;
		currentLifes = 3;
		currentCounters = 3;
		currentNuclears = 1;
	}
	
	public static void SaveProgress () {
		// Stores the level after the current one, so saving at level 4 makes LoadGame resume at
		// level 5.
		PlayerPrefs.SetInt("savedLevel", currentLevel + 1);
		PlayerPrefs.SetInt("savedScore", currentScore);
		PlayerPrefs.SetInt("savedLifes", currentLifes);
		PlayerPrefs.SetInt("savedCounters", currentCounters);
		PlayerPrefs.SetInt("savedNuclears", currentNuclears);
		allowContinue = true;
	}
	
	public static void LoadGame () {
		// These defaults match NewGame, so missing keys give a fresh game at level 1.
		currentLevel = PlayerPrefs.GetInt("savedLevel", 1);
		currentScore = PlayerPrefs.GetInt("savedScore", 0);
		currentLifes = PlayerPrefs.GetInt("savedLifes", 3);
		currentCounters = PlayerPrefs.GetInt("savedCounters", 3);
		currentNuclears = PlayerPrefs.GetInt("savedNuclears", 1);
	}
	
	public static void NextLevel () {
		// The increment comes before the load, so the levels scene builds the new level number.
		currentLevel++;
		Application.LoadLevel(LOAD_LEVELS);
	}
	
	public static void BackToMenu () {
		Application.LoadLevel(LOAD_MENU);
	}
	
	public static void SetRankedScore () {
		// Overwrites the stored ranked score with the current one, even when it is lower.
		rankedScore = currentScore;
		PlayerPrefs.SetInt("rankedScore", rankedScore);
	}
	
	public static string GenerateScoreString () {
		// With rankedScore 1200, the result is URL_WEB followed by ranking?score=1200.
		return URL_WEB + "ranking?score=" + rankedScore;
	}
}
