/*
 * Puts the player's scooter on screen in either the store colours or random colours, moves it up
 * and down the screen while the scene allows touch, and ends the ride on any trigger contact. Each
 * frame, every touch moves the scooter one step: down for the left half of the screen, up for the
 * right half. A crash starts both fall animations, reports the death to scooterScene2 and replaces
 * the looping sound with a single ouch clip.
 */
using UnityEngine;
using UnityEngine.UI;

public class YouOnRealScooter : MonoBehaviour
{

    public Image body, bodyShadow, bumpers, bumpersShadow, handle
    , handleShadow, seat, seatShadow;
    Vector3 moveAmount;
    public Animator anim, panelAnim;
    public ScooterScene2 scooterScene2;
    float randomFloat1, randomFloat2, randomFloat3;
    public AudioClip ouch;
    public AudioSource audioSource;
    // Use this for initialization
    void Start()
    {
        if (!MiniGamesScene.miniGamesMode)
        {
            body.color = ScooterInStore.bodyColor;
            bodyShadow.color = ScooterInStore.bodyShadowColor;
            bumpers.color = ScooterInStore.bumpersColor;
            bumpersShadow.color = ScooterInStore.bumpersShadowColor;
            handle.color = ScooterInStore.handleColor;
            handleShadow.color = ScooterInStore.handleShadowColor;
            seat.color = ScooterInStore.seatColor;
            seatShadow.color = ScooterInStore.seatShadowColor;
        }
        else
        {
            // Each part gets a fresh random RGB triple, and its shadow uses the same triple with
            // 0.15 taken off each channel. For example, 0.6, 0.4, 0.3 gives a shadow of 0.45,
            // 0.25, 0.15.
            GetRandomFloats();
            body.color = new Color(randomFloat1, randomFloat2, randomFloat3);
            bodyShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
            GetRandomFloats();
            bumpers.color = new Color(randomFloat1, randomFloat2, randomFloat3);
            bumpersShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
            GetRandomFloats();
            handle.color = new Color(randomFloat1, randomFloat2, randomFloat3);
            handleShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
            GetRandomFloats();
            seat.color = new Color(randomFloat1, randomFloat2, randomFloat3);
            seatShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
        }
        // Screen.height / 75 is integer division, so the result is truncated before it becomes a
        // float. A 1000-pixel-high screen gives a step of 13 units per touch per frame.
        moveAmount = new Vector3(0, Screen.height / 75, 0);
    }

    void GetRandomFloats()
    {
        randomFloat1 = Random.Range(0f, 1f);
        randomFloat2 = Random.Range(0f, 1f);
        randomFloat3 = Random.Range(0f, 1f);
    }
    // Update is called once per frame
    void Update()
    {
        if (scooterScene2.canTouch)
        {
            foreach (Touch t in Input.touches)
            {
                // Maps the touch x from 0..Screen.width to -7.5..7.5, and only the sign is used. A
                // touch exactly at the centre (0) matches neither branch.
                float touchX = -7.5f + 15f * t.position.x / Screen.width;
                if (touchX < 0)
                {
                    // Movement is allowed only while y is inside 0..Screen.height/2, and the check
                    // comes before the step. So one step can carry the scooter past either limit
                    // by up to moveAmount.
                    if (transform.position.y > 0)
                    {
                        transform.position -= moveAmount;
                    }
                }
                else if (touchX > 0)
                {
                    if (transform.position.y < Screen.height / 2)
                    {
                        transform.position += moveAmount;
                    }
                }
            }
        }
    }

    void OnTriggerEnter2D()
    {
        anim.SetTrigger("ScooterFalling");
        panelAnim.SetTrigger("ScooterCrash");

        scooterScene2.Death();
        // Looping must be turned off before the clip is swapped, or the ouch clip would repeat.
        audioSource.loop = false;


        audioSource.clip = ouch;
        audioSource.Play();
    }
}
