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

	public Image chair1;
	public Image chair2;
	public Image chair3;
	public Image chair1Shadow;
	public Image chair2Shadow;
	public Image chair3Shadow;
	public Image smallWheel;
	public Image smallWheelShadow;
	public Image wheel;
	public Image wheel2;
	public Image wheelShadow;
	public Image wheel2Shadow;
	float randomFloat1;
	float randomFloat2;
	float randomFloat3;

	DataPersistence dataPersistence;

	void Start () {
		if (MainMenuScene.mainMenuLoaded) {
			dataPersistence = GameObject.FindGameObjectWithTag ("DataPersistence").GetComponent<DataPersistence> ();
		}
		// Story mode wears the wheelchair bought in the vehicle store; mini-games mode rolls each
		// part, its shadow 0.15 darker per channel.
		if (!MiniGamesScene.miniGamesMode) {
			chair1.color = WheelchairInStore.chair1Color;
			chair2.color = WheelchairInStore.chair2Color;
			chair3.color = WheelchairInStore.chair3Color;
			chair1Shadow.color = WheelchairInStore.chair1ShadowColor;
			chair2Shadow.color = WheelchairInStore.chair2ShadowColor;
			chair3Shadow.color = WheelchairInStore.chair3ShadowColor;
			smallWheel.color = WheelchairInStore.smallWheelColor;
			smallWheelShadow.color = WheelchairInStore.smallWheelShadowColor;
			wheel.color = WheelchairInStore.wheelColor;
			wheel2.color = WheelchairInStore.wheel2Color;
			wheelShadow.color = WheelchairInStore.wheelShadowColor;
			wheel2Shadow.color = WheelchairInStore.wheel2ShadowColor;
		} else {
			GetRandomFloats ();
			chair1.color = new Color (randomFloat1, randomFloat2, randomFloat3);
			chair1Shadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
			GetRandomFloats ();
			chair2.color = new Color (randomFloat1, randomFloat2, randomFloat3);
			chair2Shadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
			GetRandomFloats ();
			chair3.color = new Color (randomFloat1, randomFloat2, randomFloat3);
			chair3Shadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
			GetRandomFloats ();
			smallWheel.color = new Color (randomFloat1, randomFloat2, randomFloat3);
			smallWheelShadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
			GetRandomFloats ();
			wheel.color = new Color (randomFloat1, randomFloat2, randomFloat3);
			wheelShadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
			GetRandomFloats ();
			wheel2.color = new Color (randomFloat1, randomFloat2, randomFloat3);
			wheel2Shadow.color = new Color (randomFloat1 - 0.15f, randomFloat2 - 0.15f, randomFloat3 - 0.15f);
		}
		// Same step as the scooter in Scooter Madness: a 75th of the screen height per frame.
		moveAmount = new Vector3 (0, Screen.height / 75, 0);
	}

	void GetRandomFloats () {
		randomFloat1 = Random.Range (0f, 1f);
		randomFloat2 = Random.Range (0f, 1f);
		randomFloat3 = Random.Range (0f, 1f);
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
