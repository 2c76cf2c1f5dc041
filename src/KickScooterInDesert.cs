/*
 * Gives a scooter rider random colours once, when the scene starts, with no selling or customer
 * logic. Every scooter panel and body part except the handle gets a darker shadow. The calves
 * reuse the skin colour and the left leg copies the right, so fewer parts are rolled than are
 * painted.
 */
using UnityEngine;
using UnityEngine.UI;

public class KickScooterInDesert : MonoBehaviour {
	public Image scooter1;
	public Image scooter1Shadow;
	public Image scooter2;
	public Image scooter2Shadow;
	public Image scooter3;
	public Image scooter3Shadow;
	public Image scooter4;
	public Image scooter4Shadow;
	public Image scooterHandle;
	public Image upperSkin;
	public Image upperSkinShadow;
	public Image shirt;
	public Image shirtShadow;
	public Image leftThigh;
	public Image leftThighShadow;
	public Image leftCalf;
	public Image leftCalfShadow;
	public Image leftShoe;
	public Image leftShoeShadow;
	public Image rightThigh;
	public Image rightThighShadow;
	public Image rightCalf;
	public Image rightCalfShadow;
	public Image rightShoe;
	public Image rightShoeShadow;
	private float randomFloat1;
	private float randomFloat2;
	private float randomFloat3;
	// Use this for initialization
	void Start () {
		GetColors ();
	}
	
	/// <summary>
	/// Rolls three channels, each in 0..1 inclusive, into the shared fields that GetColors reads
	/// right after. Each call replaces the previous roll.
	/// </summary>
	private void GetRandomFloats()
	{
		randomFloat1 = Random.Range (0.0f, 1.0f);
		randomFloat2 = Random.Range (0.0f, 1.0f);
		randomFloat3 = Random.Range (0.0f, 1.0f);
	}
	
	/// <summary>
	/// A part and its shadow share one roll: (0.5, 0.8, 0.2) colours the part and gives a shadow of
	/// (0.35, 0.65, 0.05), 0.15 darker per channel. Alpha is 1 throughout.
	/// </summary>
	void GetColors()
	{
		GetRandomFloats ();
		scooter1.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		scooter1Shadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		GetRandomFloats ();
		scooter2.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		scooter2Shadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		GetRandomFloats ();
		scooter3.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		scooter3Shadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		GetRandomFloats ();
		scooter4.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		scooter4Shadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		GetRandomFloats ();
		scooterHandle.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		
		GetRandomFloats ();
		upperSkin.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		upperSkinShadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		GetRandomFloats ();
		
		shirt.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		shirtShadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		GetRandomFloats ();
		
		rightThigh.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		rightThighShadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		GetRandomFloats ();
		
		// The calves take the skin colour that is already set, so the skin must be coloured first.
		rightCalf.color = upperSkin.color;
		rightCalfShadow.color = upperSkinShadow.color;
		GetRandomFloats ();
		
		rightShoe.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		rightShoeShadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		
		//LEFT
		
		leftThigh.color = rightThigh.color;
		// The left leg parts, here and on the line above, copy the right ones. The right side must
		// be coloured before this block.
		leftThighShadow.color = rightThighShadow.color;
		leftCalf.color = rightCalf.color;
		leftCalfShadow.color = rightCalfShadow.color;
		leftShoe.color = rightShoe.color;
		leftShoeShadow.color = rightShoeShadow.color;
	}
}
