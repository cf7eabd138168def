/*
 * Holds the game's localized UI strings as static lookup tables indexed by the TEXT_ constants.
 * Initialize builds an English and a Spanish table once, keeps the one that matches
 * GameManager.LANGUAGE as library, and clears the other. GetString reads from library, so
 * Initialize must run before any lookup. Both tables hold 30 entries in the same order, so each
 * constant selects the same message in either language.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TextLibrary : MonoBehaviour
{
	// Textos
	public static int TEXT_HELP			= 0;
	/// <summary>
	/// Each value is a position in the arrays built in Initialize. Adding or reordering an entry
	/// means shifting every later constant and editing both languages the same way.
	/// </summary>
	public static int TEXT_CREDITS		= 1;
	public static int TEXT_RESET		= 2;
	public static int TEXT_YES			= 3;
	public static int TEXT_NO			= 4;
	public static int TEXT_ACCEPT		= 5; 
	public static int TEXT_CANCEL		= 6;
	public static int TEXT_POST			= 7;
	public static int TEXT_BACK_MENU	= 8;
	public static int TEXT_LOADING		= 9;
	public static int TEXT_PLAY			= 10;
	public static int TEXT_CONTINUE		= 11;
	public static int TEXT_MORE_GAMES	= 12;
	public static int TEXT_LEVEL		= 13;
	/// <summary>
	/// This shares 13 with TEXT_LEVEL. The ten boss profiles occupy 14 to 23, so 13 + n lands on
	/// the n-th profile for n from 1 to 10.
	/// </summary>
	public static int TEXT_FIRST_BOSS_ID	= 13;
	/// <summary>
	/// Follows the last profile at 23.
	/// </summary>
	public static int TEXT_GAME_OVER	= 24;
	public static int TEXT_SAVE			= 25;
	public static int TEXT_PERFECT		= 26;
	public static int TEXT_BONUS		= 27;
	public static int TEXT_DOUBLE		= 28;
	public static int TEXT_RETRY		= 29;
	
	
	
	/// <summary>
	/// The active table. It stays null until Initialize has run.
	/// </summary>
	public static Array library;
	public static string language;
	/// <summary>
	/// Set at the very start of Initialize, so later calls return at once.
	/// </summary>
	public static bool isInitialized;
	
	private static Array textLibraryES;
	private static Array textLibraryEN;
	
	/// <summary>
	/// Only the first call does any work. The language is fixed by GameManager.LANGUAGE at that
	/// moment, and later changes to it are not picked up.
	/// </summary>
	public static void Initialize () {
		if ( !isInitialized ) {
			isInitialized = true;
			//help
			textLibraryEN = new Array(new object[] {
			"",
			//credits
			"\n\n\nAn original original\nNorthwind Bay game\nin collaboration with\nredfox works.\n\nprogrammer:\nAlex Moran.\n\nGraphics:\nSam Ortiz\nLee Park."
			+"\n\ncopyright northwind bay 2011.\n\ninfo@studio.example\n\nwww.games.studio.example\n\nvisit our web.",
			"Are you sure?",
			//yes
			"Yes",
			//no
			"No",
			//ok
			"\nAccept\n",
			//cancel
			"\nCancel\n",
			//post
			"New Record!!! \n Submit your score?",
			//back menu
			"Back to menu?",
			//loading
			"loading...",
			//play
			"Start",
			//continue
			"Continue",
			//more games
			"More Games",
			//level
			"LEVEL",
			//boss profiles
			"Name:             Midgard Surt   \nAge:               42      \nRange:           lieutenant   \nMissions:       12 \nShip Sunked: 8",
			"Name:             Dominique R.   \nAge:               39      \nRange:           Commander    \nMissions:       27 \nShip Sunked: 12",
			"Name:             Jack Boehm      \nAge:               38      \nRange:           Commander    \nMissions:       24 \nShip Sunked: 19",
			"Name:             George Seil   \nAge:               52      \nRange:           Commander    \nMissions:       51 \nShip Sunked: 29",
			"Name:             Black Wave      \nAge:               Unknown \nRange:           Unknown    \nMissions:       15 \nShip Sunked: 68",
			"Name:             Ronald Z.  \nAge:               58      \nRange:           Captain \nMissions:       65 \nShip Sunked: 53",
			"Name:             Wolfgang Bauer  \nAge:               44      \nRange:           Captain \nMissions:       53 \nShip Sunked: 60",
			"Name:            Theo Ulbrecht   \nAge:               52      \nRange:           V. Admiral \nMissions:       64 \nShip Sunked: 73",
			"Name:             Ivan Alexikov   \nAge:               61      \nRange:          V. Admiral \nMissions:       83 \nShip Sunked: 94",
			"Name:             Luther Metzger  \nAge:               Unknown \nRange:           Admiral    \nMissions:       102\nShip Sunked: 146",
			"GAME\nOVER",
			"¿Save progress?",
			"-PERFECT-",
			"BONUS",
			"(score x 2)",
			"Retry level?",
			});
			
			//es
			textLibraryES = new Array(new object[] {
			"",
			//credits
			"\n\n\nUn juego original de\nNorthwind Bay\nCon la colaboración de redfox works.\n\nprogramado por:\nAlex Moran.\n\nGraficos:\nSam Ortiz\nLee Park."
			+"\n\ncopyright northwind bay 2011.\n\ninfo@studio.example\n\nwww.games.studio.example\n\nvisita nuestra página web.",
			"Estas seguro?",
			//yes
			"Si",
			//no
			"No",
			//ok
			"\nAceptar\n",
			//cancel
			"\nCancelar\n",
			//post
			"Nuevo Record!!! \n Actualizar puntuacion en el ranking?",
			//back menu
			"Volver al menu?",
			//loading...
			"cargando...",
			//play
			"Comenzar",
			//continue
			"Continuar",
			//more games
			"Mas juegos",
			//level
			"Nivel",
			//boss profiles
			"Nombre:           Midgard Surt  \nEdad:               42     \nRango:           Teniente   \nMisiones:       12 \nHundidos   : 8",
			"Nombre:           Dominique R.  \nEdad:              39      \nRango:           Comandante    \nMisiones:       27 \nSHundidos  : 12",
			"Nombre:           Jack Boehm      \nEdad:              38      \nRango:           Comandante    \nMisiones:       24 \nSHundidos  : 19",
			"Nombre:           George Seil   \nEdad:              52      \nRango:           Comandante    \nMisiones:       51 \nHundidos   : 29",
			"Nombre:           Black Wave      \nEdad:              Unknown \nRango:           Unknown    \nMisiones:       15 \nHundidos   : 68",
			"Nombre:           Ronald Z.  \nEdad:              58      \nRango:           Captain \nMisiones:       65 \nHundidos   : 53",
			"Nombre:           Wolfgang Bauer  \nEdad:              44      \nRango:           captain \nMisiones:       53 \nHundidos   : 60",
			"Nombre:           Theo Ulbrecht\nEdad:              52      \nRango:           V.Almirante    \nMisiones:       64 \nHundidos   : 73",
			"Nombre:           Ivan Alexikov   \nEdad:              61      \nRango:         V.Almirante    \nMisiones:       83 \nHundidos   : 94",
			"Nombre:           Luther Metzger  \nEdad:              Unknown \nRango:           Almirante    \nMisiones:       102\nHundidos   : 146",
			"JUEGO\nTERMINADO",
			"¿Guardar progreso?",
			"PERFECTO",
			"BONUS",
			"(puntuacion x 2)",
			"¿Reinterntar nivel?",
			});
			// This is an exact, case-sensitive match: only "es" selects Spanish, and every other
			// value falls back to English.
			if( GameManager.LANGUAGE == "es" ) {
				library = textLibraryES;
				// Clears the unused language table, while library still references the chosen one.
				textLibraryEN.Clear();
			}
			else {
				library = textLibraryEN;
				textLibraryES.Clear();
			}
		}
	}
	
	/// <summary>
	/// Casts the stored object back to string. library is null until Initialize runs, and id must
	/// be one of the indices 0 to 29.
	/// </summary>
	public static string GetString ( int id ) {
		return (string)library[id];
	}
	
}
