/*
 * Gives each cyclist a random look once, at Start. GetColors draws a fresh random RGB triple for
 * each body part through GetRandomFloats, which writes three shared fields, and paints the part
 * and its shadow image from that triple. Shadows use the same triple minus 0.15 per channel, so
 * they read as a darker shade. Paired parts copy one side so both match.
 */
using UnityEngine;
using UnityEngine.UI;

public class CyclistInDesert : MonoBehaviour
{
	//This script lives in the Cyclist prefab.

	public Image backPedal, frontPedal, seat, seatShadow, pole, poleShadow,
				horn, hornShadow, cycleBody, cycleBodyShadow, circle, circleShadow,
				upperSkin, upperSkinShadow, shirt, shirtShadow, rightThigh, rightThighShadow,
				leftThigh, leftThighShadow, rightCalf, rightCalfShadow, leftCalf,
				leftCalfShadow, rightShoe, rightShoeShadow, leftShoe, leftShoeShadow;

	/// <summary>
	/// Shared scratch values that each GetRandomFloats call overwrites all together, so a part must
	/// be painted before the next call.
	/// </summary>
	private float randomFloat1, randomFloat2, randomFloat3;

	void Start ()
	{
		GetColors();
	}

	void GetRandomFloats ()
	{
		// Unity's float Random.Range includes both ends, so each channel lies in 0 to 1.
		randomFloat1 = Random.Range(0f, 1f);
		randomFloat2 = Random.Range(0f, 1f);
		randomFloat3 = Random.Range(0f, 1f);
	}

	void GetColors ()
	{
		GetRandomFloats();

		//Only the pedals and seat stand are one color
		backPedal.color = new Color(randomFloat1, randomFloat2, randomFloat3);
		// Copying keeps both pedals identical, and they have no shadow images.
		frontPedal.color = backPedal.color;

		GetRandomFloats();

		//The rest of the different colors:
		//seat
		seat.color = new Color(randomFloat1, randomFloat2, randomFloat3);
		// Example: a draw of 0.5, 0.8, 0.2 gives the seat 0.5, 0.8, 0.2 and its shadow 0.35, 0.65,
		// 0.05.
		seatShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

		GetRandomFloats();

		//pole
		pole.color = new Color(randomFloat1, randomFloat2, randomFloat3);
		poleShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

		GetRandomFloats();

		//horn
		horn.color = new Color(randomFloat1, randomFloat2, randomFloat3);
		hornShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

		GetRandomFloats();

		//cycle body
		cycleBody.color = new Color(randomFloat1, randomFloat2, randomFloat3);
		cycleBodyShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

		GetRandomFloats();

		//circle
		circle.color = new Color(randomFloat1, randomFloat2, randomFloat3);
		circleShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

		GetRandomFloats();

		//upper skin
		upperSkin.color = new Color(randomFloat1, randomFloat2, randomFloat3);
		upperSkinShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

		GetRandomFloats();

		//shirt
		shirt.color = new Color(randomFloat1, randomFloat2, randomFloat3);
		shirtShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

		GetRandomFloats();

		//thighs
		rightThigh.color = new Color(randomFloat1, randomFloat2, randomFloat3);
		rightThighShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		leftThigh.color = rightThigh.color;
		// The left thigh and its shadow copy the right side, so both legs match.
		leftThighShadow.color = rightThighShadow.color;

		GetRandomFloats();

		//calf
		rightCalf.color = upperSkin.color;
		// The calves take the upper-skin colors rather than a new draw, so calves and upper skin
		// share one tone and one shade.
		rightCalfShadow.color = upperSkinShadow.color;
		leftCalf.color = rightCalf.color;
		leftCalfShadow.color = rightCalfShadow.color;

		GetRandomFloats();

		//shoes
		rightShoe.color = new Color(randomFloat1, randomFloat2, randomFloat3);
		rightShoeShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		leftShoe.color = rightShoe.color;
		leftShoeShadow.color = rightShoeShadow.color;
	}
}
