/*
 * Holds the achievement identifiers and one unlocked flag per identifier, ten of each. The flags
 * are read from PlayerPrefs when the class's statics are initialized, so a key stored as 1 in an
 * earlier run counts as already unlocked. The tests reset these flags and expect the matching key
 * to be stored as 1 once an unlock happens.
 */
using UnityEngine;

[System.Serializable]
public class Achievement : MonoBehaviour
{
	public static string ID_LIEUTENANT		= "lieutenant";
	public static string ID_COMMANDER		= "commander";
	public static string ID_CAPTAIN			= "captain";
	public static string ID_V_ALMIRANT		= "v_almirant";
	public static string ID_ALMIRANT		= "almirant";
	public static string ID_GLORIOUS		= "glorious";
	public static string ID_MR_ACCURACY_1	= "mr_accuracy_1";
	public static string ID_MR_ACCURACY_2	= "mr_accuracy_2";
	public static string ID_SHIELD			= "shield";
	public static string ID_COUNTER			= "counter";
	
	/// <summary>
	/// A missing key or any stored value other than 1 reads as locked.
	/// </summary>
	public static bool UNL_LIEUTENANT		= PlayerPrefs.GetInt("UNL_LIEUTENANT", 0) == 1;
	public static bool UNL_COMMANDER		= PlayerPrefs.GetInt("UNL_COMMANDER", 0) == 1;
	public static bool UNL_CAPTAIN			= PlayerPrefs.GetInt("UNL_CAPTAIN", 0) == 1;
	public static bool UNL_V_ALMIRANT		= PlayerPrefs.GetInt("UNL_V_ALMIRANT", 0) == 1;
	public static bool UNL_ALMIRANT			= PlayerPrefs.GetInt("UNL_ALMIRANT", 0) == 1;
	public static bool UNL_GLORIOUS			= PlayerPrefs.GetInt("UNL_GLORIOUS", 0) == 1;
	public static bool UNL_MR_ACCURACY_1	= PlayerPrefs.GetInt("UNL_MR_ACCURACY_1", 0) == 1;
	public static bool UNL_MR_ACCURACY_2	= PlayerPrefs.GetInt("UNL_MR_ACCURACY_2", 0) == 1;
	public static bool UNL_SHIELD			= PlayerPrefs.GetInt("UNL_SHIELD", 0) == 1;
	public static bool UNL_COUNTER			= PlayerPrefs.GetInt("UNL_COUNTER", 0) == 1;
}
