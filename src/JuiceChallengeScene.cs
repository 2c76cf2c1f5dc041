/*
 * Runs the challenge menu. Start compares the static highScore of five challenge classes with
 * their gold, silver and bronze thresholds. It shows one ring per challenge with the sprite of the
 * best tier reached. Once all five reach gold it loads VictoryScene a single time, guarded by
 * victorySceneLoaded. The buttons load a challenge scene only when the matching VehicleStoreScene
 * ownership flag is set, and otherwise write a message.
 */
using UnityEngine;
using UnityEngine.UI;

public class JuiceChallengeScene : MonoBehaviour {

	public Text messageText;
	public GameObject speedRailRing;
	public GameObject popAWheelieRing;
	public GameObject ronnieRocketRing;
	public GameObject hackAShaqRing;
	public GameObject scooterMadnessRing;
	/// <summary>
	/// Indexed by tier: 0 bronze, 1 silver, 2 gold.
	/// </summary>
	public Sprite[] ringSprites;

	/// <summary>
	/// Static, so once set it stays set for the rest of the run, and returning to this scene after
	/// victory does not load VictoryScene again.
	/// </summary>
	public static bool victorySceneLoaded;

	// Use this for initialization
	void Start () {

		// Tiers are tested from gold down, so a score meeting several thresholds gets the highest,
		// ringSprites[2] for gold. A score below bronze makes no SetActive call and leaves the
		// ring as placed in the scene.
		if (YouOnScooter.highScore >= YouOnScooter.gold) {
			speedRailRing.SetActive(true);
			speedRailRing.GetComponent<Image>().sprite = ringSprites[2];
		} else if (YouOnScooter.highScore >= YouOnScooter.silver) {	
			speedRailRing.SetActive(true);
			speedRailRing.GetComponent<Image>().sprite = ringSprites[1];
		} else if (YouOnScooter.highScore >= YouOnScooter.bronze) {
			speedRailRing.SetActive(true);
			speedRailRing.GetComponent<Image>().sprite = ringSprites[0];
		}

		if (YouOnCycle.highScore >= YouOnCycle.gold) {
			popAWheelieRing.SetActive(true);
			popAWheelieRing.GetComponent<Image>().sprite = ringSprites[2];
		} else if (YouOnCycle.highScore >= YouOnCycle.silver) {	
			popAWheelieRing.SetActive(true);
			popAWheelieRing.GetComponent<Image>().sprite = ringSprites[1];
		} else if (YouOnCycle.highScore >= YouOnCycle.bronze) {
			popAWheelieRing.SetActive(true);
			popAWheelieRing.GetComponent<Image>().sprite = ringSprites[0];
		}

		if (YouOnStandingVehicle2.highScore >= YouOnStandingVehicle2.gold) {
			ronnieRocketRing.SetActive(true);
			ronnieRocketRing.GetComponent<Image>().sprite = ringSprites[2];
		} else if (YouOnStandingVehicle2.highScore >= YouOnStandingVehicle2.silver) {	
			ronnieRocketRing.SetActive(true);
			ronnieRocketRing.GetComponent<Image>().sprite = ringSprites[1];
		} else if (YouOnStandingVehicle2.highScore >= YouOnStandingVehicle2.bronze) {
			ronnieRocketRing.SetActive(true);
			ronnieRocketRing.GetComponent<Image>().sprite = ringSprites[0];
		}

		if (YouOnWheelchair.highScore >= YouOnWheelchair.gold) {
			hackAShaqRing.SetActive(true);
			hackAShaqRing.GetComponent<Image>().sprite = ringSprites[2];
		} else if (YouOnWheelchair.highScore >= YouOnWheelchair.silver) {	
			hackAShaqRing.SetActive(true);
			hackAShaqRing.GetComponent<Image>().sprite = ringSprites[1];
		} else if (YouOnWheelchair.highScore >= YouOnWheelchair.bronze) {
			hackAShaqRing.SetActive(true);
			hackAShaqRing.GetComponent<Image>().sprite = ringSprites[0];
		}

		if (ScooterScene2.highScore >= ScooterScene2.gold) {
			scooterMadnessRing.SetActive(true);
			scooterMadnessRing.GetComponent<Image>().sprite = ringSprites[2];
		} else if (ScooterScene2.highScore >= ScooterScene2.silver) {	
			scooterMadnessRing.SetActive(true);
			scooterMadnessRing.GetComponent<Image>().sprite = ringSprites[1];
		} else if (ScooterScene2.highScore >= ScooterScene2.bronze) {
			scooterMadnessRing.SetActive(true);
			scooterMadnessRing.GetComponent<Image>().sprite = ringSprites[0];
		}

		// Combines the same five gold tests. The flag is set before LoadLevel, so this branch runs
		// only once per run.
		if (YouOnScooter.highScore >= YouOnScooter.gold && YouOnCycle.highScore >= YouOnCycle.gold && 
			YouOnStandingVehicle2.highScore >= YouOnStandingVehicle2.gold && YouOnWheelchair.highScore >= YouOnWheelchair.gold && 
			ScooterScene2.highScore >= ScooterScene2.gold && !victorySceneLoaded) {
			victorySceneLoaded = true;
			Application.LoadLevel ("VictoryScene");
		}
	}

	/// <summary>
	/// Every challenge button follows this pattern: the ownership flag chooses between loading the
	/// scene and setting messageText.
	/// </summary>
	public void KickScooterChallengeButton() {
		if (VehicleStoreScene.hasKickScooter) {
			Application.LoadLevel ("KickScooterRailChallengeScene");
		} else {
			messageText.text = "You don't have a Kick Scooter!";
		}
	}

	public void BicycleWheelieChallengeButton() {
		if (VehicleStoreScene.hasBicycle) {
			Application.LoadLevel ("BicycleWheelieChallengeScene");
		} else {
			messageText.text = "You don't have a bicycle!";
		}
	}

	public void StandingVehicleRocketChallengeButton() {
		if (VehicleStoreScene.hasStandingVehicle) {
			Application.LoadLevel ("StandingVehicleScene2");
		} else {
			messageText.text = "You don't have a standing vehicle!";
		}
	}

	public void WheelchairChallengeButton() {
		if (VehicleStoreScene.hasWheelchair) {
			Application.LoadLevel ("WheelchairScene2");
		} else {
			messageText.text = "You don't have a wheelchair!";
		}
	}

	public void ScooterMadnessButton() {
		if (VehicleStoreScene.hasScooter) {
			Application.LoadLevel ("ScooterScene2");
		} else {
			messageText.text = "You don't have a scooter!";
		}
	}

	public void BackButton() {
		Application.LoadLevel ("MainScene");
	}

	public void HighScoresButton() {
		Application.LoadLevel ("ScoresScene");
	}
}
