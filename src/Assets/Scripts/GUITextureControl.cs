/*
 * Steps a GUITexture's alpha by fadeSpeed on each call, up toward black or down toward clear, and
 * reports when either end is reached.
 */
using UnityEngine;

[System.Serializable]
public class GUITextureControl : MonoBehaviour
{
	// Fundido de pantalla: alpha 1 es negro
	public float fadeSpeed = 0.04f;
	
	public virtual void SetColorOn () {
		SetAlpha(1);
	}
	
	public virtual void FadeOn () {
		SetAlpha(guiTexture.color.a + fadeSpeed);
	}
	
	public virtual void FadeOff () {
		SetAlpha(guiTexture.color.a - fadeSpeed);
	}
	
	public virtual bool IsFadeOnCompleted () {
		return guiTexture.color.a >= 1;
	}
	
	public virtual bool IsFadeOffCompleted () {
		return guiTexture.color.a <= 0;
	}
	
	private void SetAlpha ( float alpha ) {
		Color color = guiTexture.color;
		// Clamping makes both checks exact: from 0.98, FadeOn gives 1.02, which is stored as 1, so
		// IsFadeOnCompleted becomes true.
		color.a = Mathf.Clamp01(alpha);
		guiTexture.color = color;
	}
}
