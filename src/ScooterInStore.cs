/*
 * Colors a store scooter's body, bumpers, handle and seat with four random draws, each with a
 * shadow 0.15 darker per channel. GetColors is public, so it can be called again to pick new
 * colors. TransferColors copies whatever the eight images currently show into static fields. It
 * therefore has to run after the final GetColors for the stored colors to match the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScooterInStore : MonoBehaviour {
    public Image body;
    public Image bodyShadow;
    public Image bumpers;
    public Image bumpersShadow;
    public Image handle;
    public Image handleShadow;
    public Image seat;
    public Image seatShadow;

    float randomFloat1;
    float randomFloat2;
    float randomFloat3;

	void Start () {
        GetColors();
	}

    /// <summary>
    /// Static, so every instance shares one set, and the latest TransferColors call overwrites it.
    /// The values stay after this object is gone.
    /// </summary>
    public static Color bodyColor;
    public static Color bodyShadowColor;
    public static Color bumpersColor;
    public static Color bumpersShadowColor;
    public static Color handleColor;
    public static Color handleShadowColor;
    public static Color seatColor;
    public static Color seatShadowColor;
    public void TransferColors() {
        bodyColor = body.color;
        bodyShadowColor = bodyShadow.color;
        bumpersColor = bumpers.color;
        bumpersShadowColor = bumpersShadow.color;
        handleColor = handle.color;
        handleShadowColor = handleShadow.color;
        seatColor = seat.color;
        seatShadowColor = seatShadow.color;
    }

    /// <summary>
    /// Overwrites the three shared channels. Each part in GetColors reads them right after this
    /// call.
    /// </summary>
    void GetRandomFloats() {
        randomFloat1 = Random.Range(0f, 1f);
        randomFloat2 = Random.Range(0f, 1f);
        randomFloat3 = Random.Range(0f, 1f);
    }

    public void GetColors() {
        GetRandomFloats();
        body.color = new Color(randomFloat1, randomFloat2, randomFloat3);
        // A channel below 0.15 gives a negative shadow value; for example, 0.05 becomes -0.1.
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

}
