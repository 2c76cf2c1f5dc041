/*
 * Colors a standing-vehicle figure once at Start. Each of the five parts gets a fresh random RGB
 * color, and its shadow image gets the same color 0.15 darker per channel. Nothing else reads or
 * changes these colors here.
 */
using UnityEngine;
using UnityEngine.UI;

public class StandingVehicleInDesert : MonoBehaviour {

	public Image vehicleBody;
	public Image vehicleShadow;
	public Image skin;
	public Image skinShadow;
	public Image pants;
	public Image pantsShadow;
	public Image shirt;
	public Image shirtShadow;
	public Image shoe;
	public Image shoeShadow;
	
	private float randomFloat1;
	private float randomFloat2;
	private float randomFloat3;

	void Start () {
		GetColors();
	}
	
	/// <summary>
	/// A new triple is drawn before each part and is shared only between that part and its shadow.
	/// </summary>
	private void GetColors () {
		GetRandomNumbers();
		vehicleBody.color = new Color(randomFloat1, randomFloat2, randomFloat3);
		vehicleShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		
		GetRandomNumbers();
		skin.color = new Color(randomFloat1, randomFloat2, randomFloat3);
		skinShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		
		GetRandomNumbers();
		pants.color = new Color(randomFloat1, randomFloat2, randomFloat3);
		pantsShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		
		GetRandomNumbers();
		shirt.color = new Color(randomFloat1, randomFloat2, randomFloat3);
		shirtShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		
		GetRandomNumbers();
		shoe.color = new Color(randomFloat1, randomFloat2, randomFloat3);
		shoeShadow.color = new Color(randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
	}
	
	/// <summary>
	/// Each channel comes from Unity's float Random.Range over 0 to 1, so any color in the RGB cube
	/// can appear.
	/// </summary>
	private void GetRandomNumbers () {
		randomFloat1 = Random.Range(0, 1f);
		randomFloat2 = Random.Range(0, 1f);
		randomFloat3 = Random.Range(0, 1f);
	}
}
