using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gives a rider random colours on spawn and steps the selling queue; one instance is recoloured
/// and reused for every rider instead of spawning new ones.
/// </summary>
public class Cyclist : MonoBehaviour
{
	//This script lives in the Cyclist prefab.

	public Image backPedal, frontPedal, seat, seatShadow, pole, poleShadow,
				horn, hornShadow, cycleBody, cycleBodyShadow, circle, circleShadow,
				upperSkin, upperSkinShadow, shirt, shirtShadow, rightThigh, rightThighShadow,
				leftThigh, leftThighShadow, rightCalf, rightCalfShadow, leftCalf,
				leftCalfShadow, rightShoe, rightShoeShadow, leftShoe, leftShoeShadow;

	/// <summary>
	/// Scratch values shared by GetColors; each GetRandomFloats call overwrites all three, so every
	/// part must be read before the next call.
	/// </summary>
	private float randomFloat1, randomFloat2, randomFloat3;

	public Button sellButton;
	public GameObject thinkingBubble;
	public SellingScene sellingScene;
	private int currentNumber;

	public GameObject kickScooter;
	public Animator kickScooterAnim;
	public Transform typeParent;
	public AudioSource audioSource;

	void Start ()
	{
		GetColors();
	}

	/// <summary>
	/// Each channel is a float in 0 to 1, the range Unity's Color expects.
	/// </summary>
	void GetRandomFloats ()
	{
		randomFloat1 = Random.Range(0f, 1f);
		randomFloat2 = Random.Range(0f, 1f);
		randomFloat3 = Random.Range(0f, 1f);
	}

	/// <summary>
	/// Shadows are the base colour minus 0.15 per channel, e.g. 0.50, 0.80, 0.10 gives 0.35, 0.65,
	/// -0.05; channels below 0.15 go under zero.
	/// </summary>
	void GetColors ()
	{
		GetRandomFloats();

		//Only the pedals and seat stand are one color
		backPedal.color = new Color(randomFloat1, randomFloat2, randomFloat3);
		// Copies the back pedal so both pedals always match.
		frontPedal.color = backPedal.color;

		GetRandomFloats();

		//The rest of the different colors:
		//seat
		seat.color = new Color(randomFloat1, randomFloat2, randomFloat3);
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
		// Left side copies the right after both right colours are set, so the pair stays
		// identical.
		leftThigh.color = rightThigh.color;
		leftThighShadow.color = rightThighShadow.color;

		// These floats are drawn but not read; calves take the skin colour instead.
		GetRandomFloats();

		//calf
		rightCalf.color = upperSkin.color;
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

	/// <summary>
	/// Makes the rider buyable: enables selling, moves it under typeParent and shows what it wants.
	/// </summary>
	public void TurnOnSellButton ()
	{
		sellButton.interactable = true;

		transform.SetParent(typeParent);
		thinkingBubble.SetActive(true);
	}

	public void PlayAudio ()
	{
		audioSource.Play();
	}

	public void StopAudio ()
	{
		audioSource.Stop();
	}

	/// <summary>
	/// Decides what follows a sale: end of day when no juice is left, the same rider recoloured as
	/// the next one, or the kick scooter once the riders run out.
	/// </summary>
	public void CheckWhosNext ()
	{
		//Check if any of the cyclists are left waiting
		sellingScene.HideSomeText();
		// Clears the last rider's speech before anything else is shown.
		sellingScene.cyclistSpeechBubble.SetActive(false);

		// An empty juice list ends the day before any new rider or time change.
		if (BlenderLid.juiceList.Count == 0) {
			//If I've run out of fruits, it's time for the day to be over
			sellingScene.DayOver(true);
		} else {
			// The count falls by one per reused rider, so this branch runs until one is left.
			if (sellingScene.numberOfCyclists > 1) {
				//Come to the middle
				GetComponent<Animator>().SetBool("In", true);

				//Remove a mounted cyclist from the list so that colors stay the same
				sellingScene.numberOfCyclists--;
				// Advances the time slot index; the slot array must hold more entries than the
				// number of riders, or this read goes out of range.
				currentNumber++;

				// Clock shows a 12 o'clock slot, e.g. slot 5 gives "12:05 pm" since "00" pads to
				// two digits.
				sellingScene.timeText.text = "12:" + sellingScene.cyclistTimeSlots[currentNumber].ToString("00") + " pm";

				//Random bonus
				sellingScene.GetRandomFruits();

				// Recolouring the same object makes the reused rider look like a new one.
				GetColors();
			} else {
				// Static flag, so it holds across instances and scenes.
				if (SellingScene.kickScooterComing) {
					//Create a Kick scooter
					sellingScene.currentType = "Kick Scooter";

					//Get kick scooter time slots
					sellingScene.GetNewTimeSlots();
					// New slots are fetched first so index 0 is fresh, e.g. 7 gives "01:07 pm".
					sellingScene.timeText.text = "01:" + sellingScene.kickScooterTimeSlots[0].ToString("00") + " pm";

					//Random bonus
					sellingScene.GetRandomFruits();

					kickScooter.GetComponent<Animator>().SetBool("In", true);
				} else {
					// Without a scooter coming, the scooter script takes over the next-customer
					// check.
					kickScooter.GetComponent<KickScooter>().CheckWhosNext();
				}
			}
		}
	}
}
