using UnityEngine;

[System.Serializable]
public class CustomTools : MonoBehaviour
{
	// Las decenas: 1..9, y 0 para 10
	public static int GetFirstDecimalDigit ( int num ) {
		// For example, 37 gives 3 and 105 gives 0.
		return (num / 10) % 10;
	}
	
	// Marcador digital de ancho fijo
	public static string GetScoreDigit ( int score ) {
		// 1234 becomes "0001234". Values over seven digits are printed in full.
		return score.ToString("0000000");
	}
	
	// Posiciones en fraccion de pantalla, a pixeles de esta pantalla
	public static float GetScreenWidthPos ( float pos ) {
		return pos * Screen.width;
	}
	
	public static float GetScreenHeightPos ( float pos ) {
		return pos * Screen.height;
	}
}
