/*
 * Runs one day of juice selling. Start takes the juices made in the blender from
 * BlenderLid.juiceList, turns each customer group's static popularity into a customer count, draws
 * sorted arrival minutes for each group and rolls a target fruit mix. Customer scripts such as
 * StandingVehicle call back into it (HideSomeText, GetRandomFruits, GetNewTimeSlots, DayOver) as
 * customers come and go. SellButton compares the selected juice with the target mix, moves that
 * group's popularity and the money, and uses up one unit of juice. The static popularity, day and
 * coming flags outlive the scene, so the next day's customer counts follow from today's sales.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class SellingScene : MonoBehaviour {
	
	/// <summary>
	/// Static per-group popularity, starting at 100. Start divides it by 100 to get that group's
	/// customer count, so 250 gives two customers. SellButton adds each sale's score to it.
	/// </summary>
	public static float scooterPopularity = 100;
	public static float kickScooterPopularity = 100;
	public static float wheelchairPopularity = 100;
	public static float standingVehiclePopularity = 100;
	public static float cyclistPopularity = 100;
	public static int day = 1;
	/// <summary>
	/// SellButton clears a group's flag once that group's popularity falls below zero.
	/// StandingVehicle.CheckWhosNext reads cyclistComing to decide whether the cyclist comes in.
	/// </summary>
	public static bool scooterComing = true;
	public static bool kickScooterComing = true;
	public static bool standingVehicleComing = true;
	public static bool wheelchairComing = true;
	public static bool cyclistComing = true;

	private BlenderLid.Juices sellingJuice;
	public Text juiceText;
	public Image bottleContent;

	/// <summary>
	/// Index into BlenderLid.juiceList of the juice on offer. sellingJuice is reset to that entry
	/// whenever the index changes.
	/// </summary>
	private int juiceInt;
	public int numberOfScooters;
	public int numberOfWheelchairs;
	public int numberOfStandingVehicles;
	public int numberOfCyclists;
	public int numberOfKickScooters;
	public int currentNumber;
	/// <summary>
	/// Arrival minutes from 0 to 59, sorted, one per customer. Customer scripts print them after an
	/// hour prefix, so slot 7 shows as "11:07 am".
	/// </summary>
	public List<int> scooterTimeSlots = new List<int>();
	public List<int> wheelchairTimeSlots = new List<int>();
	public List<int> standingVehicleTimeSlots = new List<int>();
	public List<int> cyclistTimeSlots = new List<int>();
	public List<int> kickScooterTimeSlots = new List<int>();

	public Text timeText;
	public GameObject scooterDude;
	public GameObject wheelchairDude;
	public Transform typeParent2;

	public Text moneyText;
	/// <summary>
	/// Selects which group's animator, bubble and popularity SellButton updates. It must equal one
	/// of the five literal strings tested there.
	/// </summary>
	public string currentType = "Scooter";

	/// <summary>
	/// Starts at $1. Any price above 1 makes refusals possible in SellButton.
	/// </summary>
	private float juicePrice = 1;
	/// <summary>
	/// Snapshot taken when the price panel opens, so XMarkButton can undo the arrow presses.
	/// </summary>
	private float temporaryJuicePrice;
	public Text juicePriceText;
	public GameObject changeJuicePrice;

	public GameObject[] fruits;
	/// <summary>
	/// The three fruits picked by GetRandomFruits. The mass fields below are zeroed after each
	/// call, so only the percentages carry over.
	/// </summary>
	private GameObject[] randomFruits = new GameObject[3];
	public Image fruit1;
	public Image fruit2;
	public Image fruit3;

	private int randomStrawberryMass;
	private int randomAppleMass;
	private int randomPineappleMass;
	private int randomLemonMass;
	private int randomBananaMass;
	private int randomPearMass;
	private int randomWatermelonMass;
	private int randomOrangeMass;
	private int totalRandomMass;

	/// <summary>
	/// Target mix in percent, summing to 100 when every pick matched a known fruit. SellButton
	/// measures the juice against it.
	/// </summary>
	float randomPercentageStrawberry;
	float randomPercentageApple;
	float randomPercentagePineapple;
	float randomPercentageLemon;
	float randomPercentageBanana;
	float randomPercentagePear;
	float randomPercentageWatermelon;
	float randomPercentageOrange;

	public Text rightCornerText;

	public GameObject thinkingBubble;

	public GameObject dayOverPanel;
	public Text dayOverText;
	public Text explanationText;
	public Text youSoldText;

	/// <summary>
	/// Totals for this scene only, reported by DayOver.
	/// </summary>
	private int juicesSold;
	private float moneyMade;

	public GameObject scooterSpeechBubble;
	public GameObject wheelchairSpeechBubble;
	public GameObject standingVehicleSpeechBubble;
	public GameObject cyclistSpeechBubble;
	public GameObject kickScooterSpeechBubble;

	public Button sellButton;
	public Text saleOrNotText;

	public GameObject standingVehicle;
	public GameObject cyclist;
	public GameObject kickScooter;

	public Animator kickScooterAnim;

	public Text scooterPopularityText;
	public Text kickScooterPopularityText;
	public Text wheelchairPopularityText;
	public Text standingVehiclePopularityText;
	public Text cyclistPopularityText;

	/// <summary>
	/// openKeyboard asks Update to run KeyboardFunction. isKeyboardOpen stops a second keyboard
	/// from being opened on every frame.
	/// </summary>
	private bool openKeyboard;
	private bool isKeyboardOpen;
	private TouchScreenKeyboard keyboard;
	private string tempString = string.Empty;

	public Text juiceStandText;
	public Text consistsOfText;

	public AudioSource purchaseAudio;

	private DataPersistence dataPersistence;

	private Color redColor;
	private Color greenColor;

	public AudioSource tooExpensiveSound;

	void Start () {
		redColor = new Color (1, 0.2f, 0.2f);
		greenColor = new Color (0, 0.6f, 0);
		// DataPersistence is looked up only after the main menu has run. DayOver saves under the
		// same check, so a scene started directly never saves.
		if(MainMenuScene.mainMenuLoaded) {
			dataPersistence = GameObject.FindGameObjectWithTag("DataPersistence").GetComponent<DataPersistence>();
		}
		// With no juice in the list, sellingJuice stays unset and the juice labels are not filled.
		if(BlenderLid.juiceList.Count > 0) {
			sellingJuice = BlenderLid.juiceList[0];
			UpdateJuiceColorAndText();
		}
		UpdateJuicePrice();
		GetRandomFruits();

		// The cast binds to the popularity before the integer division, so 199 gives 1 and 250
		// gives 2. Zero or negative results are raised to one customer.
		numberOfScooters = (int) scooterPopularity / 100;
		if(numberOfScooters < 1) {
			numberOfScooters = 1;
		}
		numberOfWheelchairs = (int) wheelchairPopularity / 100;
		if(numberOfWheelchairs < 1) {
			numberOfWheelchairs = 1;
		}
		numberOfStandingVehicles = (int) standingVehiclePopularity / 100;
		if(numberOfStandingVehicles < 1) {
			numberOfStandingVehicles = 1;
		}
		numberOfCyclists = (int) cyclistPopularity / 100;
		if(numberOfCyclists < 1) {
			numberOfCyclists = 1;
		}
		numberOfKickScooters = (int) kickScooterPopularity / 100;
		if(numberOfKickScooters < 1) {
			numberOfKickScooters = 1;
		}

		// Shows popularity in units of 100. The 0.001 nudge makes halfway values round up: 112.5
		// shows as 1.13 instead of the round-to-even 1.12.
		scooterPopularityText.text = "Scooters: " + System.Math.Round((scooterPopularity / 100) + 0.001f, 2);
		wheelchairPopularityText.text = "Wheelchairs: " + System.Math.Round((wheelchairPopularity / 100) + 0.001f, 2);
		kickScooterPopularityText.text = "Kick Scooters: " + System.Math.Round((kickScooterPopularity / 100) + 0.001f, 2);
		standingVehiclePopularityText.text = "Standing\nVehicles: " + System.Math.Round((standingVehiclePopularity / 100) + 0.001f, 2);
		cyclistPopularityText.text = "Cyclists: " + System.Math.Round((cyclistPopularity / 100) + 0.001f, 2);
		// Must run after the counts are set. scooterTimeSlots[0] exists because every count is at
		// least 1, and scooters open the day at 9 am.
		GetNewTimeSlots();
		timeText.text = "09:" + scooterTimeSlots[0].ToString("00") + " am";
		moneyText.text = "Money: $" + System.Math.Round(MainScene.money, 2);
	}

	void Update () {
		if(openKeyboard) {
			KeyboardFunction();
		}
	}

	/// <summary>
	/// outOfJuice chooses the explanation line. The static day is incremented before SaveGame runs.
	/// </summary>
	public void DayOver(bool outOfJuice) {
		dayOverText.text = "Day " + day + " Over!";

		if(outOfJuice) {
			explanationText.text = "You sold all your juice!";
		} else {
			explanationText.text = "No more customers!";
		}

		string s1 = string.Empty;
		// The plural suffix is added only when more than one juice was sold. "dollar" is singular
		// only when moneyMade is exactly 1.
		if(juicesSold > 1) {
			s1 = "s";
		}
		string s2 = "s";
		if(moneyMade == 1) {
			s2 = string.Empty;
		}
		youSoldText.text = "You sold " + juicesSold + " juice" + s1 + "\n and made a total of " + moneyMade + " dollar" + s2 + "!";
		day++;
		dayOverPanel.SetActive(true);
		if(MainMenuScene.mainMenuLoaded) {
			dataPersistence.SaveGame();
		}
	}

	/// <summary>
	/// Appends without clearing, so each call lengthens every list and re-sorts it. After a second
	/// call, the [0] entry is the smallest minute of both draws.
	/// </summary>
	public void GetNewTimeSlots() {
		for(int i = 0; i < numberOfScooters; i++) {
			scooterTimeSlots.Add(Random.Range(0, 60));
		}
		for(int i = 0; i < numberOfWheelchairs; i++) {
			wheelchairTimeSlots.Add(Random.Range(0, 60));
		}
		for(int i = 0; i < numberOfStandingVehicles; i++) {
			standingVehicleTimeSlots.Add(Random.Range(0, 60));
		}
		for(int i = 0; i < numberOfCyclists; i++) {
			cyclistTimeSlots.Add(Random.Range(0, 60));
		}
		for(int i = 0; i < numberOfKickScooters; i++) {
			kickScooterTimeSlots.Add(Random.Range(0, 60));
		}

		scooterTimeSlots.Sort();
		wheelchairTimeSlots.Sort();
		standingVehicleTimeSlots.Sort();
		cyclistTimeSlots.Sort();
		kickScooterTimeSlots.Sort();
	}	

	/// <summary>
	/// Steps to the next juice and wraps to the first at the end, so with three juices index 2 goes
	/// back to 0.
	/// </summary>
	public void ChangeJuiceButton() {
		if(BlenderLid.juiceList.Count > juiceInt + 1) {
			juiceInt++;
			sellingJuice = BlenderLid.juiceList[juiceInt];
			UpdateJuiceColorAndText();
		}
		else {
			juiceInt = 0;
			sellingJuice = BlenderLid.juiceList[juiceInt];
			UpdateJuiceColorAndText();
		}
	}

	/// <summary>
	/// Removes newlines and colons from consistsOf so the recipe fits on one label line.
	/// </summary>
	private void UpdateJuiceColorAndText () {
		juiceText.text = sellingJuice.nameOfJuice;
		bottleContent.color = new Color(sellingJuice.juiceColorR, sellingJuice.juiceColorG, sellingJuice.juiceColorB);
		string infoText;
		infoText = sellingJuice.consistsOf.Replace("\n", string.Empty);
		infoText = infoText.Replace(":", string.Empty);
		consistsOfText.text = infoText;
	}

	public void SellButton () {
		// The roll is uniform in 0 to 1, and a sale is refused when it falls below juicePrice - 1.
		// At $1 or less there is never a refusal, at $1.40 about 40% of sales fail, and at $2 or
		// more every sale fails.
		float refusalRoll = Random.Range(0, 1f);
		bool noSale = false;
		Text saySomething = null;
		if(refusalRoll < juicePrice - 1) {
			saleOrNotText.color = redColor;
			saleOrNotText.text = "No sale.";
			noSale = true;
			tooExpensiveSound.Play();
		}
		// Disabled for every outcome. StandingVehicle.TurnOnSellButton enables it again for the
		// next customer.
		sellButton.interactable = false;

		// The score starts at 76 and loses, for each fruit, the points by which the juice falls
		// short of the target. Surplus fruit costs nothing. With a 50% apple, 50% lemon target,
		// pure apple juice scores 76 - 50 = 26.
		float sales = 76;

		if(BlenderLid.juiceList[juiceInt].applePercentage < randomPercentageApple) {
			sales -= (randomPercentageApple - BlenderLid.juiceList[juiceInt].applePercentage);
		}
		if(BlenderLid.juiceList[juiceInt].bananaPercentage < randomPercentageBanana) {
			sales -= (randomPercentageBanana - BlenderLid.juiceList[juiceInt].bananaPercentage);
		}
		if(BlenderLid.juiceList[juiceInt].lemonPercentage < randomPercentageLemon) {
			sales -= (randomPercentageLemon - BlenderLid.juiceList[juiceInt].lemonPercentage);
		}
		if(BlenderLid.juiceList[juiceInt].orangePercentage < randomPercentageOrange) {
			sales -= (randomPercentageOrange - BlenderLid.juiceList[juiceInt].orangePercentage);
		}
		if(BlenderLid.juiceList[juiceInt].pineapplePercentage < randomPercentagePineapple) {
			sales -= (randomPercentagePineapple - BlenderLid.juiceList[juiceInt].pineapplePercentage);
		}
		if(BlenderLid.juiceList[juiceInt].watermelonPercentage < randomPercentageWatermelon) {
			sales -= (randomPercentageWatermelon - BlenderLid.juiceList[juiceInt].watermelonPercentage);
		}
		if(BlenderLid.juiceList[juiceInt].strawberryPercentage < randomPercentageStrawberry) {
			sales -= (randomPercentageStrawberry - BlenderLid.juiceList[juiceInt].strawberryPercentage);
		}
		if(BlenderLid.juiceList[juiceInt].pearPercentage < randomPercentagePear) {
			sales -= (randomPercentagePear - BlenderLid.juiceList[juiceInt].pearPercentage);
		}
	
		// Each branch sends its customer out, reparents it under typeParent2 and shows its bubble.
		// On a refusal it returns early, leaving popularity, stock and money unchanged.
		if(currentType == "Scooter") {
			scooterDude.GetComponent<Animator>().SetBool("In", false);
			scooterDude.transform.SetParent(typeParent2);
			scooterSpeechBubble.SetActive(true);
			saySomething = scooterSpeechBubble.GetComponentInChildren<Text>();
			if(noSale) {
				saySomething.text = "Too expensive!";
				return;
			}
			// A score below zero lowers the group's popularity. Once popularity goes under zero,
			// the group's coming flag is cleared.
			scooterPopularity += sales;
			scooterPopularityText.text = "Scooters: " + System.Math.Round((scooterPopularity / 100) + 0.001f, 2);
			if(scooterPopularity < 0) {
				scooterComing = false;
			}
		}
		if(currentType == "Wheelchair") {
			wheelchairDude.GetComponent<Animator>().SetBool("In", false);
			wheelchairDude.transform.SetParent(typeParent2);
			wheelchairSpeechBubble.SetActive(true);
			saySomething = wheelchairSpeechBubble.GetComponentInChildren<Text>();
			if(noSale) {
				saySomething.text = "Too expensive!";
				return;
			}
			wheelchairPopularity += sales;
			wheelchairPopularityText.text = "Wheelchairs: " + System.Math.Round((wheelchairPopularity / 100) + 0.001f, 2);
			if(wheelchairPopularity < 0) {
				wheelchairComing = false;				
			}
		}
		if(currentType == "Standing Vehicle") {
			standingVehicle.GetComponent<Animator>().SetBool("In", false);
			standingVehicle.transform.SetParent(typeParent2);
			standingVehicleSpeechBubble.SetActive(true);
			saySomething = standingVehicleSpeechBubble.GetComponentInChildren<Text>();
			if(noSale) {
				saySomething.text = "Too expensive!";
				return;
			}
			standingVehiclePopularity += sales;
			standingVehiclePopularityText.text = "Standing\nVehicles: " + System.Math.Round((standingVehiclePopularity / 100) + 0.001f, 2);
			if(standingVehiclePopularity < 0) {
				standingVehicleComing = false;
			}
		}
		if(currentType == "Cyclist") {
			cyclist.GetComponent<Animator>().SetBool("In", false);
			cyclist.transform.SetParent(typeParent2);
			cyclistSpeechBubble.SetActive(true);
			saySomething = cyclistSpeechBubble.GetComponentInChildren<Text>();
			if(noSale) {
				saySomething.text = "Too expensive!";
				return;
			}
			cyclistPopularity += sales;
			cyclistPopularityText.text = "Cyclists: " + System.Math.Round((cyclistPopularity / 100) + 0.001f, 2);
			if(cyclistPopularity < 0) {
				cyclistComing = false;
			}
		}
		if(currentType == "Kick Scooter") {
			kickScooter.GetComponent<Animator>().SetBool("In", false);
			kickScooter.transform.SetParent(typeParent2);
			kickScooterSpeechBubble.SetActive(true);
			saySomething = kickScooterSpeechBubble.GetComponentInChildren<Text>();
			if(noSale) {
				saySomething.text = "Too expensive!";
				return;
			}
			kickScooterPopularity += sales;
			kickScooterPopularityText.text = "Kick Scooters: " + System.Math.Round((kickScooterPopularity / 100) + 0.001f, 2);
			if(kickScooterPopularity < 0) {
				kickScooterComing = false;
			}
		}

		// Each sale uses one unit of the juice's mass and of BlenderLid.sumMass. At zero the juice
		// is removed and the selection moves to the first remaining entry.
		BlenderLid.juiceList[juiceInt].juiceMass -= 1;
		BlenderLid.sumMass -= 1;
		if(BlenderLid.juiceList[juiceInt].juiceMass == 0) {
			print (BlenderLid.juiceList[juiceInt].nameOfJuice);
			print (BlenderLid.juiceList[juiceInt].strawberryPercentage);
			print (BlenderLid.juiceList[juiceInt].lemonPercentage);
			print (BlenderLid.juiceList[juiceInt].pineapplePercentage);
			BlenderLid.juiceList.RemoveAt(juiceInt);
			juiceInt = 0;
			if(BlenderLid.juiceList.Count > 0) {
				sellingJuice = BlenderLid.juiceList[juiceInt];
			}
			UpdateJuiceColorAndText();
		}

		// Shows the change in units of 100: a score of 26 prints "+0.26" in green. Zero or less
		// prints in red with no plus sign.
		string ss = string.Empty;
		if(sales > 0) {	
			rightCornerText.color = greenColor;	
			ss = "+";
		}
		else {
			rightCornerText.color = redColor;
		}
		rightCornerText.text = currentType + " Popularity " + ss + System.Math.Round(sales / 100, 2);

		thinkingBubble.SetActive(false);
		juicesSold++;
		// The price is added to both the global MainScene.money and this day's total. Each sale
		// also frees one unit of BlenderLid.storageSpace.
		MainScene.money += juicePrice;
		moneyMade += juicePrice;
		moneyText.text = "Money: $" + System.Math.Round(MainScene.money, 2);
		saleOrNotText.color = greenColor;
		saleOrNotText.text = "Juice sold!";
		BlenderLid.storageSpace++;
		purchaseAudio.Play();
		// The reaction follows the score: below 0 is a dislike, 0 up to 15 is a like, and 15 or
		// more is love.
		if(sales < 0) {
			saySomething.text = "Don't like it.";
		} else if (sales < 15)	{
			saySomething.text = "I like it!";
		} else {
			saySomething.text = "I Love it!";
		}
	}

	/// <summary>
	/// Customer scripts call this before the next customer arrives, clearing the sale and
	/// popularity feedback.
	/// </summary>
	public void HideSomeText () {
		saleOrNotText.text = string.Empty;
		rightCornerText.text = string.Empty;
	}

	public void LeftArrowButton() {
		// Steps only while half a step is left, so the price stops at zero despite float drift.
		if(juicePrice > 0.05f) {
			juicePrice -= 0.1f;
			UpdateJuicePrice();
		}
	}

	/// <summary>
	/// There is no upper limit. Any price of $2 or more gets refused every time in SellButton.
	/// </summary>
	public void RightArrowButton() {
		juicePrice += 0.1f;
		UpdateJuicePrice();
	}

	public void ChangeJuicePriceButton () {
		changeJuicePrice.SetActive(true);
		temporaryJuicePrice = juicePrice;
	}

	/// <summary>
	/// Keeps whatever price the arrow buttons set.
	/// </summary>
	public void CheckmarkButton () {
		changeJuicePrice.SetActive(false);
	}

	public void XMarkButton () {
		changeJuicePrice.SetActive(false);
		juicePrice = temporaryJuicePrice;
		UpdateJuicePrice();
	}

	private void UpdateJuicePrice() {
		// Rounding to one place hides the drift from repeated 0.1 float steps, so 1.2000001 shows
		// as $1.2.
		juicePriceText.text = "$" + System.Math.Round(juicePrice, 1);
	}

	/// <summary>
	/// Sets MainScene.firstLoad before loading MainScene by name.
	/// </summary>
	public void ContinueButton () {
		MainScene.firstLoad = true;
		Application.LoadLevel("MainScene");
	}

	/// <summary>
	/// Draws three fruits with replacement and matches them by GameObject name. Watermelon and
	/// pineapple add 4 to the mass and the other fruits add 2. Apple, Apple, Watermelon gives 4 and
	/// 4 out of 8, so the target is 50% apple and 50% watermelon. Names that match no branch add
	/// nothing.
	/// </summary>
	public void GetRandomFruits() {
		for(int i = 0; i < 3; i++) {
			int r = Random.Range(0, fruits.Length);
			randomFruits[i] = fruits[r];
			if(randomFruits[i].name == "Strawberry") {
				randomStrawberryMass += 2;
				totalRandomMass += 2;
			}
			else if(randomFruits[i].name == "Watermelon") {
				randomWatermelonMass += 4;
				totalRandomMass += 4;
			}
			else if(randomFruits[i].name == "Apple") {
				randomAppleMass += 2;
				totalRandomMass += 2;
			}
			else if(randomFruits[i].name == "Lemon") {
				randomLemonMass += 2;
				totalRandomMass += 2;
			}
			else if(randomFruits[i].name == "Banana") {
				randomBananaMass += 2;
				totalRandomMass += 2;
			}
			else if(randomFruits[i].name == "Orange") {
				randomOrangeMass += 2;
				totalRandomMass += 2;
			}
			else if(randomFruits[i].name == "Pineapple") {
				randomPineappleMass += 4;
				totalRandomMass += 4;
			}
			else if(randomFruits[i].name == "Pear") {
				randomPearMass += 2;
				totalRandomMass += 2;
			}
		}
		randomPercentageWatermelon = (float) randomWatermelonMass / (float) totalRandomMass * 100;
		randomPercentageApple = (float) randomAppleMass / (float) totalRandomMass * 100;
		randomPercentageStrawberry = (float) randomStrawberryMass / (float) totalRandomMass * 100;
		randomPercentageLemon = (float) randomLemonMass / (float) totalRandomMass * 100;
		randomPercentageBanana = (float) randomBananaMass / (float) totalRandomMass * 100;
		randomPercentagePear = (float) randomPearMass / (float) totalRandomMass * 100;
		randomPercentageOrange = (float) randomOrangeMass / (float) totalRandomMass * 100;
		randomPercentagePineapple = (float) randomPineappleMass / (float) totalRandomMass * 100;
		// Zeroing the masses makes the next call start fresh, since the percentages alone are what
		// SellButton reads.
		randomWatermelonMass = 0;
		randomAppleMass = 0;
		randomStrawberryMass = 0;
		randomLemonMass = 0;
		randomBananaMass = 0;
		randomPearMass = 0;
		randomOrangeMass = 0;
		randomPineappleMass = 0;
		totalRandomMass = 0;
		// The three fruit icons copy the sprite from each picked object's Image.
		fruit1.sprite = randomFruits[0].GetComponent<Image>().sprite;
		fruit2.sprite = randomFruits[1].GetComponent<Image>().sprite;
		fruit3.sprite = randomFruits[2].GetComponent<Image>().sprite;
	}

	/// <summary>
	/// Only raises the flag. Update then calls KeyboardFunction every frame until the keyboard is
	/// done.
	/// </summary>
	public void JuiceStandButton () {
		print("button pressed");
		openKeyboard = true;
	}

	/// <summary>
	/// Opens the touch keyboard once, prefilled with tempString, then polls done on each frame. On
	/// done it copies the text to the stand label and resets both flags, so a later press opens a
	/// new keyboard.
	/// </summary>
	private void KeyboardFunction () {
		if(!isKeyboardOpen) {
			keyboard = TouchScreenKeyboard.Open(tempString, TouchScreenKeyboardType.Default, false, false, false, false, "Default Keyboard");
			isKeyboardOpen = true;
		}
		if(keyboard.done)
		{
			juiceStandText.text = keyboard.text;
			tempString = string.Empty;
			isKeyboardOpen = false;
			openKeyboard = false;
		}
	}

}
