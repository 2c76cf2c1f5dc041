/*
 * Shows and upgrades the player's fridge. Start rebuilds the screen from static state: it fills
 * bottle slots with the colours of stored juices, lists the juice names, and shows storage, money
 * and fridge level. UpgradeFrigeButton spends MainScene.money to raise fridgeCount by one level.
 * Each upgrade enables the next fridge object, adds 5 to BlenderLid.storageSpace and raises
 * maxStorageSpace. Saving goes through DataPersistence only when MainMenuScene.mainMenuLoaded is
 * set, the same flag that decides whether Start looks that reference up.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class FridgeScene : MonoBehaviour {

	/// <summary>
	/// Static, so the level survives scene loads. It runs from 1 to 4, and each value above 1 shows
	/// one more fridge object.
	/// </summary>
	public static int fridgeCount = 1;
	public Text storageText;

	public Transform bottles;
	public Transform bottles2;
	public Transform bottles3;
	public Transform bottles4;

	/// <summary>
	/// Working copy of the juice being bottled; its juiceMass counts down as bottles are filled.
	/// </summary>
	BlenderLid.Juices availableJuice;
	
	public Text juicesInFridgeText;
	/// <summary>
	/// Starts null and stays null when there are no juices, which is how Start decides to print
	/// "None".
	/// </summary>
	string juiceString;
	/// <summary>
	/// Index in BlenderLid.juiceList of the juice being bottled; it starts at 0 and moves on each
	/// time that juice's mass runs out.
	/// </summary>
	int juiceInt;

	public GameObject fridge2;
	public GameObject fridge3;
	public GameObject fridge4;
	public Text upgradeFridgeText;
	public GameObject messageText;
	public GameObject upgradeFridgeButton;
	public Text moneyText;

	public Text fridgeLevelText;

	DataPersistence dataPersistence;

	public AudioSource upgFridgeSound;


	void Start () {
		if (MainMenuScene.mainMenuLoaded) {
			dataPersistence = GameObject.FindGameObjectWithTag("DataPersistence").GetComponent<DataPersistence>();
		}
		moneyText.text = "Money:\n$" + Math.Round(MainScene.money, 2);
		// These are separate ifs, not else-ifs, so a higher level passes every lower check and the
		// last match sets the labels. At level 4 all three fridges are shown and the upgrade
		// button is hidden.
		if (fridgeCount > 1) {
			fridge2.SetActive(true);
			upgradeFridgeText.text = "Upgrade\nFridge\n($10)";
			fridgeLevelText.text = "Current Fridge Level: 2";
		} if (fridgeCount > 2) {
			fridge3.SetActive(true);
			upgradeFridgeText.text = "Upgrade\nFridge\n($15)";
			fridgeLevelText.text = "Current Fridge Level: 3";
		}
		if (fridgeCount > 3) {
			fridge4.SetActive(true);
			upgradeFridgeButton.SetActive(false);
			fridgeLevelText.text = "Current Fridge Level: 4";
		}

		// Each unit of juiceMass fills one bottle, walking the juice list in order and the bottle
		// groups of fridges 1 to 4 in turn; with juice masses 3 and 2, bottles 1-3 take the first
		// colour and 4-5 the second.
		if (BlenderLid.juiceList.Count > 0) {
			// A new Juices is built from the list entry, so decrementing its juiceMass below
			// leaves the stored juice untouched.
			availableJuice = new BlenderLid.Juices (BlenderLid.juiceList [0].juiceColorR, BlenderLid.juiceList [0].juiceColorG, 
				BlenderLid.juiceList [0].juiceColorB, 0, 0, 0, 0, 0, 0, 0, 0, BlenderLid.juiceList [0].juiceMass, string.Empty, string.Empty);

			foreach (Transform group in new Transform[] { bottles, bottles2, bottles3, bottles4 })
			foreach (Transform bottle in group) {
				if (availableJuice.juiceMass > 0) {
					bottle.transform.Find ("Content").GetComponent<Image> ().color = new Color (availableJuice.juiceColorR, availableJuice.juiceColorG, availableJuice.juiceColorB);
					bottle.gameObject.SetActive (true);
					availableJuice.juiceMass--;
				}
				// Once the list is used up no new juice is loaded, so the mass stays 0 and the
				// remaining bottles are skipped.
				if (availableJuice.juiceMass == 0) {
					juiceInt++;
					if (BlenderLid.juiceList.Count > juiceInt) {
						availableJuice = new BlenderLid.Juices (BlenderLid.juiceList [juiceInt].juiceColorR, BlenderLid.juiceList [juiceInt].juiceColorG, 
							BlenderLid.juiceList [juiceInt].juiceColorB, 0, 0, 0, 0, 0, 0, 0, 0, BlenderLid.juiceList [juiceInt].juiceMass, string.Empty, string.Empty);					
					}
				}
			}

			foreach (BlenderLid.Juices juices in BlenderLid.juiceList) {
				juiceString = juiceString + juices.nameOfJuice + ", ";
			}
			// Drops the trailing ", " left by the loop, turning "A, B, " into "A, B".
			juiceString = juiceString.Remove (juiceString.Length - 2);
		}
		// Shown values are divided by 4 and labelled as litres: a storageSpace of 10 shows as 2.5
		// L.
		storageText.text = "Current storage room: " + Math.Round(BlenderLid.storageSpace / 4f, 2) + " L / " + Math.Round(BlenderLid.maxStorageSpace / 4f,2) + " L";

		if (juiceString != null) {
			juicesInFridgeText.text = "Juices in fridge: " + juiceString;
		} else {
			juicesInFridgeText.text = "Juices in fridge: None";
		}

	}
	
	public void BackButton() {
		Application.LoadLevel ("KitchenScene");
	}

	public void UpgradeFrigeButton() {
		// Each upgrade costs 5 times the current level: $5 from 1, $10 from 2, $15 from 3.
		// maxStorageSpace becomes 10, 15 and 20. An unaffordable upgrade only shows messageText,
		// and fridgeCount 4 matches no branch.
		if (fridgeCount == 1) {
			// Money equal to the price is enough here.
			if (MainScene.money >= 5) {
				MainScene.money = MainScene.money - 5;
				fridge2.SetActive(true);
				fridgeCount = 2;
				upgradeFridgeText.text = "Upgrade\nFridge\n($10)";
				fridgeLevelText.text = "Current Fridge Level: 2";
				BlenderLid.storageSpace = BlenderLid.storageSpace + 5;
				BlenderLid.maxStorageSpace = 10;
				moneyText.text = "Money:\n$" + Math.Round(MainScene.money, 2);
				storageText.text = "Current storage room: " + Math.Round(BlenderLid.storageSpace / 4f, 2) + " L / " + Math.Round(BlenderLid.maxStorageSpace / 4f,2) + " L";
				upgFridgeSound.Play();
			} else {
				messageText.SetActive(true);
			}
		} else if (fridgeCount == 2) {
			if (MainScene.money >= 10) {
				MainScene.money = MainScene.money - 10;
				moneyText.text = "Money:\n$" + Math.Round(MainScene.money, 2);
				fridge3.SetActive(true);
				fridgeCount = 3;
				upgradeFridgeText.text = "Upgrade\nFridge\n($15)";
				fridgeLevelText.text = "Current Fridge Level: 3";
				BlenderLid.storageSpace = BlenderLid.storageSpace + 5;
				BlenderLid.maxStorageSpace = 15;
				storageText.text = "Current storage room: " + Math.Round(BlenderLid.storageSpace / 4f, 2) + " L / " + Math.Round(BlenderLid.maxStorageSpace / 4f,2) + " L";
				upgFridgeSound.Play();
			} else {
				messageText.SetActive(true);
			}
		} else if (fridgeCount == 3) {
			if (MainScene.money >= 15) {
				MainScene.money = MainScene.money - 15;
				moneyText.text = "Money:\n$" + Math.Round(MainScene.money, 2);
				fridge4.SetActive(true);
				fridgeCount = 4;
				upgradeFridgeButton.SetActive(false);
				BlenderLid.storageSpace = BlenderLid.storageSpace + 5;
				BlenderLid.maxStorageSpace = 20;
				fridgeLevelText.text = "Current Fridge Level: 4";
				storageText.text = "Current storage room: " + Math.Round(BlenderLid.storageSpace / 4f, 2) + " L / " + Math.Round(BlenderLid.maxStorageSpace / 4f,2) + " L";
				upgFridgeSound.Play();
			} else {
				messageText.SetActive(true);
			}
		}
		// Runs after every press, including refused ones.
		if (MainMenuScene.mainMenuLoaded) {
			dataPersistence.SaveGame();
		}
	}
}
