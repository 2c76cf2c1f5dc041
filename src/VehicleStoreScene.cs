/*
 * Runs a store screen where the player cycles through five vehicles and can buy each one at most
 * once. The string currentType records which vehicle is shown. The arrow methods hide the current
 * showroom object, show its neighbour in a fixed ring, and relabel it with its price. BuyButton
 * checks the static ownership flag and the shared MainScene.money, takes the price, calls
 * TransferColors on the shown vehicle and plays a sound. Saving runs only when
 * MainMenuScene.mainMenuLoaded is true, the same condition under which Start looks up the
 * DataPersistence object.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class VehicleStoreScene : MonoBehaviour {

	public KickScooterInStore kickScooterInStore;
	public BicycleInStore bicycleInStore;
	public StandingVehicleInStore standingVehicleInStore;
	public WheelchairInStore wheelchairInStore;
	public ScooterInStore scooterInStore;

	/// <summary>
	/// Prices are in whole dollars. Each is subtracted from MainScene.money on purchase and shown
	/// in the label, for example "Bicycle ($10)".
	/// </summary>
	int kickScooterPrice = 5;
	int bicyclePrice = 10;
	int standingVehiclePrice = 15;
	int wheelchairPrice = 20;
	int scooterPrice = 25;

	/// <summary>
	/// These flags are static, so ownership belongs to the type rather than to this scene instance
	/// and stays set when the store is loaded again in the same run. BuyButton reads them to refuse
	/// a second purchase.
	/// </summary>
	public static bool hasKickScooter;
	public static bool hasBicycle;
	public static bool hasStandingVehicle;
	public static bool hasWheelchair;
	public static bool hasScooter;

	/// <summary>
	/// This selects which showroom object the arrows switch away from and what BuyButton and
	/// NewRandomColors act on. Only the five literal strings below match anything. It starts at
	/// KickScooter, so the arrows assume the kick scooter object is the active one when the scene
	/// opens.
	/// </summary>
	string currentType = "KickScooter";

	public Text moneyText;
	public Text messageText;
	public Text vehicleText;

	public AudioSource purchaseAudio;
	public AudioSource errorAudio;


	/// <summary>
	/// This is assigned only when the main menu flag is set, and otherwise stays null. BuyButton
	/// guards its save call with the same flag.
	/// </summary>
	DataPersistence dataPersistence;

	// Use this for initialization
	void Start () {

		// When the flag is false the tagged lookup is skipped entirely, so no object tagged
		// DataPersistence is needed in that case.
		if (MainMenuScene.mainMenuLoaded) {
			dataPersistence = GameObject.FindGameObjectWithTag("DataPersistence").GetComponent<DataPersistence>();
		}

		// The amount is rounded to two decimals for display, so 3.14159 shows as "Money: $3.14"
		// and 12.5 shows as "Money: $12.5".
		moneyText.text = "Money: $" + Math.Round (MainScene.money, 2);
	
	}







	/// <summary>
	/// This asks only the displayed vehicle to pick new colors. The checks are separate ifs, but at
	/// most one can match because currentType holds a single value.
	/// </summary>
	public void NewRandomColors()
	{
		if (currentType == "KickScooter") {
			kickScooterInStore.GetColors ();
		}
		if (currentType == "Bicycle") {
			bicycleInStore.GetColors ();
		}
		if (currentType == "StandingVehicle") {
			standingVehicleInStore.GetColors ();
		}

		if (currentType == "Wheelchair") {
			wheelchairInStore.GetColors ();
		}
		if (currentType == "Scooter") {
			scooterInStore.GetColors ();
		}
	
	}



	/// <summary>
	/// This advances the ring KickScooter, Bicycle, StandingVehicle, Wheelchair, Scooter and back
	/// to KickScooter. The else-if chain is needed: with plain ifs, each branch would match the
	/// value the previous branch just set, and one press would run through every vehicle.
	/// </summary>
	public void RightArrow()
	{
		if (currentType == "KickScooter") {
			kickScooterInStore.gameObject.SetActive (false);
			bicycleInStore.gameObject.SetActive (true);
			currentType = "Bicycle";
			vehicleText.text = "Bicycle ($" + bicyclePrice + ")";
		}

		else if (currentType == "Bicycle") {
			bicycleInStore.gameObject.SetActive (false);
			standingVehicleInStore.gameObject.SetActive (true);
			currentType = "StandingVehicle";
			vehicleText.text = "Standing Vehicle ($" + standingVehiclePrice + ")";


		}
		
		else if (currentType == "StandingVehicle") {
			standingVehicleInStore.gameObject.SetActive (false);
			wheelchairInStore.gameObject.SetActive (true);
			currentType = "Wheelchair";
			vehicleText.text = "Wheelchair ($" + wheelchairPrice + ")";
		}
		
		else if (currentType == "Wheelchair") {
			wheelchairInStore.gameObject.SetActive (false);
			scooterInStore.gameObject.SetActive (true);
			currentType = "Scooter";
			vehicleText.text = "Scooter ($" + scooterPrice + ")";
		}
		
		else if (currentType == "Scooter") {
			scooterInStore.gameObject.SetActive (false);
			kickScooterInStore.gameObject.SetActive (true);
			currentType = "KickScooter";
			vehicleText.text = "Kick Scooter ($" + kickScooterPrice + ")";
		}
		
		
	}


	/// <summary>
	/// This walks the same ring in reverse, so KickScooter wraps to Scooter and Bicycle goes back
	/// to KickScooter.
	/// </summary>
	public void LeftArrow()
	{
		if (currentType == "KickScooter") {
			kickScooterInStore.gameObject.SetActive (false);
			scooterInStore.gameObject.SetActive (true);
			currentType = "Scooter";
			vehicleText.text = "Scooter ($" + scooterPrice + ")";
		}
		
		else if (currentType == "Bicycle") {
			bicycleInStore.gameObject.SetActive (false);
			kickScooterInStore.gameObject.SetActive (true);
			currentType = "KickScooter";
			vehicleText.text = "Kick Scooter ($" + kickScooterPrice + ")";
		}
		
		else if (currentType == "StandingVehicle") {
			standingVehicleInStore.gameObject.SetActive (false);
			bicycleInStore.gameObject.SetActive (true);
			currentType = "Bicycle";
			vehicleText.text = "Bicycle ($" + bicyclePrice + ")";

		}
		
		else if (currentType == "Wheelchair") {
			wheelchairInStore.gameObject.SetActive (false);
			standingVehicleInStore.gameObject.SetActive (true);
			currentType = "StandingVehicle";
			vehicleText.text = "Standing Vehicle ($" + standingVehiclePrice + ")";
		}
		
		else if (currentType == "Scooter") {
			scooterInStore.gameObject.SetActive (false);
			wheelchairInStore.gameObject.SetActive (true);
			currentType = "Wheelchair";
			vehicleText.text = "Wheelchair ($" + wheelchairPrice + ")";
		}
		
		
	}
	
	/// <summary>
	/// This loads the scene named MainScene and saves nothing itself. Purchases were already saved
	/// in BuyButton when persistence is active.
	/// </summary>
	public void BackButton()
	{
		Application.LoadLevel ("MainScene");
	}




	/// <summary>
	/// For the shown vehicle, a purchase succeeds only if it is not yet owned and the money covers
	/// the price. Equal money is enough, so 10 buys the bicycle and leaves 0. Success marks the
	/// vehicle owned, subtracts the price, refreshes the money text, transfers colors and plays the
	/// purchase sound. Failure shows a red message and plays the error sound.
	/// </summary>
	public void BuyButton()
	{
		if (currentType == "KickScooter") {
			if (!hasKickScooter) {
				if (MainScene.money >= kickScooterPrice) {
					hasKickScooter = true;
					messageText.color = Color.blue;
					messageText.text = "You bought a Kick Scooter!";
					MainScene.money -= kickScooterPrice;
					moneyText.text = "Money: $" + Math.Round (MainScene.money, 2);
					kickScooterInStore.TransferColors ();
					purchaseAudio.Play ();
				} else{
					messageText.color = Color.red;
					messageText.text = "You can't afford a Kick Scooter!";
					errorAudio.Play ();
				}
			} else {
				messageText.color = Color.red;
				messageText.text = "You already have a Kick Scooter!";
				errorAudio.Play ();
			}
		}
		
		else if (currentType == "Bicycle") {
			if (!hasBicycle) {
				if (MainScene.money >= bicyclePrice) {
					hasBicycle = true;
					messageText.color = Color.blue;
					messageText.text = "You bought a Bicycle!";
					MainScene.money -= bicyclePrice;
					moneyText.text = "Money: $" + Math.Round (MainScene.money, 2);
					bicycleInStore.TransferColors ();
					purchaseAudio.Play ();
				} else{
					messageText.color = Color.red;
					messageText.text = "You can't afford a Bicycle!";
					errorAudio.Play ();
				}
			} else {
				messageText.color = Color.red;
				messageText.text = "You already have a Bicycle!";
				errorAudio.Play ();
			}
		}
		
		else if (currentType == "StandingVehicle") {
			if (!hasStandingVehicle) {
				if (MainScene.money >= standingVehiclePrice) {
					hasStandingVehicle = true;
					messageText.color = Color.blue;
					messageText.text = "You bought a Standing Vehicle!";
					MainScene.money -= standingVehiclePrice;
					moneyText.text = "Money: $" + Math.Round (MainScene.money, 2);
					standingVehicleInStore.TransferColors ();
					purchaseAudio.Play ();
				} else{
					messageText.color = Color.red;
					messageText.text = "You can't afford a Standing Vehicle!";
					errorAudio.Play ();
				}
			} else {
				messageText.color = Color.red;
				messageText.text = "You already have a Standing Vehicle!";
				errorAudio.Play ();
			}
		}
		
		else if (currentType == "Wheelchair") {
			if (!hasWheelchair) {
				if (MainScene.money >= wheelchairPrice) {
					hasWheelchair = true;
					messageText.color = Color.blue;
					messageText.text = "You bought a wheelchair!";
					MainScene.money -= wheelchairPrice;
					moneyText.text = "Money: $" + Math.Round (MainScene.money, 2);
					wheelchairInStore.TransferColors ();
					purchaseAudio.Play ();
				} else{
					messageText.color = Color.red;
					messageText.text = "You can't afford a wheelchair!";
					errorAudio.Play ();
				}
			} else {
				messageText.color = Color.red;
				messageText.text = "You already have a wheelchair!";
				errorAudio.Play ();
			}
		}
		
		else if (currentType == "Scooter") {
			if (!hasScooter) {
				if (MainScene.money >= scooterPrice) {
					hasScooter = true;
					messageText.color = Color.blue;
					messageText.text = "You bought a scooter!";
					MainScene.money -= scooterPrice;
					moneyText.text = "Money: $" + Math.Round (MainScene.money, 2);
					scooterInStore.TransferColors ();
					purchaseAudio.Play ();
				} else{
					messageText.color = Color.red;
					messageText.text = "You can't afford a scooter!";
					errorAudio.Play ();
				}
			} else {
				messageText.color = Color.red;
				messageText.text = "You already have a scooter!";
				errorAudio.Play ();
			}
		}

		// The save runs after every press, including refused ones, but only under the flag that
		// let Start assign dataPersistence. Without that flag the field is still null.
		if (MainMenuScene.mainMenuLoaded) {
			dataPersistence.SaveGame();
		}

	}




}
