/*
 * Drives the standing-vehicle customer in the selling scene. It gives the figure random colors,
 * enables selling when the customer arrives, and afterwards chooses who comes next through
 * SellingScene's shared fields. While standing-vehicle customers remain, it replays its own "In"
 * animation with a new time slot, fruit target and colors. After that it hands over to the
 * cyclist, or to Cyclist.CheckWhosNext once cyclists stop coming. An empty juice list ends the day
 * before any of this.
 */
using UnityEngine;
using UnityEngine.UI;

public class StandingVehicle : MonoBehaviour {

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

	public Button sellButton;
	public GameObject thinkingBubble;
	public SellingScene sellingScene;
	/// <summary>
	/// Index into standingVehicleTimeSlots, counting up from 0 while numberOfStandingVehicles
	/// counts down. With three customers, slots 0, 1 and 2 are shown.
	/// </summary>
	private int currentNumber;

	public GameObject cyclist;
	public AudioSource audioSource;

	void Start () {
		GetColors();
	}
	
	private void GetColors () {
		GetRandomNumbers();
		vehicleBody.color = new Color(randomFloat1, randomFloat2, randomFloat3);
		// The shadow repeats the part's color 0.15 darker per channel, so (0.5, 0.4, 0.3) gets
		// (0.35, 0.25, 0.15).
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

	private void GetRandomNumbers () {
		randomFloat1 = Random.Range(0, 1f);
		randomFloat2 = Random.Range(0, 1f);
		randomFloat3 = Random.Range(0, 1f);
	}

	/// <summary>
	/// Enables the sell button that SellButton disabled and shows the thinking bubble again.
	/// </summary>
	public void TurnOnSellButton () {
		sellButton.interactable = true;
		thinkingBubble.SetActive(true);
	}

	public void PlayAudio() {
		audioSource.Play();
	}

	public void StopAudio() {
		audioSource.Stop();
	}

	/// <summary>
	/// The juice check comes first, so the day ends on empty stock even while customers remain.
	/// </summary>
	public void CheckWhosNext() {
		sellingScene.HideSomeText();
		sellingScene.standingVehicleSpeechBubble.SetActive(false);
		if(BlenderLid.juiceList.Count == 0) {
			sellingScene.DayOver(true);
			return;
		}
		else if(sellingScene.numberOfStandingVehicles > 1) {
			gameObject.GetComponent<Animator>().SetBool("In", true);
			sellingScene.numberOfStandingVehicles -= 1;
			currentNumber += 1;
			sellingScene.timeText.text = "11:" + sellingScene.standingVehicleTimeSlots[currentNumber].ToString("00") + " am";
			sellingScene.GetRandomFruits();
			GetColors();
		}
		else if(SellingScene.cyclistComing){
			cyclist.GetComponent<Animator>().SetBool("In", true);
			sellingScene.currentType = "Cyclist";
			// Adds slots again to every list; the cyclist time below reads cyclistTimeSlots[0].
			sellingScene.GetNewTimeSlots();
			sellingScene.timeText.text = "12:" + sellingScene.cyclistTimeSlots[0].ToString("00") + " pm";
			sellingScene.GetRandomFruits();
		}
		else {
			cyclist.GetComponent<Cyclist>().CheckWhosNext();
		}

	}
}
