/*
 * Colors a pelican made of four UI image parts, each with a matching shadow image. Start applies a
 * fixed yellow and white scheme. GetRandomColors can later repaint all four parts, each with its
 * own random color. Each shadow is the same color with 0.15 subtracted from every channel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pelican : MonoBehaviour {
	public Image bottomNebb;
	public Image bottomNebbShadow;
	public Image feet;
	public Image feetShadow;
	public Image body;
	public Image bodyShadow;
	public Image upperNebb;
	public Image upperNebbShadow;

    /// <summary>
    /// Scratch values shared by every part. Each call to GetRandomFloats overwrites them.
    /// </summary>
    float randomFloat1;
    float randomFloat2;
    float randomFloat3;

    void Start () {
        GetColors();
    }

    /// <summary>
    /// Each channel comes from Random.Range(0f, 1f), which for floats includes both ends.
    /// </summary>
    void GetRandomFloats() {
        randomFloat1 = Random.Range(0f, 1f);
        randomFloat2 = Random.Range(0f, 1f);
        randomFloat3 = Random.Range(0f, 1f);
    }
    public void GetRandomColors() {
        GetRandomFloats();
        bottomNebb.color = new Color(randomFloat1, randomFloat2, randomFloat3);
        // Any channel below 0.15 goes negative; for example, 0.1 becomes -0.05.
        bottomNebbShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

        GetRandomFloats();
        feet.color = new Color(randomFloat1, randomFloat2, randomFloat3);
        feetShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

        GetRandomFloats();
        body.color = new Color(randomFloat1, randomFloat2, randomFloat3);
        bodyShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

        GetRandomFloats();
        upperNebb.color = new Color(randomFloat1, randomFloat2, randomFloat3);
        upperNebbShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
    }

    /// <summary>
    /// The feet and upper beak parts copy the bottom beak's colors, so all three share one yellow
    /// and one yellow shadow.
    /// </summary>
    void GetColors() {
        bottomNebb.color = new Color(1, 1, 0);
        bottomNebbShadow.color = new Color(0.85f, 0.85f, 0);
        feet.color = bottomNebb.color;
        feetShadow.color = bottomNebbShadow.color;
        body.color = Color.white;
        bodyShadow.color = new Color(0.85f, 0.85f, 0.85f);
        upperNebb.color = bottomNebb.color;
        upperNebbShadow.color = bottomNebbShadow.color;
    }
}
