/*
 * Plays the panel's music. PlayAudio starts whatever clip the source holds and marks a fanfare;
 * Update, once that clip ends, switches to the looping ronnieRocket clip. PlayAudioAfterDeath
 * starts the loop at once.
 */
using UnityEngine;

public class StandingVehiclePanel : MonoBehaviour {

	public YouOnStandingVehicle2 youOnStandingVehicle;
	public AudioSource audioSource;
	public AudioClip ronnieRocket;
	private bool fanfarePlaying;

	public void LetMeTouch () {
		youOnStandingVehicle.canTouch = true;
	}

	void Update () {
		if(fanfarePlaying && !audioSource.isPlaying) {
			audioSource.clip = ronnieRocket;
			audioSource.Play();
			audioSource.loop = true;
			fanfarePlaying = false;
		}
	}

	public void PlayAudio() {
		audioSource.Play();
		fanfarePlaying = true;
	}
	
	public void PlayAudioAfterDeath() {
		audioSource.clip = ronnieRocket;
		audioSource.Play();
		audioSource.loop = true;
	}
}
