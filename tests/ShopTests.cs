/*
 * Tests the fruit store, the fridge and the vehicle store by building each scene's components by
 * hand, loading the scene and driving its button handlers directly. The checks run on label text,
 * active flags and the static money and stock fields these scenes share. Each fact sets those
 * statics before `Load` and then runs `Engine.Frame()` so the scene's start-up code fills its
 * labels before anything is asserted. The vehicle test also reloads a second scene to check that
 * the colours of the bought bicycle carry across.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 4, 6 and 7: the fruit store, the fridge and the vehicle store.</summary>
public class ShopTests : GameTest
{
    FruitStoreScene fruitStore;
    FruitStoreSceneCanvas labels;

    /// <summary>
    /// Links the store and its canvas in both directions, because each holds a reference to the
    /// other. It also gives the store eight fruit sprites; the Apple selection shows the first one.
    /// </summary>
    void BuildFruitStore()
    {
        fruitStore = Wire(Add<FruitStoreScene>());
        fruitStore.fruitStoreSceneCanvas = labels = Wire(Add<FruitStoreSceneCanvas>());
        labels.fruitStoreScene = fruitStore;
        fruitStore.fruitSprites = Sprites(8);
    }

    [Fact]
    public void FruitStoreSellsWhatTheMoneyCovers()
    {
        // With the $4 the money label shows, three apples at $1 leave $1. That $1 is then too
        // little for one watermelon at $3.5.
        MainScene.applePrice = 1;
        MainScene.watermelonPrice = 3.5f;
        MainScene.pearsInStock = 2;
        Load("FruitStoreScene", () =>
        {
            BuildFruitStore();
            // Turned on here so the test can see that choosing a fruit hides the back sign and
            // that a finished purchase brings it back.
            fruitStore.backSignButton.SetActive(true);
        });
        Engine.Frame();
        Assert.Equal(("$1", "$3.5", "Total fruits in stock: 2", "Money: $4"), (labels.applePrice.text, labels.watermelonPrice.text, labels.inStockText.text, labels.moneyText.text));

        fruitStore.ButtonClick("Apple");
        Assert.Equal("How many would you like, sir?\nEach apple costs $1", labels.storekeeperText.text);
        Assert.Same(fruitStore.fruitSprites[0], labels.currentSelection.sprite);
        Assert.True(fruitStore.howMany.activeSelf);
        Assert.False(fruitStore.backSignButton.activeSelf);
        // Each right arrow adds one to the count, so three clicks give the "3" shown after the
        // next frame.
        for (int i = 0; i < 3; i++) fruitStore.ArrowButton("Right");
        Engine.Frame();
        Assert.Equal("3", labels.numberText.text);
        fruitStore.CheckMarkButton();
        Assert.Equal((1f, 3, "Apples in stock: 3"), (MainScene.money, MainScene.applesInStock, labels.inStockText.text));
        Assert.False(fruitStore.howMany.activeSelf);
        Assert.True(fruitStore.backSignButton.activeSelf);

        fruitStore.ButtonClick("Watermelon");
        // A failed purchase leaves the how-many panel open and changes neither the money nor the
        // stock.
        fruitStore.CheckMarkButton();
        Assert.Equal("You don't have enough money, pal!", labels.storekeeperText.text);
        Assert.Equal((1f, 0), (MainScene.money, MainScene.watermelonsInStock));
        Assert.True(fruitStore.howMany.activeSelf);

        fruitStore.BackSignButton();
        Assert.Equal("MainScene", Application.loadedLevelName);
    }

    /// <summary>
    /// A cost equal to the money on hand is refused: with $1 and an apple at $1, the count of one
    /// is not bought. The left arrow then stops at zero instead of going negative.
    /// </summary>
    [Fact]
    public void FruitStoreRefusesExactlyThePriceAndStopsAtZero()
    {
        MainScene.money = 1;
        MainScene.applePrice = 1;
        Load("FruitStoreScene", BuildFruitStore);
        fruitStore.ButtonClick("Apple");
        fruitStore.ArrowButton("Right");
        fruitStore.CheckMarkButton();
        Assert.Equal("You don't have enough money, pal!", labels.storekeeperText.text);
        Assert.Equal(0, MainScene.applesInStock);
        fruitStore.ArrowButton("Left");
        fruitStore.ArrowButton("Left");
        Assert.Equal(0, fruitStore.fruitNumber);
        // The X mark closes the how-many panel without buying anything.
        fruitStore.XMarkButton();
        Assert.False(fruitStore.howMany.activeSelf);
    }

    FridgeScene fridge;

    /// <summary>
    /// Fills each of the two fridges' groups with five hidden bottles, each with a "Content" image.
    /// The scene shows and tints as many of these as the stored juices need.
    /// </summary>
    void BuildFridge()
    {
        fridge = Wire(Add<FridgeScene>());
        foreach (Transform group in new[] { fridge.bottles, fridge.bottles2 })
            for (int i = 0; i < 5; i++)
            {
                GameObject bottle = Go("Bottle", group);
                bottle.SetActive(false);
                Add<Image>("Content", bottle.transform);
            }
    }

    [Fact]
    public void FridgeShowsEachJuiceAndSellsThreeUpgrades()
    {
        // The first three bottles are expected in orange for the apple juice, and the two after
        // them in green for the pear juice.
        BlenderLid.juiceList.Add(Juice("Apple Juice", 3));
        BlenderLid.juiceList.Add(new BlenderLid.Juices(0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 100, 2, "Pear Juice", "Pear: 100%, \n"));
        BlenderLid.storageSpace = 0;
        MainScene.money = 31;
        Fridge door = null;
        Load("FridgeScene", () =>
        {
            BuildFridge();
            door = Go("Fridge").AddComponent<Fridge>();
            door.gameObject.AddComponent<Animator>();
        });
        Engine.Frame();
        // Entering the scene fires the door animator's "ShowFridge" trigger exactly once.
        Assert.Equal("ShowFridge", Assert.Single(door.GetComponent<Animator>().triggers));
        int n = 0;
        foreach (Transform bottle in fridge.bottles)
        {
            Assert.True(bottle.gameObject.activeSelf);
            Assert.Equal(n++ < 3 ? new Color(1, 0.5f, 0) : new Color(0, 1, 0), bottle.Find("Content").GetComponent<Image>().color);
        }
        Assert.Equal("Juices in fridge: Apple Juice, Pear Juice", fridge.juicesInFridgeText.text);
        Assert.Equal("Current storage room: 0 L / 1.25 L", fridge.storageText.text);

        // Upgrades cost $5, $10 and $15, so $31 goes to $26, then $16, then $1. Each upgrade
        // raises the fridge count by one and the shown capacity by 1.25 L.
        fridge.UpgradeFrigeButton();
        Assert.Equal((26f, 2, "Upgrade\nFridge\n($10)"), (MainScene.money, FridgeScene.fridgeCount, fridge.upgradeFridgeText.text));
        Assert.True(fridge.fridge2.activeSelf);
        Assert.Equal("Current storage room: 1.25 L / 2.5 L", fridge.storageText.text);
        fridge.UpgradeFrigeButton();
        Assert.Equal((16f, 3, "Upgrade\nFridge\n($15)"), (MainScene.money, FridgeScene.fridgeCount, fridge.upgradeFridgeText.text));
        Assert.Equal("Current storage room: 2.5 L / 3.75 L", fridge.storageText.text);
        // The third upgrade is bought with the button forced visible, so that the test can check
        // the purchase hides it once level 4 is reached.
        fridge.upgradeFridgeButton.SetActive(true);
        fridge.UpgradeFrigeButton();
        Assert.Equal((1f, 4, "Current Fridge Level: 4"), (MainScene.money, FridgeScene.fridgeCount, fridge.fridgeLevelText.text));
        Assert.False(fridge.upgradeFridgeButton.activeSelf);
        Assert.Equal("Current storage room: 3.75 L / 5 L", fridge.storageText.text);
        Assert.Equal("Money:\n$1", fridge.moneyText.text);

        // Juice past the first fridge's five bottles goes on in the second fridge's group.
        BlenderLid.juiceList.Add(new BlenderLid.Juices(0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 100, 2, "Pear Juice", "Pear: 100%, \n"));
        // Reloading the scene rebuilds the bottles from the longer juice list. The added juice is
        // expected on the first two bottles of the second group, in blue.
        Application.LoadLevel("FridgeScene");
        Engine.Frame();
        n = 0;
        foreach (Transform bottle in fridge.bottles2)
        {
            Assert.Equal(n < 2, bottle.gameObject.activeSelf);
            if (n++ < 2) Assert.Equal(new Color(0, 0, 1), bottle.Find("Content").GetComponent<Image>().color);
        }

        fridge.BackButton();
        Assert.Equal("KitchenScene", Application.loadedLevelName);
    }

    /// <summary>
    /// With $4 the $5 upgrade is refused: the message shows, and the money, the fridge count and
    /// the maximum storage stay as they were.
    /// </summary>
    [Fact]
    public void FridgeWithoutMoneyOrJuiceSaysSoAndShowsTheLevelOnEntry()
    {
        Load("FridgeScene", BuildFridge);
        Engine.Frame();
        Assert.Equal("Juices in fridge: None", fridge.juicesInFridgeText.text);
        fridge.UpgradeFrigeButton();
        Assert.True(fridge.messageText.activeSelf);
        Assert.Equal((4f, 1, 5), (MainScene.money, FridgeScene.fridgeCount, BlenderLid.maxStorageSpace));

        // Setting the static count and reloading checks that entering the scene shows one fridge
        // object per level and prices the next upgrade from that level.
        FridgeScene.fridgeCount = 3;
        Application.LoadLevel("FridgeScene");
        Engine.Frame();
        Assert.True(fridge.fridge2.activeSelf && fridge.fridge3.activeSelf);
        Assert.False(fridge.fridge4.activeSelf);
        Assert.Equal(("Upgrade\nFridge\n($15)", "Current Fridge Level: 3"), (fridge.upgradeFridgeText.text, fridge.fridgeLevelText.text));
    }

    [Fact]
    public void VehicleStoreRingsRecoloursAndSellsEachVehicleOnce()
    {
        MainMenuScene.mainMenuLoaded = true;
        // Persistence is built so that buying a vehicle writes the save file checked below.
        Engine.Build(() => Persistence());
        MainScene.money = 12;
        VehicleStoreScene store = null;
        Load("VehicleStoreScene", () =>
        {
            store = Wire(Add<VehicleStoreScene>());
            store.kickScooterInStore = Wire(Add<KickScooterInStore>());
            store.bicycleInStore = Wire(Add<BicycleInStore>());
            store.standingVehicleInStore = Wire(Add<StandingVehicleInStore>());
            store.wheelchairInStore = Wire(Add<WheelchairInStore>());
            store.scooterInStore = Wire(Add<ScooterInStore>());
        });
        Engine.Frame();
        Assert.Equal("Money: $12", store.moneyText.text);
        // The right arrow runs through the vehicles in price order and wraps from the $25 scooter
        // back to the $5 kick scooter. The left arrow walks the same ring the other way.
        foreach (string name in new[] { "Bicycle ($10)", "Standing Vehicle ($15)", "Wheelchair ($20)", "Scooter ($25)", "Kick Scooter ($5)" })
        {
            store.RightArrow();
            Assert.Equal(name, store.vehicleText.text);
        }
        foreach (string name in new[] { "Scooter ($25)", "Wheelchair ($20)", "Standing Vehicle ($15)", "Bicycle ($10)" })
        {
            store.LeftArrow();
            Assert.Equal(name, store.vehicleText.text);
        }
        Assert.True(store.bicycleInStore.gameObject.activeSelf);
        Assert.False(store.kickScooterInStore.gameObject.activeSelf);

        BicycleInStore bicycle = store.bicycleInStore;
        Color seat = bicycle.seat.color, handle = store.kickScooterInStore.handle.color;
        // Only the vehicle on display is recoloured, so the hidden kick scooter's handle keeps its
        // colour. The seat shadow's green is the seat's green less 0.15, and both pedals get one
        // colour.
        store.NewRandomColors();
        Assert.NotEqual(seat, bicycle.seat.color);
        Assert.Equal(handle, store.kickScooterInStore.handle.color);
        Assert.Equal(bicycle.seat.color.g - 0.15f, bicycle.seatShadow.color.g, 5);
        Assert.Equal(bicycle.frontPedal.color, bicycle.backPedal.color);

        // $12 minus the $10 bicycle leaves $2. A second purchase of the same vehicle is refused in
        // red and costs nothing.
        store.BuyButton();
        Assert.Equal(("You bought a Bicycle!", "Money: $2", 2f), (store.messageText.text, store.moneyText.text, MainScene.money));
        Assert.True(VehicleStoreScene.hasBicycle);
        Assert.True(File.Exists(saveFile));
        store.BuyButton();
        Assert.Equal(("You already have a Bicycle!", 2f), (store.messageText.text, MainScene.money));
        Assert.Equal(Color.red, store.messageText.color);
        MainScene.money = 4;
        // One left arrow from the bicycle reaches the $5 kick scooter, which $4 can't buy.
        store.LeftArrow();
        store.BuyButton();
        Assert.Equal("You can't afford a Kick Scooter!", store.messageText.text);
        Assert.False(VehicleStoreScene.hasKickScooter);

        // The bicycle in Pop A Wheelie wears the colours it was bought in.
        YouOnCycle you = null;
        Load("BicycleWheelieChallengeScene", () => you = Cycle());
        Engine.Frame();
        // The wheelie scene's bicycle takes its colours from the one bought. Since the store's
        // pedals share one colour, the front pedal matches the rider's back pedal.
        Assert.Equal((bicycle.seat.color, bicycle.cycleBodyShadow.color), (you.seat.color, you.cycleBodyShadow.color));
        Assert.Equal(bicycle.frontPedal.color, you.backPedal.color);
        store.BackButton();
        Assert.Equal("MainScene", Application.loadedLevelName);
    }
}
