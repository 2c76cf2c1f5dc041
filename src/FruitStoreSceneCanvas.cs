/*
 * Holds the fruit store's UI references. Start writes each price label once, along with the total
 * stock across all eight fruits. Update refreshes the money and the quantity from
 * fruitStoreScene.fruitNumber every frame, so purchases and arrow presses show without further
 * calls.
 */
using UnityEngine;
using System; 
using UnityEngine.UI;

public class FruitStoreSceneCanvas : MonoBehaviour {

	public Text storekeeperText;
	public Text numberText;
	public FruitStoreScene fruitStoreScene;
	public Text bananaPrice; 
	public Text pineapplePrice; 
	public Text applePrice; 
	public Text orangePrice; 
	public Text pearPrice; 
	public Text lemonPrice; 
	public Text strawberryPrice; 
	public Text watermelonPrice;
	public Text moneyText;
	public Image currentSelection;
	public Text inStockText;

	private int totalStock;

	void Start () {
		bananaPrice.text = "$" + Math.Round(MainScene.bananaPrice, 2);
		pineapplePrice.text = "$" + Math.Round(MainScene.pineapplePrice, 2);
		applePrice.text = "$" + Math.Round(MainScene.applePrice, 2);
		orangePrice.text = "$" + Math.Round(MainScene.orangePrice, 2);
		pearPrice.text = "$" + Math.Round(MainScene.pearPrice, 2);
		lemonPrice.text = "$" + Math.Round(MainScene.lemonPrice, 2);
		strawberryPrice.text = "$" + Math.Round(MainScene.strawberryPrice, 2);
		watermelonPrice.text = "$" + Math.Round(MainScene.watermelonPrice, 2);

		// Counted once at Start and never refreshed; FruitStoreScene replaces this text with one
		// fruit's stock as soon as a fruit is picked.
		totalStock = MainScene.applesInStock + MainScene.bananasInStock + MainScene.pearsInStock + MainScene.orangesInStock +
			MainScene.pineapplesInStock + MainScene.strawberriesInStock + MainScene.watermelonsInStock + MainScene.lemonsInStock;
		
		inStockText.text = "Total fruits in stock: " + totalStock;
	}

	void Update () {
		moneyText.text = "Money: $" + Math.Round(MainScene.money, 2);
		numberText.text = "" + fruitStoreScene.fruitNumber;
	}


}
