/*
 * Checks the main menu, the save file kept by DataPersistence, and the main scene's prices and
 * buttons. BuildMenu sets up the menu with a rider prefab, DataPersistence, and a tagged restart
 * button and text; each MainMenuScene load re-runs it. Saved values are written with
 * DataPersistence.instance.SaveGame and read back two ways. One is ContinueGameButton. The other
 * is building a new DataPersistence after NewRun, which resets the statics as a fresh start would.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1 to 3: the main menu, the save file and the main scene.</summary>
public class MenuTests : GameTest
{
    MainMenuScene menu;
    GameObject restartButton;
    Text restartText;

    void BuildMenu()
    {
        Add<Camera>("Main Camera", null, "MainCamera");
        Persistence();
        menu = Wire(Add<MainMenuScene>());
        menu.soundSprites = Sprites(2);
        // Kinematic riders do not fall; five slots hold the same prefab.
        GameObject rider = Prefab("Rider", typeof(RectTransform), typeof(Rigidbody2D), typeof(TitleDude));
        rider.GetComponent<Rigidbody2D>().isKinematic = true;
        menu.titleDudes = new[] { rider, rider, rider, rider, rider };
        // The restart text and button are made with their tags, not Wired, and the button starts
        // active.
        restartText = Add<Text>("RestartText", null, "RestartText");
        restartButton = Go("RestartButton", null, "RestartButton");
    }

    [Fact]
    public void MainMenuSendsRidersAcrossAndItsButtonsLeadOn()
    {
        CreditsScene credits = null;
        // CreditsScene is registered but not loaded, so the Credits button has a scene to load and
        // credits points to its script.
        Engine.RegisterScene("CreditsScene", () => credits = Add<CreditsScene>());
        Load("MainMenuScene", BuildMenu);
        Engine.Frame();
        // One rider is out after the first frame.
        Assert.Equal(1, menu.canvas.childCount);
        // Riders come at 0, 3, 6 and 9 s; the first is past the screen after 9.2 s.
        Engine.Run(9.5f);
        Assert.Equal(3, menu.canvas.childCount);

        // Sound toggles AudioListener.pause and shows sprite 0 when muted, 1 when not.
        menu.SoundButton();
        Assert.True(AudioListener.pause);
        Assert.Same(menu.soundSprites[0], menu.soundButton.sprite);
        menu.SoundButton();
        Assert.False(AudioListener.pause);
        Assert.Same(menu.soundSprites[1], menu.soundButton.sprite);

        menu.MiniGamesButton();
        Assert.Equal("MiniGamesScene", Application.loadedLevelName);
        Assert.True(MiniGamesScene.miniGamesMode);
        Application.LoadLevel("MainMenuScene");
        // The first Story Mode press leads to the instructions; the later press goes to MainScene.
        menu.StoryModeButton();
        Assert.Equal("InstructionsScene", Application.loadedLevelName);
        Assert.False(MiniGamesScene.miniGamesMode);

        Application.LoadLevel("MainMenuScene");
        menu.CreditsButton();
        Assert.Equal("CreditsScene", Application.loadedLevelName);
        credits.BackButton();
        Assert.Equal("MainMenuScene", Application.loadedLevelName);
        menu.StoryModeButton();
        Assert.Equal("MainScene", Application.loadedLevelName);
    }

    [Fact]
    public void RestartNeedsASaveFileThenSavesNewGameValuesAndHidesItsButton()
    {
        Load("MainMenuScene", BuildMenu);
        Engine.Frame();
        // Without a save file Restart does nothing, so its button stays shown.
        menu.RestartButton();
        Assert.True(restartButton.activeSelf);

        MainScene.money = 50;
        YouOnCycle.highScore = 40;
        VehicleStoreScene.hasBicycle = true;
        BlenderLid.juiceList.Add(Juice());
        SellingScene.scooterPopularity = 30;
        DataPersistence.instance.SaveGame();
        // With a save, Restart hides its button, turns its text black and saves new-game values.
        // ContinueGameButton reads them back: money 4 replaces 99, and lists, flags and counts go
        // back to their starting values.
        menu.RestartButton();
        Assert.False(restartButton.activeSelf);
        Assert.Equal(Color.black, restartText.color);

        MainScene.money = 99;
        DataPersistence.instance.ContinueGameButton();
        Assert.Equal(4, MainScene.money);
        Assert.Equal(0, YouOnCycle.highScore);
        Assert.False(VehicleStoreScene.hasBicycle);
        Assert.Empty(BlenderLid.juiceList);
        Assert.Equal(5, BlenderLid.storageSpace);
        Assert.Equal(100, SellingScene.scooterPopularity);
        Assert.Equal(1, FridgeScene.fridgeCount);
    }

    [Fact]
    public void SaveThenContinueBringsBackEveryKindOfValue()
    {
        Engine.Build(() => Persistence());
        MainScene.money = 12.5f;
        MainScene.pearsInStock = 3;
        MainScene.instructionsShown = true;
        BlenderLid.juiceList.Add(Juice("Apple-Strawberry Juice", 4, 50, 50));
        BlenderLid.sumMass = 4;
        BlenderLid.storageSpace = 6;
        BlenderLid.maxStorageSpace = 10;
        FridgeScene.fridgeCount = 2;
        BicycleInStore.seatColor = new Color(0.2f, 0.4f, 0.6f, 0.5f);
        WheelchairInStore.wheel2ShadowColor = new Color(0.1f, 0.2f, 0.3f);
        YouOnWheelchair.miniGamesHighScore = 30;
        YouOnCopter.highScore = 70;
        SellingScene.cyclistPopularity = 250;
        SellingScene.scooterComing = false;
        VehicleStoreScene.hasScooter = true;
        YouOnCycle.totalDiamonds = 3;
        YouOnCopter.askedForReview = true;
        MainMenuScene.introShown = true;
        DataPersistence.instance.SaveGame();

        // NewRun resets every static, so the values below can come only from the file, read when
        // DataPersistence is built.
        NewRun();
        Engine.Build(() => Persistence());
        Assert.Equal(12.5f, MainScene.money);
        Assert.Equal(3, MainScene.pearsInStock);
        Assert.True(MainScene.instructionsShown);
        BlenderLid.Juices juice = Assert.Single(BlenderLid.juiceList);
        Assert.Equal(("Apple-Strawberry Juice", 4, 50f, 0.5f), (juice.nameOfJuice, juice.juiceMass, juice.strawberryPercentage, juice.juiceColorG));
        Assert.Equal((4, 6, 10, 2), (BlenderLid.sumMass, BlenderLid.storageSpace, BlenderLid.maxStorageSpace, FridgeScene.fridgeCount));
        // Colours come back without their alpha.
        Assert.Equal(new Color(0.2f, 0.4f, 0.6f), BicycleInStore.seatColor);
        Assert.Equal(new Color(0.1f, 0.2f, 0.3f), WheelchairInStore.wheel2ShadowColor);
        Assert.Equal((30f, 70f, 250f), (YouOnWheelchair.miniGamesHighScore, YouOnCopter.highScore, SellingScene.cyclistPopularity));
        Assert.False(SellingScene.scooterComing);
        Assert.True(VehicleStoreScene.hasScooter && YouOnCopter.askedForReview && MainMenuScene.introShown);
        Assert.Equal(3, YouOnCycle.totalDiamonds);
    }

    [Fact]
    public void ASaveFileHoldingAnotherTypeIsRefused()
    {
        // A List<string> is serialized where the save data should be. Building DataPersistence
        // throws, and money keeps its first-run value of 4.
        using (FileStream file = File.Create(saveFile)) new BinaryFormatter().Serialize(file, new List<string> { "money" });
        Assert.Throws<SerializationException>(() => Engine.Build(() => Persistence()));
        Assert.Equal(4, MainScene.money);
    }

    [Fact]
    public void MainSceneRollsPricesOnceSavesAndSellsOnlyWithJuice()
    {
        // The menu is marked as loaded and DataPersistence is built, so loading MainScene can
        // save.
        MainMenuScene.mainMenuLoaded = true;
        Engine.Build(() => Persistence());
        MainScene scene = null;
        Load("MainScene", () => scene = Wire(Add<MainScene>()));
        Assert.True(File.Exists(saveFile));
        // The first load rolls fruit prices: most from 0.75 to 1.25, pineapple and watermelon from
        // 3 to 5, strawberry from 0.38 to 0.63. A reload keeps them.
        foreach (float price in new[] { MainScene.orangePrice, MainScene.applePrice, MainScene.bananaPrice, MainScene.pearPrice, MainScene.lemonPrice })
            Assert.InRange(price, 0.75f, 1.25f);
        Assert.InRange(MainScene.pineapplePrice, 3, 5);
        Assert.InRange(MainScene.watermelonPrice, 3, 5);
        Assert.InRange(MainScene.strawberryPrice, 0.38f, 0.63f);
        float[] prices = { MainScene.applePrice, MainScene.watermelonPrice, MainScene.strawberryPrice };
        Application.LoadLevel("MainScene");
        Assert.Equal(prices, new[] { MainScene.applePrice, MainScene.watermelonPrice, MainScene.strawberryPrice });

        // Without a juice, selling shows the make-some-juice text and stays in MainScene.
        scene.makeSomeJuiceText.enabled = false;
        scene.ButtonClick("SellingScene");
        Assert.True(scene.makeSomeJuiceText.enabled);
        Assert.Equal("MainScene", Application.loadedLevelName);

        BlenderLid.juiceList.Add(Juice());
        // With a juice, the first sale goes through SellInstructions and the next goes straight to
        // SellingScene.
        scene.ButtonClick("SellingScene");
        Assert.Equal("SellInstructions", Application.loadedLevelName);
        Application.LoadLevel("MainScene");
        scene.ButtonClick("SellingScene");
        Assert.Equal("SellingScene", Application.loadedLevelName);
        Application.LoadLevel("MainScene");
        scene.ButtonClick("FruitStoreScene");
        Assert.Equal("FruitStoreScene", Application.loadedLevelName);
    }
}
