/*
 * Gives a standalone scooter rider random colors once, at Start. GetRandomColor fills three shared
 * channel fields. GetColors reads them for each part before the next draw, so nine draws color
 * nine parts. Every part gets the drawn color, and its shadow gets the same color with 0.15 taken
 * off each channel. The skin is drawn twice, the later draw replaces the earlier one, and the left
 * arm then takes the final skin shadow.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScooterInDesert : MonoBehaviour {
    public Image scooterBody;
    public Image scooterBodyShadow;
    public Image scooterBumpers;
    public Image scooterBumpersShadow;
    public Image scooterLeftArm;
    public Image scooterPants;
    public Image scooterPantsShadow;
    public Image scooterShirt;
    public Image scooterShirtShadow;
    public Image scooterShoes;
    public Image scooterShoesShadow;
    public Image scooterSkin;
    public Image scooterSkinShadow;
    public Image scooterHandle;
    public Image scooterHandleShadow;
    public Image scooterSeat;
    public Image scooterSeatShadow;
    /// <summary>
    /// Scratch channels that each GetRandomColor call overwrites, so each part must read them
    /// before the next draw.
    /// </summary>
    float randomColorR;
    float randomColorG;
    float randomColorB;
	
	void Start () {
        GetColors();
	}

    /// <summary>
    /// Random.Range with floats can return both 0 and 1.
    /// </summary>
    void GetRandomColor() {
        randomColorR = Random.Range(0f, 1f);
        randomColorG = Random.Range(0f, 1f);
        randomColorB = Random.Range(0f, 1f);
    }

    void GetColors() {
        GetRandomColor();
        scooterBody.color = new Color(randomColorR, randomColorG, randomColorB);
        // For example, a draw of (0.6, 0.3, 0.1) gives a shadow of (0.45, 0.15, -0.05).
        scooterBodyShadow.color = new Color(randomColorR - 0.15f, randomColorG - 0.15f, randomColorB - 0.15f);

        GetRandomColor();
        scooterBumpers.color = new Color(randomColorR, randomColorG, randomColorB);
        scooterBumpersShadow.color = new Color(randomColorR - 0.15f, randomColorG - 0.15f, randomColorB - 0.15f);

        GetRandomColor();
        scooterSkin.color = new Color(randomColorR, randomColorG, randomColorB);
        scooterSkinShadow.color = new Color(randomColorR - 0.15f, randomColorG - 0.15f, randomColorB - 0.15f);

        GetRandomColor();
        scooterPants.color = new Color(randomColorR, randomColorG, randomColorB);
        scooterPantsShadow.color = new Color(randomColorR - 0.15f, randomColorG - 0.15f, randomColorB - 0.15f);

        GetRandomColor();
        scooterShirt.color = new Color(randomColorR, randomColorG, randomColorB);
        scooterShirtShadow.color = new Color(randomColorR - 0.15f, randomColorG - 0.15f, randomColorB - 0.15f);

        GetRandomColor();
        scooterShoes.color = new Color(randomColorR, randomColorG, randomColorB);
        scooterShoesShadow.color = new Color(randomColorR - 0.15f, randomColorG - 0.15f, randomColorB - 0.15f);

        // This second skin draw replaces the colors set a few steps earlier.
        GetRandomColor();
        scooterSkin.color = new Color(randomColorR, randomColorG, randomColorB);
        scooterSkinShadow.color = new Color(randomColorR - 0.15f, randomColorG - 0.15f, randomColorB - 0.15f);

        GetRandomColor();
        scooterHandle.color = new Color(randomColorR, randomColorG, randomColorB);
        scooterHandleShadow.color = new Color(randomColorR - 0.15f, randomColorG - 0.15f, randomColorB - 0.15f);

        GetRandomColor();
        scooterSeat.color = new Color(randomColorR, randomColorG, randomColorB);
        scooterSeatShadow.color = new Color(randomColorR - 0.15f, randomColorG - 0.15f, randomColorB - 0.15f);

        // This must follow both skin draws so the arm matches the skin shadow that is actually
        // shown.
        scooterLeftArm.color = scooterSkinShadow.color;
    }
}
