/*
 * Computes, once, screen-size-based rectangles for popups, buttons and banners, and also loads the
 * shared close and digital textures and the localized button labels. Everything is static and
 * filled by the first Initialize call, so later screen-size changes are not reflected. Windows and
 * the credits, help and banner rectangles use screen coordinates. Buttons, the text area and the
 * image are measured from their window's top-left corner, so they depend on the window rectangles
 * computed before them.
 */
using UnityEngine;

[System.Serializable]
public class WindowManager : MonoBehaviour
{
	public static string[] yesNoOptions;
	public static string[] confirmOptions;
	public static string[] confirm;
	public static bool isInitialized;
	
	public static Rect rectPopupWindow;
	public static Rect rectPopupWindowBig;
	public static Rect rectImageAndTextWindow;
	public static Rect rectPopupHelpOnGame;
	public static Rect rectButtonAccept;
	public static Rect rectButtonClose;
	public static Rect rectTextArea;
	
	public static Rect rectButtonYes;
	public static Rect rectButtonNo;
	public static Rect rectButtonYesBig;
	public static Rect rectButtonNoBig;
	
	public static Rect rectTextOnImageAndText;
	public static Rect rectImageOnImageAndText;
	public static Rect rectScreen;	
	
	public static Rect rectButtonCredits;
	public static Rect rectFullGameBanner;
	
