/*
 * Drives the main menu: spawns a random title figure every three seconds, routes buttons to scenes
 * and toggles sound for the whole game. Its statics live across scene loads, so introShown sends
 * story mode to the instructions only the first time per run, and sound keeps its pause state.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScene : MonoBehaviour {

	public GameObject[] titleDudes;
	public Transform canvas;
	public static bool introShown;
	public Image soundButton;
	public Sprite[] soundSprites;
	public static bool mainMenuLoaded;
	private DataPersistence dataPersistence;
	public static bool sound = true;

	// Use this for initialization
	void Start () {
		mainMenuLoaded = true;
		InvokeRepeating ("MakeDude", 0, 3);

		if (!sound) {
			soundButton.sprite = soundSprites[0];
		}

		dataPersistence = GameObject.FindGameObjectWithTag("DataPersistence").GetComponent<DataPersistence>();
	}

	public void RestartButton () {
		dataPersistence.RestartGameButton ();
	}

	void MakeDude () {
		// This uses the int overload, which gives 0 to 4, so titleDudes needs at least five
		// entries.
		int rnd = Random.Range (0, 5);
		GameObject titleDude = Instantiate (titleDudes [rnd], new Vector2 ( - Screen.width / 3, Screen.height / 10), Quaternion.identity) as GameObject;
		titleDude.transform.SetParent (canvas);
		titleDude.transform.localScale = new Vector3 (0.7f, 0.7f, 0);
	}

	public void StoryModeButton () {
		MiniGamesScene.miniGamesMode = false;
		if (introShown) {
			Application.LoadLevel ("MainScene");
		} else {
			introShown = true;
			Application.LoadLevel ("InstructionsScene");
		}
	}
	
	public void MiniGamesButton () {
		MiniGamesScene.miniGamesMode = true;
		Application.LoadLevel ("MiniGamesScene");
	}

	/// <summary>
	/// Sprite 0 is shown while muted and sprite 1 while sound is on. AudioListener.pause pauses
	/// audio globally.
	/// </summary>
	public void SoundButton () {
		if (sound) {
			AudioListener.pause = true;
			sound = false;
			soundButton.sprite = soundSprites[0];
		} else {
			AudioListener.pause = false;
			sound = true;
			soundButton.sprite = soundSprites[1];
		}
	}

	public void CreditsButton () {
		Application.LoadLevel ("CreditsScene");
	}
}
