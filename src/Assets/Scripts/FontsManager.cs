/*
 * In Awake, copies the inspector's font array into a static table; the FONT_ constants are indexes
 * into it.
 */
using UnityEngine;

[System.Serializable]
public class FontsManager : MonoBehaviour
{
	public static int FONT_SMALL	= 0;
	public static int FONT_MED		= 1;
	public static int FONT_BIG		= 2;
	
	public static Font[] fonts;
	public Font[] auxFonts;
	
	public virtual void Awake () {
		fonts = auxFonts;
		auxFonts = null;
	}
}
