/*
 * Applies the saved SFX volume to every listed audio source, or flips each source's mute flag.
 */
using UnityEngine;

public class soundControll : MonoBehaviour {

	public AudioSource[] soundEffects;

	public void sound_()
	{
		foreach(AudioSource sound in soundEffects)
		{
			sound.volume = PlayerPrefs.GetFloat("SFXVolumeLevel");
		}
	}

	public void muteSound()
	{
		foreach(AudioSource sound in soundEffects)
		{
			sound.mute = !sound.mute;
		}
	}
}
