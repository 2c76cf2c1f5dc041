/*
 * Runs a mini-game picker. The left and right arrows step through a fixed ring of game titles, and
 * each title gets its own text color. Go then loads the scene that matches the shown title. The
 * currentGame string is the only state, so every comparison depends on exact text, including the
 * line break inside "Hack-a-\nShaq". The Human Helicopter slot is replaced by a locked "Secret
 * Game" entry while YouOnCycle.totalDiamonds is below 10. In that state Go is disabled and the
 * diamonds object is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGamesScene : MonoBehaviour {
    Color scooterMadnessColor;
    Color speedRailColor;
    Color popAWheelieColor;
    Color ronnieRocketColor;
    Color hackAShaqColor;
    Color humanHelicopterColor;
    Color secretGameColor;
	/// <summary>
	/// Must match the literals compared in both arrow handlers and in GoButton, or no branch will
	/// fire.
	/// </summary>
	string currentGame = "Speed Rail";
	public Text gameText;
	/// <summary>
	/// Static, so it outlives the scene load that GoButton or HighScoresButton starts. It is set
	/// true here and never set false in this class.
	/// </summary>
	public static bool miniGamesMode;
	public Button goButton;
	public GameObject diamonds;
	public Text diamondsCollectedText;

    void Start() {
        scooterMadnessColor = new Color(1, 0.4f, 0.4f);
        speedRailColor = new Color(0.5f, 0.5f, 1);
        popAWheelieColor = new Color(0.2f, 1, 0.2f);
        ronnieRocketColor = new Color(0.9f, 1, 0);
        hackAShaqColor = new Color(1, 0.5f, 1);
        humanHelicopterColor = new Color(1, 0.8f, 1);
        // The only color with alpha below 1, so the locked entry is drawn half transparent.
        secretGameColor = new Color(0.8f, 1, 1, 0.5f);

        currentGame = "Speed Rail";
        gameText.color = speedRailColor;
        gameText.text = currentGame;
        // The 10 here is the same threshold the arrow handlers use to unlock Human Helicopter.
        diamondsCollectedText.text = "Diamonds Collected: " + YouOnCycle.totalDiamonds + "/" + 10;
    }

    /// <summary>
    /// Steps forward through Speed Rail, Pop A Wheelie, Ronnie Rocket, Hack-a-Shaq, Scooter
    /// Madness, Human Helicopter, then wraps to Speed Rail.
    /// </summary>
    public void RightArrowButton() {
        if (currentGame == "Speed Rail") {
            currentGame = "Pop A Wheelie";
            gameText.color = popAWheelieColor;
        } else if (currentGame == "Pop A Wheelie") {
            currentGame = "Ronnie Rocket";
            gameText.color = ronnieRocketColor;
        } else if (currentGame == "Ronnie Rocket") {
            currentGame = "Hack-a-\nShaq";
            gameText.color = hackAShaqColor;
        } else if (currentGame == "Hack-a-\nShaq") {
            currentGame = "Scooter Madness";
            gameText.color = scooterMadnessColor;
        } else if (currentGame == "Scooter Madness") {
            currentGame = "Human Helicopter";
            gameText.color = humanHelicopterColor;
        } else if (currentGame == "Human Helicopter" || currentGame == "Secret Game") {
            currentGame = "Speed Rail";
            gameText.color = speedRailColor;
			goButton.interactable = true;
			diamonds.SetActive(false);
        } 

        // The lock check runs after the step. With 7 diamonds, pressing right from Scooter Madness
        // lands on Human Helicopter, which is then replaced by Secret Game.
        if (currentGame == "Human Helicopter" && YouOnCycle.totalDiamonds < 10) {
            currentGame = "Secret Game";
            goButton.interactable = false;
            diamonds.SetActive(true);
            gameText.color = secretGameColor;
        }

        gameText.text = currentGame;
    }

    /// <summary>
    /// Walks the same ring backwards, so Speed Rail wraps to Human Helicopter.
    /// </summary>
    public void LeftArrowButton() {
        if (currentGame == "Speed Rail") {
            currentGame = "Human Helicopter";
            gameText.color = humanHelicopterColor;
        } else if (currentGame == "Human Helicopter" || currentGame == "Secret Game") {
            currentGame = "Scooter Madness";
            gameText.color = scooterMadnessColor;
			goButton.interactable = true;
			diamonds.SetActive(false);
        } else if (currentGame == "Pop A Wheelie") {
            currentGame = "Speed Rail";
            gameText.color = speedRailColor;
        } else if (currentGame == "Ronnie Rocket") {
            currentGame = "Pop A Wheelie";
            gameText.color = popAWheelieColor;
        } else if (currentGame == "Hack-a-\nShaq") {
            currentGame = "Ronnie Rocket";
            gameText.color = ronnieRocketColor;
        } else if (currentGame == "Scooter Madness") {
            currentGame = "Hack-a-\nShaq";
            gameText.color = hackAShaqColor;
        }

        // The same lock check as in RightArrowButton, so reaching the slot from either direction
        // gives the same result.
        if (currentGame == "Human Helicopter" && YouOnCycle.totalDiamonds < 10) {
            currentGame = "Secret Game";
            goButton.interactable = false;
            diamonds.SetActive(true);
            gameText.color = secretGameColor;
        }

        gameText.text = currentGame;
    }

    /// <summary>
    /// Secret Game matches no branch, so nothing loads in that state. miniGamesMode is still set to
    /// true first.
    /// </summary>
    public void GoButton() {
		miniGamesMode = true;

        if (currentGame == "Speed Rail") {
            Application.LoadLevel("KickScooterRailChallengeScene");
        } else if (currentGame == "Pop A Wheelie") {
            Application.LoadLevel("BicycleWheelieChallengeScene");
        } else if (currentGame == "Ronnie Rocket") {
            Application.LoadLevel("StandingVehicleScene2");
        } else if (currentGame == "Hack-a-\nShaq") {
            Application.LoadLevel("WheelchairScene2");
        } else if (currentGame == "Scooter Madness") {
            Application.LoadLevel("ScooterScene2");
        } else if (currentGame == "Human Helicopter") {
            Application.LoadLevel("CopterScene");
        }
    }

    /// <summary>
    /// Leaves miniGamesMode unchanged.
    /// </summary>
    public void BackButton() {
        Application.LoadLevel("MainMenuScene");
    }

    /// <summary>
    /// Sets the flag before loading, so the scores scene can see that it came from mini-game mode.
    /// </summary>
    public void HighScoresButton() {
		miniGamesMode = true;
        Application.LoadLevel("ScoresScene");
    }
}
