/*
 * Keeps one shared AudioSource and a static clip table, filled in Awake from the inspector array,
 * so any code can play an effect by number.
 */
using UnityEngine;

[System.Serializable]
public class EffectManager : MonoBehaviour
{
	public static AudioClip[] audioClips;
	public static AudioSource audioSource;
	public AudioClip[] auxAudioClips;
	
	public virtual void Awake () {
		audioSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		audioClips = auxAudioClips;
		auxAudioClips = null;
	}
	
	// Efectos numerados en SoundsLibrary
	public static void PlaySound(int soundId)
	{
		// Works only after some EffectManager has woken; soundId indexes the clip table directly.
		audioSource.PlayOneShot(audioClips[soundId]);
	}
}
