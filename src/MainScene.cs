/*
 * Holds the game's shared economy in statics that persist across scene loads: money, which starts
 * at 4, plus fruit prices and stock counts. On wake it saves through DataPersistence once the main
 * menu has run, and it sets prices once per run. ButtonClick routes to scenes and only opens the
 * selling scene when there is juice to sell.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainScene : MonoBehaviour {
	
	public static float orangePrice;
	public static float pineapplePrice;
	public static float applePrice; 
	public static float bananaPrice;
	public static float pearPrice;
	public static float strawberryPrice;
	public static float lemonPrice;
	public static float watermelonPrice;

	public static float money = 4f;
	public static int orangesInStock;
	public static int pineapplesInStock;
	public static int applesInStock;
	public static int bananasInStock;
	public static int pearsInStock;
	public static int strawberriesInStock;
	public static int lemonsInStock;
	public static int watermelonsInStock;

	public Text makeSomeJuiceText;
	public static bool instructionsShown;


	private DataPersistence dataPersistence;
	public static bool firstLoad = true;
	// Use this for initialization
	void Awake () {
		// The DataPersistence object is looked up by tag only here, so when mainMenuLoaded is
		// false, no lookup or save happens.
		if (MainMenuScene.mainMenuLoaded) {
			dataPersistence = GameObject.FindGameObjectWithTag ("DataPersistence").GetComponent<DataPersistence> ();
			dataPersistence.SaveGame ();
		}

		if (firstLoad) {
			// Pineapple and watermelon cost 3 to 5, strawberries 0.38 to 0.63, and the other
			// fruits 0.75 to 1.25. Clearing firstLoad keeps later visits from rerolling these
			// prices.
			orangePrice = Random.Range (0.75f, 1.25f);
			pineapplePrice = Random.Range (3f, 5f);
			applePrice = Random.Range (0.75f, 1.25f);
			bananaPrice = Random.Range (0.75f, 1.25f);
			pearPrice = Random.Range (0.75f, 1.25f);
			strawberryPrice = Random.Range (0.38f, 0.63f);
			lemonPrice = Random.Range (0.75f, 1.25f);
			watermelonPrice = Random.Range (3f, 5f);
			firstLoad = false;
		}
	}

	public void ButtonClick (string scene){
		if (scene == "SellingScene") {
			if (BlenderLid.juiceList.Count > 0) {
				if (instructionsShown)
					Application.LoadLevel (scene);
				else {
					instructionsShown = true;
					Application.LoadLevel ("SellInstructions");
				}
			} else {
				makeSomeJuiceText.enabled = true;
			}
		}
		else
			Application.LoadLevel (scene);
	}
}
