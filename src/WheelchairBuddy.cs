/*
 * Gives a wheelchair figure made of UI images a random color scheme once, when it starts. Each
 * part gets a fresh random RGB color, and its shadow image gets the same color darkened by 0.15
 * per channel. Head and forearm copy the neck's color and shadow, so those three parts match.
 */
using UnityEngine;
using UnityEngine.UI;

public class WheelchairBuddy : MonoBehaviour {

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
	/// These are scratch values shared by GetRandomFloats and GetColors. Each part must take its
	/// color before the next GetRandomFloats call overwrites them.
	/// </summary>
	float randomFloatR;
	float randomFloatG;
	float randomFloatB;

	
	// Use this for initialization
	void Start () {
		GetColors ();
	}

	/// <summary>
	/// Each channel is drawn independently from 0 to 1, both ends included.
	/// </summary>
	void GetRandomFloats()
	{
		randomFloatR = Random.Range (0f, 1f);
		randomFloatG = Random.Range (0f, 1f);
		randomFloatB = Random.Range (0f, 1f);
	}
	
	void GetColors()
	{
		GetRandomFloats ();
		shoe.color = new Color (randomFloatR, randomFloatG, randomFloatB);
		// A channel below 0.15 goes negative, so 0.1 becomes -0.05. The Color constructor stores
		// this without clamping.
		shoeShadow.color = new Color (randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);
		
		GetRandomFloats ();
		legs.color = new Color (randomFloatR, randomFloatG, randomFloatB);
		legsShadow.color = new Color (randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);
		
		GetRandomFloats ();
		body.color = new Color (randomFloatR, randomFloatG, randomFloatB);
		bodyShadow.color = new Color (randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);
		
		GetRandomFloats ();
		chair.color = new Color (randomFloatR, randomFloatG, randomFloatB);
		chairShadow.color = new Color (randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);

		GetRandomFloats ();
		chair2.color = new Color (randomFloatR, randomFloatG, randomFloatB);
		chairShadow2.color = new Color (randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);

		GetRandomFloats ();
		chair3.color = new Color (randomFloatR, randomFloatG, randomFloatB);
		chairShadow3.color = new Color (randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);
		
		GetRandomFloats ();
		neck.color = new Color (randomFloatR, randomFloatG, randomFloatB);
		neckShadow.color = new Color (randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);
		
		GetRandomFloats ();
		smallWheel.color = new Color (randomFloatR, randomFloatG, randomFloatB);
		smallWheelShadow.color = new Color (randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);
		
		GetRandomFloats ();
		wheel.color = new Color (randomFloatR, randomFloatG, randomFloatB);
		wheelShadow.color = new Color (randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);

		GetRandomFloats ();
		wheel2.color = new Color (randomFloatR, randomFloatG, randomFloatB);
		wheelShadow2.color = new Color (randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);

		GetRandomFloats ();
		arm.color = new Color (randomFloatR, randomFloatG, randomFloatB);
		armShadow.color = new Color (randomFloatR - 0.15f, randomFloatG - 0.15f, randomFloatB - 0.15f);



		// These parts copy the neck's color rather than rolling their own, so they must be set
		// after the neck step. Placed earlier, they would copy the neck's previous color.
		forearm.color = neck.color;
		head.color = neck.color;
		forearmShadow.color = neckShadow.color;
		headShadow.color = neckShadow.color;
	}










}
