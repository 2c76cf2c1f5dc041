/*
 * Colors a wheelchair figure in the selling scene at random and, through CheckWhosNext, decides
 * what happens after its visit. Start looks up the SellingScene, the sell button and the
 * TypeParent3 transform by tag, so those tagged objects must exist when it runs. CheckWhosNext
 * ends the day when no juices remain. Otherwise it sends the wheelchair in again with a new time
 * slot, fruits and colors, or hands over to the standing vehicle.
 */
using UnityEngine;
using UnityEngine.UI;

public class WheelchairDude : MonoBehaviour {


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

	float randomFloatR;
	float randomFloatG;
	float randomFloatB;

	public Button sellButton;

	public GameObject thinkingBubble;
	public Transform typeParent3;

	/// <summary>
	/// This indexes sellingScene.wheelchairTimeSlots and rises by one per repeat visit, so slot 0
	/// is never read here. If numberOfWheelchairs starts at 3, indices 1 and 2 are read.
	/// </summary>
	int currentNumber = 0;

	public SellingScene sellingScene;

	public GameObject standingVehicle;

	public AudioSource audioSource;

	public AudioClip[] clips;

	// Use this for initialization
	void Start () {
	
		// These tag lookups overwrite anything set in the inspector for sellingScene, sellButton,
		// thinkingBubble and typeParent3.
		sellingScene = GameObject.FindGameObjectWithTag ("SceneManager").GetComponent<SellingScene> ();

		GetColors ();
		sellButton = GameObject.FindGameObjectWithTag ("SellButton").GetComponent<Button>();
		// This needs sellingScene to be assigned first, which happens four lines above.
		thinkingBubble = sellingScene.thinkingBubble;
		typeParent3 = GameObject.FindGameObjectWithTag ("TypeParent3").transform;

	}
	
	


	/// <summary>
	/// Each channel is drawn independently from 0 to 1, both ends included. GetColors reads the
	/// values straight after each call.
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



		// The copies must come after the neck is colored. Otherwise head and forearm would keep
		// the neck's previous color.
		forearm.color = neck.color;
		head.color = neck.color;
		forearmShadow.color = neckShadow.color;
		headShadow.color = neckShadow.color;
	}


	/// <summary>
	/// This needs Start to have run, because both sellButton and thinkingBubble are assigned there.
	/// </summary>
	public void TurnOnSellButton()
	{
		sellButton.interactable = true;
		thinkingBubble.SetActive (true);

	}

	public void PlayAudio()
	{
		// The integer Random.Range excludes its upper bound, so only clips 0 to 2 are used and the
		// array needs at least three entries.
		audioSource.clip = clips [Random.Range (0, 3)];
		
		audioSource.Play ();
	}

	/// <summary>
	/// The text and this speech bubble are hidden first. Then exactly one outcome runs: the day
	/// ends when BlenderLid.juiceList is empty, another wheelchair visit starts while more than one
	/// remains, or control passes to the standing vehicle.
	/// </summary>
	public void CheckWhosNext()
	{
		sellingScene.HideSomeText ();
		sellingScene.wheelchairSpeechBubble.SetActive (false);

		if (BlenderLid.juiceList.Count == 0) {
			sellingScene.DayOver (true);
		} else {

		if (sellingScene.numberOfWheelchairs > 1) {
			// Setting In to true sends the figure in again. The count drops by one, say from 3 to
			// 2, so this branch runs one time fewer than the starting count.
			GetComponent<Animator> ().SetBool ("In", true);
			sellingScene.numberOfWheelchairs--;
			currentNumber += 1;
			// ToString("00") pads the slot to two digits, so slot 5 shows as "10:05 am".
			sellingScene.timeText.text = "10:" + sellingScene.wheelchairTimeSlots [currentNumber].ToString ("00") + " am";
			sellingScene.GetRandomFruits ();
			GetColors ();
		} else {
			
			// This static flag decides whether the standing vehicle enters. When it is false, the
			// decision passes to the StandingVehicle component's own CheckWhosNext.
			if (SellingScene.standingVehicleComing) {
				standingVehicle.GetComponent<Animator> ().SetBool ("In", true);
				sellingScene.currentType = "Standing Vehicle";
				// New time slots are generated before slot 0 is read for the 11 o'clock label.
				sellingScene.GetNewTimeSlots ();
				sellingScene.timeText.text = "11:" + sellingScene.standingVehicleTimeSlots [0].ToString ("00") + " am";
				sellingScene.GetRandomFruits ();
				
			} else {
				standingVehicle.GetComponent<StandingVehicle> ().CheckWhosNext ();
			}
			
		}
		}
	}
	











}
