/*
 * Tilts the standing vehicle with one finger and launches it with two. With one touch, each frame
 * turns it one degree toward the touched side. With two touches, the first frame makes the body
 * dynamic, and every touch adds an upward push of 100 along the vehicle's facing.
 */
using UnityEngine;
using UnityEngine.UI;

public class YouOnStandingVehicle : MonoBehaviour
{

    public Image body, bodyShadow;
    public Rigidbody2D rb2d;
    bool inAir;

    // Use this for initialization
    void Start()
    {
        body.color = StandingVehicleInStore.bodyColor;
        bodyShadow.color = StandingVehicleInStore.bodyShadowColor;
    }

    // Update is called once per frame
    void Update()
    {
        foreach (Touch t in Input.touches)
        {
            float touchX = -7.5f + 15f * t.position.x / Screen.width;
            if (Input.touchCount == 1)
            {
                if (touchX < 0)
                {
                    transform.Rotate(0, 0, 1);
                }
                else if (touchX > 0)
                {
                    transform.Rotate(0, 0, -1);
                }
            }
            else if (Input.touchCount == 2)
            {

                if (!inAir)
                {
                    rb2d.isKinematic = false;
                    inAir = true;
                }
                // The loop runs once per touch, so two touches add 200 per frame in total.
                rb2d.AddForce(transform.up * 100);
            }
        }
    }
}
