/*
 * Handlers that recolor the pelican, start the player's NoLives animation, enable touches on the
 * wheelchair player, and start the looping song.
 */
using UnityEngine;

public class WheelchairPanel : MonoBehaviour {
    public Pelican pelican;
    public Animator youAnim;
    public YouOnWheelchair youOnWheelchair;

    public AudioSource audioSource;
    public AudioClip song;
    /// <summary>
    /// Keeps repeated PlayAudio calls from restarting the song from its beginning.
    /// </summary>
    bool audioPlaying;
    public void ChangeColors() {
        pelican.GetRandomColors();
        youAnim.enabled = true;
        youAnim.SetTrigger("NoLives");
        youOnWheelchair.AddMultiplier();
    }

    void Start() {
        
    }

    public void LetsTouch() {
        youOnWheelchair.canTouch3 = true;
    }

    /// <summary>
    /// The panel clip's event: starts the song looping, only the first time.
    /// </summary>
    public void PlayAudio() {
        if (!audioPlaying) {
            audioSource.clip = song;
            audioSource.loop = true;
            audioSource.Play();
            audioPlaying = true;
        }
    }
}
