using UnityEngine;

/// <summary>
/// Animation event targets for the slot animation.
/// </summary>
public class DisableMe : MonoBehaviour
{
	//This script should live on the slot animation object.

	public AudioSource juiceMadeAudio;
	
	/// <summary>
	/// Called at the end of the animation to hide the slot.
	/// </summary>
	public void CutMeOff ()
	{
		gameObject.SetActive(false);
	}

	public void JuiceMade ()
	{
		juiceMadeAudio.Play();
	}
}
