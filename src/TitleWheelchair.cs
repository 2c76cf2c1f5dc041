/*
 * Picks one of the first three clips at random, then plays it.
 */
using UnityEngine;

public class TitleWheelchair : MonoBehaviour {

	public AudioSource audioSource;

	public AudioClip[] clips;

	public void PlayAudio()
	{
		audioSource.clip = clips[Random.Range(0, 3)];

		audioSource.Play ();
	}
}
