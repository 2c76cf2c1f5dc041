using UnityEngine;

/// <summary>
/// Credits screen, opened from the main menu. gameType names the game this build is; the
/// mini-game players test it to pick this game's save, diamond and back paths.
/// </summary>
public class CreditsScene : MonoBehaviour {

	public static string gameType = "Juicehead";

	public void BackButton () {
		Application.LoadLevel ("MainMenuScene");
	}
}
