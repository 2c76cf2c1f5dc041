/*
 * Fills the scores screen once, in Start, from the static high scores and medal thresholds held by
 * each minigame class. MiniGamesScene.miniGamesMode chooses between the normal highScore set and
 * the miniGamesHighScore set. For each game the same ladder runs from gold down: gold colours the
 * text yellow and sets medalSprites[2], silver uses light grey and medalSprites[1], and bronze
 * uses a brown-orange and only shows the medal object. A score below bronze leaves the text colour
 * unchanged and the medal hidden. BackButton returns to the juice challenge or the mini-games
 * scene depending on the same mode flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoresScene : MonoBehaviour {

public Text speedRailScore;
public Text popAWheelieScore;
public Text ronnieRocketScore;
public Text hackAShaqScore;
public Text scooterMadnessScore;

public GameObject speedRailMedal;
public GameObject popAWheelieMedal;
public GameObject ronnieRocketMedal;
public GameObject hackAShaqMedal;
public GameObject scooterMadnessMedal;

/// <summary>
/// Index 1 is silver and index 2 is gold; nothing reads index 0, but the array still needs at least
/// 3 entries.
/// </summary>
public Sprite[] medalSprites;



/// <summary>
/// Set in Start; gold uses the built-in Color.yellow instead.
/// </summary>
Color silver;
Color bronze;

	public Text modeText;
	public Text humanHelicopterScore;
	public GameObject humanHelicopterMedal;
	// Use this for initialization
	void Start () {
		silver = new Color (0.8f, 0.8f, 0.8f);
		bronze = new Color (0.8f, 0.6f, 0.1f);

		// Both branches compare against the same gold, silver and bronze fields; only the score
		// being compared differs.
		if (!MiniGamesScene.miniGamesMode) {
			if (YouOnScooter.highScore >= YouOnScooter.gold) {
				speedRailScore.color = Color.yellow;
				speedRailMedal.SetActive (true);
				speedRailMedal.GetComponent<Image> ().sprite = medalSprites[2];
			} else if (YouOnScooter.highScore >= YouOnScooter.silver) {
				speedRailScore.color = silver;
				speedRailMedal.SetActive (true);
				speedRailMedal.GetComponent<Image> ().sprite = medalSprites[1];
			} else if (YouOnScooter.highScore >= YouOnScooter.bronze) {
				speedRailScore.color = bronze;
				// Bronze only activates the medal, so its Image keeps whatever sprite the scene
				// gave it.
				speedRailMedal.SetActive (true);
			} 
			// Rounded to one decimal; System.Math.Round receives the float as a double, so 87.46
			// is shown as 87.5.
			speedRailScore.text = "Speed Rail: " + System.Math.Round (YouOnScooter.highScore, 1) + " meters";

			if (YouOnCycle.highScore >= YouOnCycle.gold) {
				popAWheelieScore.color = Color.yellow;
				popAWheelieMedal.SetActive (true);
				popAWheelieMedal.GetComponent<Image> ().sprite = medalSprites[2];
			} else if (YouOnCycle.highScore >= YouOnCycle.silver) {
				popAWheelieScore.color = silver;
				popAWheelieMedal.SetActive (true);
				popAWheelieMedal.GetComponent<Image> ().sprite = medalSprites[1];
			} else if (YouOnCycle.highScore >= YouOnCycle.bronze) {
				popAWheelieScore.color = bronze;
				popAWheelieMedal.SetActive (true);
			}
			popAWheelieScore.text = "Pop A Wheelie: " + System.Math.Round (YouOnCycle.highScore, 1) + " meters";

			if (YouOnStandingVehicle2.highScore >= YouOnStandingVehicle2.gold) {
				ronnieRocketScore.color = Color.yellow;
				ronnieRocketMedal.SetActive (true);
				ronnieRocketMedal.GetComponent<Image> ().sprite = medalSprites[2];
			} else if (YouOnStandingVehicle2.highScore >= YouOnStandingVehicle2.silver) {
				ronnieRocketScore.color = silver;
				ronnieRocketMedal.SetActive (true);
				ronnieRocketMedal.GetComponent<Image> ().sprite = medalSprites[1];
			} else if (YouOnStandingVehicle2.highScore >= YouOnStandingVehicle2.bronze) {
				ronnieRocketScore.color = bronze;
				ronnieRocketMedal.SetActive (true);
			} 
			ronnieRocketScore.text = "Ronnie Rocket: " + System.Math.Round (YouOnStandingVehicle2.highScore, 1) + " meters";
			if (YouOnWheelchair.highScore >= YouOnWheelchair.gold) {
				hackAShaqScore.color = Color.yellow;
				hackAShaqMedal.SetActive (true);
				hackAShaqMedal.GetComponent<Image> ().sprite = medalSprites[2];
			} else if (YouOnWheelchair.highScore >= YouOnWheelchair.silver) {
				hackAShaqScore.color = silver;
				hackAShaqMedal.SetActive (true);
				hackAShaqMedal.GetComponent<Image> ().sprite = medalSprites[1];
			} else if (YouOnWheelchair.highScore >= YouOnWheelchair.bronze) {
				hackAShaqScore.color = bronze;
				hackAShaqMedal.SetActive (true);
			}
			// Hack-a-Shaq is the one row shown as whole points, rounded to no decimals.
			hackAShaqScore.text = "Hack-a-Shaq: " + System.Math.Round (YouOnWheelchair.highScore, 0) + " points";
			// ScooterScene2 thresholds are 200, 100 and 50 seconds: a best of 120 fails gold and
			// passes silver, so it gets grey text and medalSprites[1]; 49.9 gets no medal.
			if (ScooterScene2.highScore >= ScooterScene2.gold) {
				scooterMadnessScore.color = Color.yellow;
				scooterMadnessMedal.SetActive (true);
				scooterMadnessMedal.GetComponent<Image> ().sprite = medalSprites[2];
			} else if (ScooterScene2.highScore >= ScooterScene2.silver) {
				scooterMadnessScore.color = silver;
				scooterMadnessMedal.SetActive (true);
				scooterMadnessMedal.GetComponent<Image> ().sprite = medalSprites[1];
			} else if (ScooterScene2.highScore >= ScooterScene2.bronze) {
				scooterMadnessScore.color = bronze;
				scooterMadnessMedal.SetActive (true);
			}
			// Scooter Madness scores are seconds survived, so the unit differs from the
			// distance-based rows above.
			scooterMadnessScore.text = "Scooter Madness: " + System.Math.Round (ScooterScene2.highScore, 1) + " seconds";
		} else {
			// A light blue label marks that the mini-games score set is on screen.
			modeText.color = new Color (0.6f, 0.6f, 1f);
			modeText.text = "(Mini Games Mode)";
			// Same ladder as the normal branch, but with miniGamesHighScore on each class.
			if (YouOnScooter.miniGamesHighScore >= YouOnScooter.gold) {
				speedRailScore.color = Color.yellow;
				speedRailMedal.SetActive (true);
				speedRailMedal.GetComponent<Image> ().sprite = medalSprites[2];
			} else if (YouOnScooter.miniGamesHighScore >= YouOnScooter.silver) {
				speedRailScore.color = silver;
				speedRailMedal.SetActive (true);
				speedRailMedal.GetComponent<Image> ().sprite = medalSprites[1];
			} else if (YouOnScooter.miniGamesHighScore >= YouOnScooter.bronze) {
				speedRailScore.color = bronze;
				speedRailMedal.SetActive (true);
			} 
			speedRailScore.text = "Speed Rail: " + System.Math.Round (YouOnScooter.miniGamesHighScore, 1) + " meters";

			if (YouOnCycle.miniGamesHighScore >= YouOnCycle.gold) {
				popAWheelieScore.color = Color.yellow;
				popAWheelieMedal.SetActive (true);
				popAWheelieMedal.GetComponent<Image> ().sprite = medalSprites[2];
			} else if (YouOnCycle.miniGamesHighScore >= YouOnCycle.silver) {
				popAWheelieScore.color = silver;
				popAWheelieMedal.SetActive (true);
				popAWheelieMedal.GetComponent<Image> ().sprite = medalSprites[1];
			} else if (YouOnCycle.miniGamesHighScore >= YouOnCycle.bronze) {
				popAWheelieScore.color = bronze;
				popAWheelieMedal.SetActive (true);
			}
			popAWheelieScore.text = "Pop A Wheelie: " + System.Math.Round (YouOnCycle.miniGamesHighScore, 1) + " meters";

			if (YouOnStandingVehicle2.miniGamesHighScore >= YouOnStandingVehicle2.gold) {
				ronnieRocketScore.color = Color.yellow;
				ronnieRocketMedal.SetActive (true);
				ronnieRocketMedal.GetComponent<Image> ().sprite = medalSprites[2];
			} else if (YouOnStandingVehicle2.miniGamesHighScore >= YouOnStandingVehicle2.silver) {
				ronnieRocketScore.color = silver;
				ronnieRocketMedal.SetActive (true);
				ronnieRocketMedal.GetComponent<Image> ().sprite = medalSprites[1];
			} else if (YouOnStandingVehicle2.miniGamesHighScore >= YouOnStandingVehicle2.bronze) {
				ronnieRocketScore.color = bronze;
				ronnieRocketMedal.SetActive (true);
			} 
			ronnieRocketScore.text = "Ronnie Rocket: " + System.Math.Round (YouOnStandingVehicle2.miniGamesHighScore, 1) + " meters";
			if (YouOnWheelchair.miniGamesHighScore >= YouOnWheelchair.gold) {
				hackAShaqScore.color = Color.yellow;
				hackAShaqMedal.SetActive (true);
				hackAShaqMedal.GetComponent<Image> ().sprite = medalSprites[2];
			} else if (YouOnWheelchair.miniGamesHighScore >= YouOnWheelchair.silver) {
				hackAShaqScore.color = silver;
				hackAShaqMedal.SetActive (true);
				hackAShaqMedal.GetComponent<Image> ().sprite = medalSprites[1];
			} else if (YouOnWheelchair.miniGamesHighScore >= YouOnWheelchair.bronze) {
				hackAShaqScore.color = bronze;
				hackAShaqMedal.SetActive (true);
			}
			hackAShaqScore.text = "Hack-a-Shaq: " + System.Math.Round (YouOnWheelchair.miniGamesHighScore, 0) + " points";
			if (ScooterScene2.miniGamesHighScore >= ScooterScene2.gold) {
				scooterMadnessScore.color = Color.yellow;
				scooterMadnessMedal.SetActive (true);
				scooterMadnessMedal.GetComponent<Image> ().sprite = medalSprites[2];
			} else if (ScooterScene2.miniGamesHighScore >= ScooterScene2.silver) {
				scooterMadnessScore.color = silver;
				scooterMadnessMedal.SetActive (true);
				scooterMadnessMedal.GetComponent<Image> ().sprite = medalSprites[1];
			} else if (ScooterScene2.miniGamesHighScore >= ScooterScene2.bronze) {
				scooterMadnessScore.color = bronze;
				scooterMadnessMedal.SetActive (true);
			}
			scooterMadnessScore.text = "Scooter Madness: " + System.Math.Round (ScooterScene2.miniGamesHighScore, 1) + " seconds";
			// totalDiamonds rises in ScooterScene2.AdCompleted; only above 9 is this row
			// activated, and otherwise it stays as the scene set it.
			if (YouOnCycle.totalDiamonds > 9) {
				humanHelicopterScore.gameObject.SetActive (true);
				// Unlike the other mini-games rows, this one reads YouOnCopter.highScore rather
				// than miniGamesHighScore.
				if (YouOnCopter.highScore >= YouOnCopter.gold) {
					humanHelicopterScore.color = Color.yellow;
					humanHelicopterMedal.SetActive (true);
					humanHelicopterMedal.GetComponent<Image> ().sprite = medalSprites[2];
				} else if (YouOnCopter.highScore >= YouOnCopter.silver) {
					humanHelicopterScore.color = silver;
					humanHelicopterMedal.SetActive (true);
					humanHelicopterMedal.GetComponent<Image> ().sprite = medalSprites[1];
				} else if (YouOnCopter.highScore >= YouOnCopter.bronze) {
					humanHelicopterScore.color = bronze;
					humanHelicopterMedal.SetActive (true);
				}
				// Human Helicopter is shown in seconds with one decimal.
				humanHelicopterScore.text = "Human Helicopter: " + System.Math.Round (YouOnCopter.highScore, 1) + " seconds";
			}
		}
	}

/// <summary>
/// Routes like ScooterScene2.BackButton, but leaves runIntro as it is.
/// </summary>
public void BackButton ()
{
	if (!MiniGamesScene.miniGamesMode) {
		Application.LoadLevel ("JuiceChallengeScene");
	} else {
		Application.LoadLevel ("MiniGamesScene");
	}
}

}