	public static Texture closeTexture;
	public static Texture digitalTexture;
	
	
	public static void Initialize () {
		if ( !isInitialized ) {
			// Resources.Load finds assets by path inside a Resources folder and returns null when
			// nothing matches.
			closeTexture = (Texture)Resources.Load ("close");
			digitalTexture = (Texture)Resources.Load ("digital");
			
			int mLeft = 0;
			int mRight = 0;
			int W = Screen.width;
			int H = Screen.height;
			int X = 0;
			int Y = 0;
			rectScreen = new Rect(X, Y, W, H);
			//rect de la ventana de popup
			mLeft = 4;
			mRight = 4;
			// Integer math centres each window. On an 800×480 screen the popup is 480×168 at
			// (160,156).
			W = (int)(Screen.width * 0.6f);
			H = (int)(Screen.height * 0.35f);
			X = Screen.width/2-W/2;
			Y = Screen.height/2-H/2;
			rectPopupWindow = new Rect(X,Y,W,H);
			
			//rect de la ventana de popup grande
			mLeft = 4;
			mRight = 4;
			W = (int)(Screen.width * 0.5f);
			H = (int)(Screen.height * 0.45f);
			X = Screen.width/2-W/2;
			Y = Screen.height/2-H/2;
			rectPopupWindowBig = new Rect(X,Y,W,H);
			
			//rect de la ventana de popup de imagen y texto
			mLeft = 4;
			mRight = 4;
			W = (int)(Screen.width * 0.9f);
			H = (int)(Screen.height * 0.9f);
			X = Screen.width/2-W/2;
			Y = Screen.height/2-H/2;
			rectImageAndTextWindow = new Rect(X,Y,W,H);
			
			
			//rect Popup Ayuda Durante el Juego
			W = Screen.width - 2 * mLeft;
			H = Screen.height/5;
			X = mLeft + 2;
			Y = Screen.height-mRight-H;
			rectPopupHelpOnGame = new Rect(X,Y,W,H);
			
			//rect Boton yes
			mLeft = 4;
			mRight = 10;
			// Yes is centred on the left quarter of the popup and No on the right quarter, both 10
			// px above its bottom. A 480×168 popup gives 160×56 buttons at x 40 and 280, y 102.
			W = (int)(rectPopupWindow.width / 3);
			H = (int)(rectPopupWindow.height / 3);
			X = (int)(rectPopupWindow.width/4-W/2);
			Y = (int)(rectPopupWindow.height - mRight - H);
			rectButtonYes = new Rect(X,Y,W,H);
			
			//rect Boton no
			mLeft = 4;
			mRight = 10;
			W = (int)(rectPopupWindow.width / 3);
			H = (int)(rectPopupWindow.height / 3);
			X = (int)(rectPopupWindow.width - rectPopupWindow.width/4 - W/2);
			// Adding and then subtracting the window y cancels out, leaving the same local y as
			// the Yes button.
			Y = (int)(rectPopupWindow.y+rectPopupWindow.height-mRight-H-rectPopupWindow.y);
			rectButtonNo = new Rect(X,Y,W,H);
			
			//rect Boton yes big
			mLeft = 4;
			mRight = 10;
			W = (int)(rectPopupWindowBig.width / 3);
			H = (int)(rectPopupWindowBig.height / 3);
			X = (int)(rectPopupWindowBig.width/4-W/2);
			Y = (int)(rectPopupWindowBig.height - mRight - H);
			rectButtonYesBig = new Rect(X,Y,W,H);
			
			//rect Boton no big
			mLeft = 4;
			mRight = 10;
			W = (int)(rectPopupWindowBig.width / 3);
			H = (int)(rectPopupWindowBig.height / 3);
			X = (int)(rectPopupWindowBig.width - rectPopupWindowBig.width/4 - W/2);
			Y = (int)(rectPopupWindowBig.y+rectPopupWindowBig.height-mRight-H-rectPopupWindowBig.y);
			rectButtonNoBig = new Rect(X,Y,W,H);
			
			//rect Boton aceptar
			mLeft = 4;
			mRight = 4;
			W = (int)(rectPopupWindow.width/2);
			H = (int)(rectPopupWindow.height/2);
			// Screen centre minus the window x converts to a window-local x. For a 240×84 button
			// that is 400 - 120 - 160 = 120.
			X = (int)(Screen.width/2-W/2-rectPopupWindow.x);
			Y = (int)(rectPopupWindow.y+rectPopupWindow.height-mRight-H-rectPopupWindow.y);
			rectButtonAccept = new Rect(X,Y,W,H);
			
			//rect close
			mRight = 4;
			mLeft = 4;
			// A square a tenth of the image window's width, placed 4 px inside its top-right
			// corner. A width of 720 gives 72 px at local (644,4).
			W = (int)(rectImageAndTextWindow.width/10);
			H = W;
			X = (int)(rectImageAndTextWindow.x+rectImageAndTextWindow.width-mLeft-W-rectImageAndTextWindow.x);
			Y = (int)(rectImageAndTextWindow.y+mRight-rectImageAndTextWindow.y);
			rectButtonClose = new Rect(X,Y,W,H);
			
			//rec text area
			mLeft = 4;
			mRight = 4;
			X = 3*mLeft;
			// Starts 8 px plus one close-button height down. Its height then subtracts that offset
			// and the accept button's height from the popup height.
			Y = (int)(2*mRight+rectButtonClose.height);
			W = (int)(rectPopupWindow.width - 6 * mLeft);
			H = (int)(rectPopupWindow.height - 3*mLeft - rectButtonAccept.height - Y);
			rectTextArea = new Rect(X,Y,W,H);
			
			//rect Image on text image
			mLeft = 4;
			mRight = 4;
			W = (int)(rectImageAndTextWindow.width * 0.54f);
			// The height is 1.14 times the width, and the image is anchored 3 px above the
			// window's bottom edge.
			H = (int)(W * 1.14f);
			X = 5;
			Y = (int)(rectImageAndTextWindow.height - H - 3);
			rectImageOnImageAndText = new Rect(X,Y,W,H);
			
			//rect text on image window
			W = (int)(rectImageAndTextWindow.x + rectImageOnImageAndText.width + mLeft);
			H = (int)(rectImageAndTextWindow.height * 0.7f);
			// The margins are re-derived from this rectangle's own size before X and Y use them.
			mLeft = W/30;
			mRight = H/20;
			X = (int)(2 * rectImageOnImageAndText.width / 3 + 3 * mLeft);
			Y = (int)(rectImageAndTextWindow.height - H - mRight);
			rectTextOnImageAndText = new Rect(X,Y,W,H);
			
			//rect Credits Button
			W = Screen.width / 12;
			H = W;
			mLeft = 2;
			mRight = mLeft;
			X = Screen.width - W - mLeft;
			Y = Screen.height - H - mRight;
			rectButtonCredits = new Rect(X,Y,W,H);
			
			//rect Full Game banner
			mLeft = Screen.width / 10;
			mRight = mLeft;
			H = Screen.height - 2*mRight;
			W = (int)(H * 1.5f);
			X = 0;
			Y = 0;
			rectFullGameBanner = new Rect(X,Y,W,H);
			
			// The labels are read now, so TextLibrary must already be initialized, and later
			// language changes do not update them.
			yesNoOptions 		= new string[2];
			yesNoOptions[0] 	= TextLibrary.GetString( TextLibrary.TEXT_YES );
			yesNoOptions[1] 	= TextLibrary.GetString( TextLibrary.TEXT_NO  );
			
			confirmOptions 		= new string[2];
			confirmOptions[0] 	= TextLibrary.GetString( TextLibrary.TEXT_ACCEPT );
			confirmOptions[1] 	= TextLibrary.GetString( TextLibrary.TEXT_CANCEL  );
		
			confirm				= new string[1];
			confirm[0]			= TextLibrary.GetString( TextLibrary.TEXT_ACCEPT );
			// Set last, so a call that throws partway through will run again on the next call.
			isInitialized 		= true;
		}
	}
}
