/*
 * Runs one kick scooter customer at a time in the selling scene. Start and each new arrival paint
 * the rider and scooter in random colours. CheckWhosNext either ends the day through sellingScene
 * or sends the next rider in, which decrements the shared sellingScene.numberOfKickScooters, moves
 * currentNumber to the next time slot and asks for new fruits. An empty BlenderLid.juiceList ends
 * the day before the scooter count is checked.
 */
using UnityEngine;
using UnityEngine.UI;

public class KickScooter : MonoBehaviour {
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
	public Button sellButton;
	public GameObject thinkingBubble;

	public SellingScene sellingScene;
	/// <summary>
	/// Index into sellingScene.kickScooterTimeSlots. It is only ever incremented, so the first slot
	/// read is index 1, and the array needs an entry at every index this reaches.
	/// </summary>
	private int currentNumber;

	public AudioSource audioSource;
	// Use this for initialization
	void Start () {
		GetColors ();
	}
	
	private void GetRandomFloats()
	{
		randomFloat1 = Random.Range (0.0f, 1.0f);
		randomFloat2 = Random.Range (0.0f, 1.0f);
		randomFloat3 = Random.Range (0.0f, 1.0f);
	}
	
	/// <summary>
	/// Each GetRandomFloats call gives a fresh RGB roll in 0..1, and a part and its shadow share
	/// that roll. The shadow is 0.15 lower per channel, so (0.6, 0.3, 0.9) gives a shadow of (0.45,
	/// 0.15, 0.75). The handle has no shadow.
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

		// The calves reuse the skin colour, so the skin must be coloured before this point.
		rightCalf.color = upperSkin.color;
		rightCalfShadow.color = upperSkinShadow.color;
		GetRandomFloats ();

		rightShoe.color = new Color (randomFloat1, randomFloat2, randomFloat3);
		rightShoeShadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);

		//LEFT

		leftThigh.color = rightThigh.color;
		// The left leg, here and on the line above, copies the right side so both legs match. Keep
		// this block after the right side is coloured.
		leftThighShadow.color = rightThighShadow.color;
		leftCalf.color = rightCalf.color;
		leftCalfShadow.color = rightCalfShadow.color;
		leftShoe.color = rightShoe.color;
		leftShoeShadow.color = rightShoeShadow.color;
	}

	public void TurnOnSellButton () {
		sellButton.interactable = true;
		thinkingBubble.SetActive(true);
	}


	public void PlayAudio () {
		audioSource.Play ();
	}

	/// <summary>
	/// An empty juice list ends the day with DayOver(true). Otherwise, with more than one scooter
	/// left, the next rider animates in; with one or fewer left, the day ends with DayOver(false).
	/// </summary>
	public void CheckWhosNext(){
		sellingScene.HideSomeText ();
		sellingScene.kickScooterSpeechBubble.SetActive (false);

		if (BlenderLid.juiceList.Count == 0) {
			sellingScene.DayOver (true);
		} else {
			
			if (sellingScene.numberOfKickScooters > 1) {
				GetComponent<Animator> ().SetBool ("In", true);
				sellingScene.numberOfKickScooters -= 1;
				currentNumber += 1;
				// The slot is shown as two digits after a fixed hour, e.g. slot 5 gives "01:05
				// pm".
				sellingScene.timeText.text = "01:" + sellingScene.kickScooterTimeSlots [currentNumber].ToString ("00") + " pm";
				sellingScene.GetRandomFruits ();
				GetColors ();
			} else {
				sellingScene.DayOver (false);
			}
		}
	}
}
