/*
 * Runs an endless dodge round that counts how long the player survives. Start sets up repeating
 * timers for stones and clouds. Once canTouch is true, FixedUpdate launches enemies from the
 * right, each one faster and sooner than the last, and counts the seconds. Death freezes the
 * round, turns the elapsed seconds into the score, updates the normal or mini-games high score and
 * picks at most one medal. The static runIntro flag outlives scene reloads, so RestartButton can
 * skip the intro and BackButton restores it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScooterScene2 : MonoBehaviour {
/// <summary>
/// Static, so it keeps its value across Application.LoadLevel; Start reads it to choose between
/// playing the intro trigger and enabling play at once.
/// </summary>
public static bool runIntro = true;

public GameObject[] stones;
public GameObject[] enemies;
public Transform LL;
public Transform UR;
public Transform LL2;
public Transform UR2;
public Transform LL3;
public Transform UR3;

public Transform enemiesHolder;

Vector2 LLWorld;
Vector2 URWorld;
/// <summary>
/// Seconds between enemies: it starts at 2, and FixedUpdate lowers it by 0.0005 per step down to
/// 0.5, which takes 3000 steps, about 60 s at a 0.02 s fixed step.
/// </summary>
float enemyTimer = 2f;
float clock;

public Text timeText;
float enemyVelocity;
float time;
public float finalScore;
/// <summary>
/// Medal thresholds in seconds survived, checked from gold down in Death and in ScoresScene; a
/// score of 120 earns silver and 49.9 earns none.
/// </summary>
static public float gold = 200f;
static public float silver = 100f;
static public float bronze = 50f;
bool dead;
public Text finalScoreText;
public static float highScore;
public static float miniGamesHighScore;
public GameObject cloud;

public Sprite[] cloudSprites;
public Animator panelAnim;

Camera cam;
float height;
float width;

public Transform stoneHolder;
public Transform cloudHolder;

public GameObject diamondButton;
public GameObject diamondText;

public GameObject medals;
public AudioSource audioSource;

/// <summary>
/// Gates all of FixedUpdate's work; Death sets it false again.
/// </summary>
public bool canTouch;

public GameObject newHighScoreText;
public GameObject bronzeMedal;
public GameObject silverMedal;
public GameObject goldMedal;

DataPersistence dataPersistence;

void MakeCloud()
{
	if (!dead) {
		// Each cloud starts at x = width/2 + width/5 (0.7 × width), at a y between 0.4 and half
		// the view height, at z 5, and gets a leftward velocity of one unit per second.
		GameObject _cloud = Instantiate (cloud, new Vector3(width/2 + width/5, Random.Range(0.4f, height/2), 5f), Quaternion.identity) as GameObject;
		_cloud.transform.SetParent (cloudHolder);
		// Random.Range with int bounds excludes the upper one, so cloudSprites needs at least 8
		// entries.
		_cloud.GetComponent<SpriteRenderer> ().sprite = cloudSprites [Random.Range(0, 8)];
		_cloud.transform.localScale = Vector2.one * Random.Range (0.1f, 1f);
		_cloud.GetComponent<Rigidbody2D> ().velocity = Vector2.left;
	}
}

/// <summary>
/// Called every 8 s from Start; it destroys clouds that have drifted past x = -width, so
/// cloudHolder does not keep growing.
/// </summary>
void DeleteClouds()
{
	foreach (Transform _cloud in cloudHolder) {
		if (_cloud.position.x < -width) {
			Destroy (_cloud.gameObject);
		}
	}
}

/// <summary>
/// Grants a diamond and resets the death counter that Death uses to offer it, then hides the offer
/// button and medals.
/// </summary>
public void AdCompleted()
{
	YouOnCycle.totalDiamonds++;
	YouOnCycle.diamondCount = 0;
	diamondText.SetActive(true);
	diamondButton.SetActive (false);
	medals.SetActive (false);
	audioSource.Play ();
	if(MainMenuScene.mainMenuLoaded)
	{
		dataPersistence.SaveGame ();
	}

}

	// Use this for initialization
	void Start () {
		if (MainMenuScene.mainMenuLoaded) {
			// Looked up only when the main menu has run; both SaveGame calls check the same flag,
			// so the field is not used while unset.
			dataPersistence = GameObject.FindGameObjectWithTag ("DataPersistence").GetComponent<DataPersistence>();
		}
		cam = Camera.main;
		// Orthographic view size in world units: height is twice orthographicSize, and width
		// scales it by the aspect ratio.
		height = 2f * cam.orthographicSize;
		width = height * cam.aspect;

		InvokeRepeating ("MakeCloud", 0f, 1f);
		InvokeRepeating ("DeleteClouds", 8f, 8f);

		LLWorld = LL3.TransformPoint (Vector2.zero);
		URWorld = UR3.TransformPoint (Vector2.zero);

		InvokeRepeating ("MakeStone", 0f, 0.1f);
		enemyVelocity = Screen.width / 2;
		// Seeds 50 stones at random points in the LL2–UR2 rectangle; indices 0–9 mean stones needs
		// at least 10 prefabs.
		for (int i = 0; i < 50; i++) {
			int _randomStone = Random.Range (0, 10);
			Instantiate (stones [_randomStone], new Vector2 (Random.Range (LL2.position.x, UR2.position.x), Random.Range (LL2.position.y, UR2.position.y)), Quaternion.identity);
		}
		for (int i = 0; i < 8; i++) {
			GameObject _cloud = Instantiate (cloud, new Vector3(Random.Range(-width/2, width/2), Random.Range (0.4f, height/2), 5f), Quaternion.identity) as GameObject;
			_cloud.transform.SetParent (cloudHolder);
			_cloud.GetComponent<SpriteRenderer> ().sprite = cloudSprites [Random.Range(0, 8)];
			_cloud.transform.localScale = Vector2.one * Random.Range (0.1f, 1f);
			_cloud.GetComponent<Rigidbody2D> ().velocity = Vector2.left;
		}

		// With the intro, canTouch stays false here, and FixedUpdate does nothing until it becomes
		// true.
		if (runIntro) {
			panelAnim.SetTrigger ("ScooterIntro");
		} else {
			canTouch = true;
		}
	}

	void FixedUpdate()
	{
		if (canTouch) {
			// Inside FixedUpdate, Time.deltaTime returns the fixed step, so clock and time grow by
			// that much per physics step.
			clock += Time.deltaTime;
			if(clock > enemyTimer)
			{
				MakeEnemy ();
				clock = 0f;
			}
			if (enemyTimer > 0.5f) {
				enemyTimer -= 0.0005f;
			}
			// No cap, so each new enemy is launched faster than the one before.
			enemyVelocity += 0.03f;

			if (!dead) {
				time += Time.deltaTime;
				timeText.text = "" + System.Math.Round (time, 1);
			}
		}
	}

void MakeStone ()
{
	if (dead == false) {
		int randomStone = Random.Range (0, 10);
		GameObject _stone = Instantiate (stones [randomStone], new Vector2 (Random.Range (LL.position.x, UR.position.x), Random.Range (LL.position.y, UR.position.y)), Quaternion.identity) as GameObject;
		_stone.transform.SetParent (stoneHolder);
	}
}

void MakeEnemy ()
{
	int randomEnemy = Random.Range (0, 5);
	// Index 0–4, so enemies needs at least 5 prefabs.
	GameObject enemy = Instantiate (enemies[randomEnemy], new Vector2 (Screen.width + Screen.width/5, Random.Range (0, Screen.height/2)), Quaternion.identity) as GameObject;
		enemy.transform.SetParent (enemiesHolder);
	enemy.transform.Rotate (0f, 180f, 0f);
	enemy.transform.localScale = new Vector2 (0.6f, 0.6f);
		enemy.GetComponent<Rigidbody2D>().velocity = -transform.right * enemyVelocity;
}

public void TestButton()
{
	Application.LoadLevel (Application.loadedLevel);
}

public void BackButton ()
{
	runIntro = true;
	if (!MiniGamesScene.miniGamesMode) {
		Application.LoadLevel ("JuiceChallengeScene");
	} else {
		Application.LoadLevel ("MiniGamesScene");
	}
}

public void RestartButton ()
{
	runIntro = false;
	Application.LoadLevel (Application.loadedLevel);
}

/// <summary>
/// Stops timing and spawning, shows the score, halts stones and clouds under their holders, and
/// records the high score and medal.
/// </summary>
public void Death ()
{
	canTouch = false;
	dead = true;
	finalScore = time;

	finalScoreText.text = "Score: " + System.Math.Round (finalScore, 1) + " Seconds";
	timeText.text = "" + System.Math.Round (finalScore, 1);
	// Counts deaths toward the diamond offer, which shows from the 15th death onward, but only
	// while fewer than 10 diamonds are owned.
	YouOnCycle.diamondCount++;

	if (YouOnCycle.diamondCount > 14 && YouOnCycle.totalDiamonds < 10) {
		diamondButton.SetActive (true);
	}

	foreach (Transform _stone in stoneHolder) {
		_stone.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
	}

	foreach (Transform _cloud in cloudHolder) {
		_cloud.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
	}

	// Normal and mini-games modes keep separate high scores, and only a strictly higher score
	// replaces one.
	if (!MiniGamesScene.miniGamesMode) {
		if (finalScore > highScore) {
			highScore = finalScore;
			newHighScoreText.SetActive (true);
		}
	} else {
		if (finalScore > miniGamesHighScore) {
			miniGamesHighScore = finalScore;
			newHighScoreText.SetActive (true);
		}
	}

	if (finalScore >= gold) {
		goldMedal.SetActive (true);
	} else if (finalScore >= silver) {
		silverMedal.SetActive (true);
	} else if (finalScore >= bronze) {
		bronzeMedal.SetActive (true);
	}

	if(MainMenuScene.mainMenuLoaded)
	{
		dataPersistence.SaveGame ();
	}
}
	
}
