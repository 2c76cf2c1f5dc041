/*
 * Gives a store's wheelchair preview random part colors and copies the current ones into static
 * fields that outlive the scene. Start calls GetColors once. GetColors is public, so it can be
 * called again to reroll every part, each with a fresh draw and a shadow 0.15 darker per channel.
 * TransferColors reads back whatever the images show when it is called, so it must run after the
 * last reroll that should be kept.
 */
using UnityEngine;
using UnityEngine.UI;

public class WheelchairInStore : MonoBehaviour {
    public Image chair1;
    public Image chair2;
    public Image chair3;
    public Image chair1Shadow;
    public Image chair2Shadow;
    public Image chair3Shadow;
    public Image smallWheel;
    public Image smallWheelShadow;
    public Image wheel;
    public Image wheel2;
    public Image wheelShadow;
    public Image wheel2Shadow;

    /// <summary>
    /// These hold only the latest draw; each GetRandomFloats call overwrites all three before the
    /// next part is colored.
    /// </summary>
    float randomFloat1;
    float randomFloat2;
    float randomFloat3;

    /// <summary>
    /// These are static, so the values survive this object and scene loads; until TransferColors
    /// runs they keep the default Color, with all channels and alpha at 0.
    /// </summary>
    public static Color chair1Color;
    public static Color chair2Color;
    public static Color chair3Color;
    public static Color chair1ShadowColor;
    public static Color chair2ShadowColor;
    public static Color chair3ShadowColor;
    public static Color smallWheelColor;
    public static Color smallWheelShadowColor;
    public static Color wheelColor;
    public static Color wheel2Color;
    public static Color wheelShadowColor;
    public static Color wheel2ShadowColor;

    void Start() {
        GetColors();
    }

    /// <summary>
    /// Copies every image color, shadows included, into the statics; it reads the images rather
    /// than re-deriving the colors from the random floats.
    /// </summary>
    public void TransferColors() {
        chair1Color = chair1.color;
        chair2Color = chair2.color;
        chair3Color = chair3.color;

        chair1ShadowColor = chair1Shadow.color;
        chair2ShadowColor = chair2Shadow.color;
        chair3ShadowColor = chair3Shadow.color;

        smallWheelColor = smallWheel.color;
        smallWheelShadowColor = smallWheelShadow.color;

        wheelColor = wheel.color;
        wheel2Color = wheel2.color;
        wheelShadowColor = wheelShadow.color;
        wheel2ShadowColor = wheel2Shadow.color;
    }

    void GetRandomFloats() {
        randomFloat1 = Random.Range(0f, 1f);
        randomFloat2 = Random.Range(0f, 1f);
        randomFloat3 = Random.Range(0f, 1f);
    }

    public void GetColors() {
        GetRandomFloats();
        chair1.color = new Color(randomFloat1, randomFloat2, randomFloat3);
        // For example, a draw of (0.5, 0.2, 0.9) gives a shadow of (0.35, 0.05, 0.75); any channel
        // under 0.15 goes negative.
        chair1Shadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

        GetRandomFloats();
        chair2.color = new Color(randomFloat1, randomFloat2, randomFloat3);
        chair2Shadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

        GetRandomFloats();
        chair3.color = new Color(randomFloat1, randomFloat2, randomFloat3);
        chair3Shadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

        GetRandomFloats();
        smallWheel.color = new Color(randomFloat1, randomFloat2, randomFloat3);
        smallWheelShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

        GetRandomFloats();
        wheel.color = new Color(randomFloat1, randomFloat2, randomFloat3);
        wheelShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

        GetRandomFloats();
        wheel2.color = new Color(randomFloat1, randomFloat2, randomFloat3);
        wheel2Shadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);


    }
}
