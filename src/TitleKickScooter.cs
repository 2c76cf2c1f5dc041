/*
 * Starts the assigned AudioSource playing each time PlayAudio is invoked.
 */
using UnityEngine;

public class TitleKickScooter : MonoBehaviour {

	public AudioSource audioSource;

	public void PlayAudio()
	{
		audioSource.Play ();
	}
}
