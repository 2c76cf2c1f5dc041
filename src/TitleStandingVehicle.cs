/*
 * Starts and stops one assigned AudioSource through two public methods.
 */
using UnityEngine;

public class TitleStandingVehicle : MonoBehaviour {

	public AudioSource audioSource;

	public void PlayAudio()
	{
		audioSource.Play ();
	}

	public void StopAudio()
	{
		audioSource.Stop ();
	}
}
