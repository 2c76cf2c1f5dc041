/*
 * Colours the store bicycle at random when it starts, and copies the parts' current colours into
 * static fields through TransferColors. Those static fields outlive the object. GetColors draws
 * three fresh channels for each part through GetRandomFloats and paints the part and its shadow
 * from them, so TransferColors must come after Start to copy rolled colours rather than the
 * Images' own.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bicycle in the vehicle store. Its colours are copied into statics on purchase so the
/// bicycle in Pop A Wheelie wears them.
/// </summary>
public class BicycleInStore : MonoBehaviour {
	public Image backPedal;
	public Image frontPedal;
	public Image circle;
	public Image circleShadow;
	public Image seat;
	public Image seatShadow;
	public Image pole;
	public Image poleShadow;
	public Image horn;
	public Image hornShadow;
	public Image cycleBody;
	public Image cycleBodyShadow;

	/// <summary>
	/// These hold only the last draw of GetRandomFloats. Each colour step in GetColors refreshes
	/// them first, so no value carries over from one part to the next.
	/// </summary>
	float randomFloat1;
	float randomFloat2;
	float randomFloat3;

	/// <summary>
	/// The pedals share frontPedalColor and have no shadow.
	/// </summary>
	public static Color frontPedalColor;
	public static Color circleColor;
	public static Color circleShadowColor;
	public static Color seatColor;
	public static Color seatShadowColor;
	public static Color poleColor;
	public static Color poleShadowColor;
	public static Color hornColor;
	public static Color hornShadowColor;
	public static Color bodyColor;
	public static Color bodyShadowColor;

	void Start () {
		GetColors ();
	}

	/// <summary>
	/// Copies whatever the Images show at the moment of the call, including any re-roll by a later
	/// GetColors call.
	/// </summary>
	public void TransferColors () {
		frontPedalColor = frontPedal.color;
		circleColor = circle.color;
		circleShadowColor = circleShadow.color;
		seatColor = seat.color;
		seatShadowColor = seatShadow.color;
		poleColor = pole.color;
		poleShadowColor = poleShadow.color;
		hornColor = horn.color;
		hornShadowColor = hornShadow.color;
		bodyColor = cycleBody.color;
		bodyShadowColor = cycleBodyShadow.color;
	}

	void GetRandomFloats () {
		randomFloat1 = Random.Range (0f, 1f);
		randomFloat2 = Random.Range (0f, 1f);
		randomFloat3 = Random.Range (0f, 1f);
	}

	/// <summary>
	/// Each call replaces every part's colour with a new draw. It is public, so it can be called
	/// again after Start to re-roll.
	/// </summary>
	public void GetColors () {
		GetRandomFloats ();
		backPedal.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		frontPedal.color = backPedal.color;

		GetRandomFloats ();
		circle.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		// Each shadow is its part 0.15 darker per channel.
		circleShadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

		GetRandomFloats ();
		seat.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		// Worked example: a channel drawn as 0.1 gives a shadow channel of -0.05, so any draw
		// below 0.15 leaves a negative value in the shadow.
		seatShadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

		GetRandomFloats ();
		pole.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		poleShadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

		GetRandomFloats ();
		horn.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		hornShadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

		GetRandomFloats ();
		cycleBody.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		cycleBodyShadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
	}
}
