/*
 * Colors a desert scene's wheelchair figure once, at Start, with random tints: each part gets a
 * fresh random RGB color, and its shadow gets the same color darkened by 0.15 on every channel.
 * GetRandomFloats writes three shared fields that GetColors reads right after, so each draw must
 * be followed by both of its assignments before the next draw overwrites them. Head and forearm
 * get no draw of their own; at the end they copy the neck and its shadow.
 */
using UnityEngine;
using UnityEngine.UI;

public class WheelchairInDesert : MonoBehaviour {
    public Image shoe;
    public Image shoeShadow;
    public Image legs;
    public Image legsShadow;
    public Image body;
    public Image bodyShadow;
    public Image chair;
    public Image chair2;
    public Image chair3;
    public Image chairShadow;
    public Image chairShadow2;
    public Image chairShadow3;
    public Image neck;
    public Image neckShadow;
    public Image head;
    public Image headShadow;
    public Image smallWheel;
    public Image smallWheelShadow;
    public Image wheel;
    public Image wheel2;
    public Image wheelShadow;
    public Image wheelShadow2;
    public Image arm;
    public Image armShadow;
    public Image forearm;
    public Image forearmShadow;

    /// <summary>
    /// Scratch channels shared between GetRandomFloats and GetColors; they hold only the latest
    /// draw.
    /// </summary>
    float randomFloatR;
    float randomFloatG;
    float randomFloatB;

    void Start() {
        GetColors();
    }

    void GetRandomFloats() {
        // The float overload of Random.Range includes both ends, so each channel lies from 0 to 1
        // inclusive.
        randomFloatR = Random.Range(0f, 1f);
        randomFloatG = Random.Range(0f, 1f);
        randomFloatB = Random.Range(0f, 1f);
    }

    void GetColors() {
        GetRandomFloats();
        shoe.color = new Color(randomFloatR, randomFloatG, randomFloatB);
        // The shadow is the base minus 0.15 on every channel, with alpha left at 1; a channel
        // drawn at 0.1 gives -0.05, because the Color constructor does not clamp.
        shoeShadow.color = new Color(randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);

        GetRandomFloats();
        legs.color = new Color(randomFloatR, randomFloatG, randomFloatB);
        legsShadow.color = new Color(randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);

        GetRandomFloats();
        body.color = new Color(randomFloatR, randomFloatG, randomFloatB);
        bodyShadow.color = new Color(randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);

        GetRandomFloats();
        chair.color = new Color(randomFloatR, randomFloatG, randomFloatB);
        chairShadow.color = new Color(randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);
        // This draw belongs to chair2 below, not to the chair pair above.
        GetRandomFloats();

        chair2.color = new Color(randomFloatR, randomFloatG, randomFloatB);
        chairShadow2.color = new Color(randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);

        GetRandomFloats();
        chair3.color = new Color(randomFloatR, randomFloatG, randomFloatB);
        chairShadow3.color = new Color(randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);

        GetRandomFloats();
        neck.color = new Color(randomFloatR, randomFloatG, randomFloatB);
        neckShadow.color = new Color(randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);

        GetRandomFloats();
        smallWheel.color = new Color(randomFloatR, randomFloatG, randomFloatB);
        smallWheelShadow.color = new Color(randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);

        GetRandomFloats();
        wheel.color = new Color(randomFloatR, randomFloatG, randomFloatB);
        wheelShadow.color = new Color(randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);

        GetRandomFloats();
        wheel2.color = new Color(randomFloatR, randomFloatG, randomFloatB);
        wheelShadow2.color = new Color(randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);

        GetRandomFloats();
        arm.color = new Color(randomFloatR, randomFloatG, randomFloatB);
        armShadow.color = new Color(randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);

        // This runs after the neck block, so head, forearm and neck end up one color and their
        // shadows one shadow color; moved earlier, these lines would copy whatever color the neck
        // images held before.
        forearm.color = neck.color;
        head.color = neck.color;

        forearmShadow.color = neckShadow.color;
        headShadow.color = neckShadow.color;
    }
}
