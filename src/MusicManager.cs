/*
 * Plays coinClip once through the AudioSource on the same GameObject, reached through the static
 * instance.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
	public static MusicManager instance;
	
	public AudioClip coinClip;
	
	void Awake(){
		instance = this;
	}
	
	public void PlayCoin(){
		audio.PlayOneShot(coinClip);
	}
}
