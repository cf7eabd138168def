/*
 * Draws a textured button that eases between an off-screen spot and an on-screen spot. Initialize
 * takes its size from the texture, and SetLocation parks it at the off-screen spot. ButtonEnter
 * and ButtonExit choose where it heads, Update moves it each frame, OnGUI draws it and
 * CheckHitTexture tests a press against the same rect.
 */
using UnityEngine;

[System.Serializable]
public class ButtonCustomized : MonoBehaviour
{
	public float speedInOut = 0.1f;
	
	private Texture texture;
	private Rect rect;
	private Vector2 outLocation;
	private Vector2 inLocation;
	private Vector2 targetLocation;
	
	public virtual void Initialize ( Texture buttonTexture ) {
		texture = buttonTexture;
		SetDimension(texture.width, texture.height);
	}
	
	public virtual void SetDimension ( float width, float height ) {
		rect.width = width;
		rect.height = height;
	}
	
	// En pixeles de pantalla desde abajo a la izquierda, como Input.mousePosition: fuera de pantalla y en su sitio
	public virtual void SetLocation ( Vector2 outLoc, Vector2 inLoc ) {
		outLocation = outLoc;
		inLocation = inLoc;
		targetLocation = outLoc;
		rect.x = outLoc.x;
		rect.y = outLoc.y;
	}
	
	public virtual void ButtonEnter () {
		targetLocation = inLocation;
	}
	
	public virtual void ButtonExit () {
		targetLocation = outLocation;
	}
	
	public virtual float GetWidth () {
		return rect.width;
	}
	
	public virtual float GetHeight () {
		return rect.height;
	}
	
	public virtual bool CheckHitTexture () {
		Vector3 mouse = Input.mousePosition;
		// The rect and the mouse both count y from the bottom, so no flip is needed here; this is
		// true only in the frame the button goes down.
		return Input.GetMouseButtonDown(0) && rect.Contains(new Vector2(mouse.x, mouse.y));
	}
	
	public virtual void Update () {
		Vector2 location = Math.Vector2Lerp(new Vector2(rect.x, rect.y), targetLocation, speedInOut);
		rect.x = location.x;
		rect.y = location.y;
	}
	
	public virtual void OnGUI () {
		// The GUI counts y from the top, so y is flipped: with Screen.height 320, rect.y 20 and
		// height 40, the texture is drawn with its top at 260.
		GUI.DrawTexture(new Rect(rect.x, Screen.height - rect.y - rect.height, rect.width, rect.height), texture);
	}
}
