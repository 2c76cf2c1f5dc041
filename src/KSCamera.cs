/*
 * Plays the audio source's initial clip, then once it stops, switches to song and loops it.
 */
using UnityEngine;

public class KSCamera : MonoBehaviour {

	public AudioSource audioSource;
	
	bool audioPlaying;

	public AudioClip song;

	void Start () {
		audioSource.Play();
		audioPlaying = true;
	}
	
	void Update () {
		if (audioPlaying) {
			if (!audioSource.isPlaying) {
				audioSource.clip = song;
				audioSource.Play();
				audioSource.loop = true;
			}
		}
	}
}
