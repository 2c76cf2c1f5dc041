/*
 * Starts the rail run through YouOnScooter and handles the music. Once the clip started by
 * PlayAudio ends, Update switches to song and loops it; PlayAudioAfterDeath makes that switch at
 * once.
 */
using UnityEngine;

public class LetsRail : MonoBehaviour {

	public YouOnScooter youOnScooter;
	public AudioSource audioSource;
	public AudioClip song;
	private bool audioPlaying;

	public void LetsDoSomeRailing () {
		youOnScooter.LetsStart ();
	}

	public void PlayAudio () {
		audioSource.Play ();
		audioPlaying = true;
	}

	public void PlayAudioAfterDeath () {
		print ("hi");
		audioSource.clip = song;
		audioSource.Play ();
		audioSource.loop = true;
	}

	void Update () {
		if (!audioSource.isPlaying && audioPlaying) {
			audioSource.clip = song;
			audioSource.Play ();
			audioSource.loop = true;
		}
	}
}
