/*
 * Gives a vehicle body a random color with a shadow 0.15 darker, at Start or whenever GetColors is
 * called again. TransferColors copies the current colors into static fields so they can be read
 * after this scene is gone.
 */
using UnityEngine;
using UnityEngine.UI;

public class StandingVehicleInStore : MonoBehaviour {

	public Image body;
	public Image bodyShadow;

	private float randomFloat1;
	private float randomFloat2;
	private float randomFloat3;

	/// <summary>
	/// Hold whatever was last copied by TransferColors, until the next copy.
	/// </summary>
	public static Color bodyColor;
	public static Color bodyShadowColor;

	void Start () {
		GetColors();
	}

	public void TransferColors () {
		bodyColor = body.color;
		bodyShadowColor = bodyShadow.color;
	}

	private void GetRandomFloats () {
		randomFloat1 = Random.Range(0, 1f);
		randomFloat2 = Random.Range(0, 1f);
		randomFloat3 = Random.Range(0, 1f);
	}

	public void GetColors () {
		GetRandomFloats();
		body.color = new Color(randomFloat1, randomFloat2, randomFloat3);
		bodyShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
	}
}
