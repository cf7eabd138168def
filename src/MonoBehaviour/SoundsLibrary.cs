/*
 * Holds integer sound identifiers passed to EffectManager.PlaySound and MusicManager.PlayOnce.
 * EXPLOSION_SHIP_DAMAGE and MUSIC_MAIN_MENU default to 0.
 */
using UnityEngine;

[System.Serializable]
public class SoundsLibrary : MonoBehaviour {

	public static  int EXPLOSION_SHIP_DEATH = 1;
	public static  int EXPLOSION_SHIP_DAMAGE;
	public static  int EXPLOSION_NUCLEAR = 2;
	public static  int EXPLOSION_UNDERWATER = 3;
	public static  int EXPLOSION_WATER_SURFACE = 4;
	public static  int GEN_MINE = 5;
	public static  int GEN_COUNTERS = 6;
	public static  int GEN_NUCLEAR_MISSILE = 7;
	public static  int GEN_CHARGE = 8;
	public static  int POWER_UP = 9;
	public static  int ACHIEVEMENT = 10;
	/// <summary>
	/// LEVEL_COMPLETED shares 1 with EXPLOSION_SHIP_DEATH; Simulator passes it to
	/// MusicManager.PlayOnce rather than EffectManager.PlaySound.
	/// </summary>
	public static  int LEVEL_COMPLETED = 1;
	public static int MUSIC_MAIN_MENU;
}
