/*
 * Runs the fruit store's buy dialogue. ButtonClick takes a fruit name, shows its price and stock,
 * and puts that fruit's sprite in the canvas's currentSelection image. It then opens the howMany
 * panel and hides the back sign. ArrowButton sets the quantity in fruitNumber, which
 * FruitStoreSceneCanvas displays every frame. CheckMarkButton buys that many of whichever fruit
 * the shown sprite identifies, charging MainScene.money and adding to that fruit's static stock
 * count. XMarkButton closes the panel, and the game is saved after each purchase attempt when the
 * main menu flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System; 

public class FruitStoreScene : MonoBehaviour {

	public FruitStoreSceneCanvas fruitStoreSceneCanvas;

	public GameObject howMany;

	/// <summary>
	/// Quantity to buy. ArrowButton keeps it at 0 or above but sets no upper limit. Nothing here
	/// resets it after a purchase, so the next fruit starts from the last amount.
	/// </summary>
	public int fruitNumber;

	/// <summary>
	/// Indexed by fruit: 0 apple, 1 banana, 2 lemon, 3 orange, 4 pear, 5 pineapple, 6 strawberry, 7
	/// watermelon. ButtonClick and CheckMarkButton must use the same indices, since the sprite is
	/// the only record of which fruit is selected.
	/// </summary>
	public Sprite[] fruitSprites;

	public GameObject backSignButton;

	DataPersistence dataPersistence;

	// Use this for initialization
	void Start () {
		if (MainMenuScene.mainMenuLoaded) {
			// Looked up only when MainMenuScene.mainMenuLoaded is set; CheckMarkButton saves under
			// the same condition.
			dataPersistence = GameObject.FindGameObjectWithTag("DataPersistence").GetComponent<DataPersistence>();
		}
	}

	/// <summary>
	/// fruit must match one of the eight names exactly, including case. Any other string leaves the
	/// texts and sprite as they were but still opens the quantity panel.
	/// </summary>
	public void ButtonClick(string fruit) {
		if (fruit == "Banana") {
			fruitStoreSceneCanvas.storekeeperText.text = "How many would you like, sir?\nEach banana costs $" + Math.Round(MainScene.bananaPrice, 2);
			fruitStoreSceneCanvas.currentSelection.sprite = fruitSprites[1];
			fruitStoreSceneCanvas.inStockText.text = "Bananas in stock: " + MainScene.bananasInStock;
		} else if (fruit == "Apple") {
			fruitStoreSceneCanvas.storekeeperText.text = "How many would you like, sir?\nEach apple costs $" + Math.Round(MainScene.applePrice, 2);
			fruitStoreSceneCanvas.currentSelection.sprite = fruitSprites[0];
			fruitStoreSceneCanvas.inStockText.text = "Apples in stock: " + MainScene.applesInStock;
		} else if (fruit == "Orange") {
			fruitStoreSceneCanvas.storekeeperText.text = "How many would you like, sir?\nEach orange costs $" + Math.Round(MainScene.orangePrice, 2);
			fruitStoreSceneCanvas.currentSelection.sprite = fruitSprites[3];
			fruitStoreSceneCanvas.inStockText.text = "Oranges in stock: " + MainScene.orangesInStock;
		} else if (fruit == "Pineapple") {
			fruitStoreSceneCanvas.storekeeperText.text = "How many would you like, sir?\nEach pineapple costs $" + Math.Round(MainScene.pineapplePrice, 2);
			fruitStoreSceneCanvas.currentSelection.sprite = fruitSprites[5];
			fruitStoreSceneCanvas.inStockText.text = "Pineapples in stock: " + MainScene.pineapplesInStock;
		} else if (fruit == "Watermelon") {
			fruitStoreSceneCanvas.storekeeperText.text = "How many would you like, sir?\nEach watermelon costs $" + Math.Round(MainScene.watermelonPrice, 2);
			fruitStoreSceneCanvas.currentSelection.sprite = fruitSprites[7];
			fruitStoreSceneCanvas.inStockText.text = "Watermelons in stock: " + MainScene.watermelonsInStock;
		} else if (fruit == "Lemon") {
			fruitStoreSceneCanvas.storekeeperText.text = "How many would you like, sir?\nEach lemon costs $" + Math.Round(MainScene.lemonPrice, 2);
			fruitStoreSceneCanvas.currentSelection.sprite = fruitSprites[2];
			fruitStoreSceneCanvas.inStockText.text = "Lemons in stock: " + MainScene.lemonsInStock;
		} else if (fruit == "Strawberry") {
			fruitStoreSceneCanvas.storekeeperText.text = "How many would you like, sir?\nEach strawberry costs $" + Math.Round(MainScene.strawberryPrice, 2);
			fruitStoreSceneCanvas.currentSelection.sprite = fruitSprites[6];
			fruitStoreSceneCanvas.inStockText.text = "Strawberries in stock: " + MainScene.strawberriesInStock;
		} else if (fruit == "Pear") {
			fruitStoreSceneCanvas.storekeeperText.text = "How many would you like, sir?\nEach pear costs $" + Math.Round(MainScene.pearPrice, 2);
			fruitStoreSceneCanvas.currentSelection.sprite = fruitSprites[4];
			fruitStoreSceneCanvas.inStockText.text = "Pears in stock: " + MainScene.pearsInStock;
		}
		backSignButton.SetActive (false);
		howMany.SetActive(true);
	}

	public void ArrowButton(string direction) {
		// Left stops at 0; any direction other than "Left" or "Right" does nothing.
		if (direction == "Left" && fruitNumber > 0) {
			fruitNumber--;
		} else if (direction == "Right") {
			fruitNumber++;
		}
	}

	/// <summary>
	/// The selected fruit is found by comparing the currentSelection sprite reference with each
	/// fruitSprites entry in turn. If two entries held the same sprite, the earlier branch here
	/// would win.
	/// </summary>
	public void CheckMarkButton() {
		if (fruitStoreSceneCanvas.currentSelection.sprite == fruitSprites[4]) {
			// Money must be strictly greater than the total. With pearPrice 0.5 and fruitNumber 4
			// the cost is 2, so a balance of exactly 2 is refused and 2.01 succeeds, leaving 0.01.
			if (MainScene.money > MainScene.pearPrice * fruitNumber) {
				MainScene.money = MainScene.money - (MainScene.pearPrice * fruitNumber);
				MainScene.pearsInStock = MainScene.pearsInStock + fruitNumber;
				fruitStoreSceneCanvas.inStockText.text = "Pears in stock: " + MainScene.pearsInStock;
				// A successful buy closes the quantity panel; a refused one leaves it open with
				// the storekeeper's message.
				XMarkButton ();
			} else {
				fruitStoreSceneCanvas.storekeeperText.text = "You don't have enough money, pal!";
			}
		} else if (fruitStoreSceneCanvas.currentSelection.sprite == fruitSprites[6]) {
			if (MainScene.money > MainScene.strawberryPrice * fruitNumber) {
				MainScene.money = MainScene.money - (MainScene.strawberryPrice * fruitNumber);
				MainScene.strawberriesInStock = MainScene.strawberriesInStock + fruitNumber;
				fruitStoreSceneCanvas.inStockText.text = "Strawberries in stock: " + MainScene.strawberriesInStock;
				XMarkButton ();
			} else {
				fruitStoreSceneCanvas.storekeeperText.text = "You don't have enough money, pal!";
			}
		} else if (fruitStoreSceneCanvas.currentSelection.sprite == fruitSprites[2]) {
			if (MainScene.money > MainScene.lemonPrice * fruitNumber) {
				MainScene.money = MainScene.money - (MainScene.lemonPrice * fruitNumber);
				MainScene.lemonsInStock = MainScene.lemonsInStock + fruitNumber;
				fruitStoreSceneCanvas.inStockText.text = "Lemons in stock: " + MainScene.lemonsInStock;
				XMarkButton ();
			} else {
				fruitStoreSceneCanvas.storekeeperText.text = "You don't have enough money, pal!";
			}
		} else if (fruitStoreSceneCanvas.currentSelection.sprite == fruitSprites[7]) {
			if (MainScene.money > MainScene.watermelonPrice * fruitNumber) {
				MainScene.money = MainScene.money - (MainScene.watermelonPrice * fruitNumber);
				MainScene.watermelonsInStock = MainScene.watermelonsInStock + fruitNumber;
				fruitStoreSceneCanvas.inStockText.text = "Watermelons in stock: " + MainScene.watermelonsInStock;
				XMarkButton ();
			} else {
				fruitStoreSceneCanvas.storekeeperText.text = "You don't have enough money, pal!";
			}
		} else if (fruitStoreSceneCanvas.currentSelection.sprite == fruitSprites[5]) {
			if (MainScene.money > MainScene.pineapplePrice * fruitNumber) {
				MainScene.money = MainScene.money - (MainScene.pineapplePrice * fruitNumber);
				MainScene.pineapplesInStock = MainScene.pineapplesInStock + fruitNumber;
				fruitStoreSceneCanvas.inStockText.text = "Pineapples in stock: " + MainScene.pineapplesInStock;
				XMarkButton ();
			} else {
				fruitStoreSceneCanvas.storekeeperText.text = "You don't have enough money, pal!";
			}
		} else if (fruitStoreSceneCanvas.currentSelection.sprite == fruitSprites[3]) {
			if (MainScene.money > MainScene.orangePrice * fruitNumber) {
				MainScene.money = MainScene.money - (MainScene.orangePrice * fruitNumber);
				MainScene.orangesInStock = MainScene.orangesInStock + fruitNumber;
				fruitStoreSceneCanvas.inStockText.text = "Oranges in stock: " + MainScene.orangesInStock;
				XMarkButton ();
			} else {
				fruitStoreSceneCanvas.storekeeperText.text = "You don't have enough money, pal!";
			}
		} else if (fruitStoreSceneCanvas.currentSelection.sprite == fruitSprites[0]) {
			if (MainScene.money > MainScene.applePrice * fruitNumber) {
				MainScene.money = MainScene.money - (MainScene.applePrice * fruitNumber);
				MainScene.applesInStock = MainScene.applesInStock + fruitNumber;
				fruitStoreSceneCanvas.inStockText.text = "Apples in stock: " + MainScene.applesInStock;
				XMarkButton ();
			} else {
				fruitStoreSceneCanvas.storekeeperText.text = "You don't have enough money, pal!";
			}
		} else if (fruitStoreSceneCanvas.currentSelection.sprite == fruitSprites[1]) {
			if (MainScene.money > MainScene.bananaPrice * fruitNumber) {
				MainScene.money = MainScene.money - (MainScene.bananaPrice * fruitNumber);
				MainScene.bananasInStock = MainScene.bananasInStock + fruitNumber;
				fruitStoreSceneCanvas.inStockText.text = "Bananas in stock: " + MainScene.bananasInStock;
				XMarkButton ();
			} else {
				fruitStoreSceneCanvas.storekeeperText.text = "You don't have enough money, pal!";
			}
		}
		// Runs after refused purchases too, saving whatever state MainScene now holds.
		if (MainMenuScene.mainMenuLoaded) {
			dataPersistence.SaveGame();
		}
	}

	public void BackSignButton() {
		Application.LoadLevel ("MainScene");
	}

	/// <summary>
	/// Reverses the panel switch made in ButtonClick; fruitNumber is left as it is.
	/// </summary>
	public void XMarkButton() {
		howMany.SetActive(false);
		backSignButton.SetActive(true);
	}

}
