using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Player of the wheelchair mini-game: touches move the chair down or up, and each pelican caught
/// adds the current multiplier to the points.
/// </summary>
public class YouOnWheelchair : MonoBehaviour {

	public static float highScore;
	public static float miniGamesHighScore;
	/// <summary>
	/// Medal thresholds in points.
	/// </summary>
	public static float gold = 50f;
	public static float silver = 25f;
	public static float bronze = 10f;

	/// <summary>
	/// Set by WheelchairPanel.LetsTouch when the intro ends; touches do nothing before.
	/// </summary>
	public bool canTouch3;
	public Text pointsText;
	float points;
	int multiplier = 1;
	Vector3 moveAmount;

	DataPersistence dataPersistence;

	void Start () {
		if (MainMenuScene.mainMenuLoaded) {
			dataPersistence = GameObject.FindGameObjectWithTag ("DataPersistence").GetComponent<DataPersistence> ();
		}
		// Same step as the scooter in Scooter Madness: a 75th of the screen height per frame.
		moveAmount = new Vector3 (0, Screen.height / 75, 0);
	}

	void Update () {
		if (canTouch3) {
			foreach (Touch t in Input.touches) {
				// The left half moves the chair down, the right half up, within the screen.
				float touchX = -7.5f + 15f * t.position.x / Screen.width;
				if (touchX < 0) {
					if (transform.position.y > 0) {
						transform.position -= moveAmount;
					}
				} else if (touchX > 0) {
					if (transform.position.y < Screen.height / 2) {
						transform.position += moveAmount;
					}
				}
			}
		}
	}

	public void PelicanTrigger () {
		points += multiplier;
		pointsText.text = "Points: " + points;
		// Story mode and mini-games mode keep separate records.
		if (!MiniGamesScene.miniGamesMode) {
			if (points > highScore) {
				highScore = points;
			}
		} else {
			if (points > miniGamesHighScore) {
				miniGamesHighScore = points;
			}
		}
		if (MainMenuScene.mainMenuLoaded) {
			dataPersistence.SaveGame ();
		}
	}

	public void AddMultiplier () {
		multiplier++;
	}

	public void BackButton () {
		if (!MiniGamesScene.miniGamesMode) {
			Application.LoadLevel ("JuiceChallengeScene");
		} else {
			Application.LoadLevel ("MiniGamesScene");
		}
	}
}
