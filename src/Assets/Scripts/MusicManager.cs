/*
 * Plays music through one shared AudioSource. Awake adds the source and moves the inspector clips
 * into a static array, so the static methods work only after Awake has run, and a sound id is an
 * index into that array. Play loops the clip, and PlayOnce plays it a single time.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MusicManager : MonoBehaviour
{
	public static AudioClip[] audioClips;
	public static AudioSource audioSource;
	public AudioClip[] auxAudioClips;
	
	public virtual void Awake () {
		gameObject.AddComponent(typeof(AudioSource));
		audioSource = (AudioSource)GetComponent(typeof(AudioSource));
		audioClips = new AudioClip[auxAudioClips.Length];
		for(var i = 0; i < auxAudioClips.Length; ++i)
		{
			audioClips[i] = auxAudioClips[i];
			auxAudioClips[i] = null;
		}
		auxAudioClips = null;
		audioSource.loop = true;
		Volume(1); 
	}
	
	public static void Play(int soundId)
	{
		audioSource.loop = true;	
		audioSource.clip = audioClips[soundId];
		audioSource.Play();
	}
	
	public static void PlayOnce(int soundId)
	{
		audioSource.loop = false;	
		audioSource.clip = audioClips[soundId];
		audioSource.Play();
	}
	
	public static void Stop(){
		audioSource.Stop();
	}
	
	public static void Volume(float vol){
		audioSource.volume = vol;
	}	
}
