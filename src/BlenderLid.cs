using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Lives on the blender's lid. The end of the lid's blending clip calls MakeJuice, which turns the
/// fruit in the blender into one juice and keeps it in the fridge.
/// </summary>
public class BlenderLid : MonoBehaviour {

	/// <summary>
	/// One blended juice, saved inside PlayerData. juiceMass is in quarter litres: one bottle and
	/// one sale each. Percentages run 0 to 100.
	/// </summary>
	[System.Serializable]
	public class Juices {
		public float juiceColorR;
		public float juiceColorG;
		public float juiceColorB;
		public float applePercentage;
		public float bananaPercentage;
		public float lemonPercentage;
		public float orangePercentage;
		public float pineapplePercentage;
		public float watermelonPercentage;
		public float strawberryPercentage;
		public float pearPercentage;
		public int juiceMass;
		public string nameOfJuice;
		public string consistsOf;

		public Juices (float juiceColorR, float juiceColorG, float juiceColorB, float applePercentage, float bananaPercentage,
			float lemonPercentage, float orangePercentage, float pineapplePercentage, float watermelonPercentage,
			float strawberryPercentage, float pearPercentage, int juiceMass, string nameOfJuice, string consistsOf) {
			this.juiceColorR = juiceColorR;
			this.juiceColorG = juiceColorG;
			this.juiceColorB = juiceColorB;
			this.applePercentage = applePercentage;
			this.bananaPercentage = bananaPercentage;
			this.lemonPercentage = lemonPercentage;
			this.orangePercentage = orangePercentage;
			this.pineapplePercentage = pineapplePercentage;
			this.watermelonPercentage = watermelonPercentage;
			this.strawberryPercentage = strawberryPercentage;
			this.pearPercentage = pearPercentage;
			this.juiceMass = juiceMass;
			this.nameOfJuice = nameOfJuice;
			this.consistsOf = consistsOf;
		}
	}

	public static List<Juices> juiceList = new List<Juices>();
	/// <summary>
	/// Units of juice held, and the free and total fridge room, all in quarter litres.
	/// </summary>
	public static int sumMass;
	public static int storageSpace = 5;
	public static int maxStorageSpace = 5;

	public KitchenScene kitchenScene;
	public Text juiceName;
	public int totalMass;
	public string consistsOfString;

	private DataPersistence dataPersistence;

	/// <summary>
	/// Fruit names in the order the percentages are kept; a name is also the start of its fruit
	/// object's name.
	/// </summary>
	private static readonly string[] fruitNames = { "Apple", "Banana", "Lemon", "Orange", "Pineapple", "Watermelon", "Strawberry", "Pear" };

	void Start () {
		if (MainMenuScene.mainMenuLoaded) {
			dataPersistence = GameObject.FindGameObjectWithTag("DataPersistence").GetComponent<DataPersistence>();
		}
	}

	/// <summary>
	/// Watermelons and pineapples count 4 units, the other fruits 2, as a rider's wish is counted.
	/// The colour is the unit-weighted mean of the fruits' colours; a juice bigger than the free
	/// room is not made.
	/// </summary>
	public void MakeJuice () {
		int[] counts = new int[fruitNames.Length];
		int[] units = new int[fruitNames.Length];
		float r = 0, g = 0, b = 0;
		int mass = 0;
		List<Draggable> blended = new List<Draggable>();
		foreach (Transform fruit in kitchenScene.inBlender) {
			Draggable draggable = fruit.GetComponent<Draggable>();
			int i = System.Array.FindIndex(fruitNames, n => fruit.name.StartsWith(n));
			int fruitMass = (i == 4 || i == 5) ? 4 : 2;
			counts[i]++;
			units[i] += fruitMass;
			mass += fruitMass;
			r += draggable.colors[0] * fruitMass;
			g += draggable.colors[1] * fruitMass;
			b += draggable.colors[2] * fruitMass;
			blended.Add(draggable);
		}
		kitchenScene.lidAnim.SetBool("Blending", false);
		if (mass > storageSpace) {
			juiceName.text = "Your fridge is full!";
			return;
		}

		// Largest share first; equal shares keep the order of fruitNames.
		List<int> order = new List<int>();
		for (int i = 0; i < fruitNames.Length; i++) {
			if (units[i] > 0) {
				order.Add(i);
			}
		}
		order.Sort((x, y) => units[y] != units[x] ? units[y] - units[x] : x - y);

		float[] percentages = new float[fruitNames.Length];
		string name = string.Empty;
		string contents = string.Empty;
		foreach (int i in order) {
			percentages[i] = units[i] * 100f / mass;
			name += (name.Length > 0 ? "-" : string.Empty) + fruitNames[i];
			contents += fruitNames[i] + ": " + System.Math.Round(percentages[i]) + "%, \n";
		}
		name += " Juice";

		juiceList.Add(new Juices(r / mass, g / mass, b / mass, percentages[0], percentages[1], percentages[2], percentages[3],
			percentages[4], percentages[5], percentages[6], percentages[7], mass, name, contents));
		sumMass += mass;
		storageSpace -= mass;

		MainScene.applesInStock -= counts[0];
		MainScene.bananasInStock -= counts[1];
		MainScene.lemonsInStock -= counts[2];
		MainScene.orangesInStock -= counts[3];
		MainScene.pineapplesInStock -= counts[4];
		MainScene.watermelonsInStock -= counts[5];
		MainScene.strawberriesInStock -= counts[6];
		MainScene.pearsInStock -= counts[7];
		kitchenScene.draggedApples -= counts[0];
		kitchenScene.draggedBananas -= counts[1];
		kitchenScene.draggedLemons -= counts[2];
		kitchenScene.draggedOranges -= counts[3];
		kitchenScene.draggedPineapples -= counts[4];
		kitchenScene.draggedWatermelons -= counts[5];
		kitchenScene.draggedStrawberries -= counts[6];
		kitchenScene.draggedPears -= counts[7];
		foreach (Draggable fruit in blended) {
			fruit.DestroyMe();
		}

		totalMass = mass;
		juiceName.text = name;
		consistsOfString = contents;

		if (MainMenuScene.mainMenuLoaded) {
			dataPersistence.SaveGame();
		}
	}
}
