/*
 * A thin wrapper over this object's GUIText: it shows or hides the text and sets it, starting with
 * the loading string.
 */
using UnityEngine;

[System.Serializable]
public class GUITextControl : MonoBehaviour
{
	public virtual void Initialize () {
		SetText(TextLibrary.GetString(TextLibrary.TEXT_LOADING));
	}
	
	public virtual void Visible () {
		guiText.enabled = true;
	}
	
	public virtual void Invisible () {
		guiText.enabled = false;
	}
	
	public virtual void SetText ( string text ) {
		guiText.text = text;
	}
}
