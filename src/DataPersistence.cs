/*
 * Keeps player progress in one binary file under Application.persistentDataPath, copying it to and
 * from public static fields spread across many game classes, which act as the live shared state.
 * SaveGame gathers those statics into a PlayerData object and serializes it, overwriting the file.
 * ContinueGameButton deserializes the file through PlayerDataBinder, which admits only PlayerData
 * and the juice list types, and writes the values back into the statics. RestartGameButton sets
 * the statics to starting values and then calls SaveGame, so the reset reaches the file. Changes
 * to the statics made after the last SaveGame are not on disk.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class DataPersistence : MonoBehaviour
{
    /// <summary>
    /// Both are looked up by tag only inside RestartGameButton, just before use, so they hold
    /// nothing until a restart has run.
    /// </summary>
    private GameObject restartButton;
    private Text restartText;

    /// <summary>
    /// Points at the first DataPersistence to wake; Awake compares each later copy against it to
    /// decide which one survives.
    /// </summary>
    public static DataPersistence instance = null;

    /// <summary>
    /// Runs ContinueGameButton on the first instance's Awake, so saved progress is loaded into the
    /// statics as soon as this object starts; a later copy leaves the live values alone.
    /// </summary>
    void Awake()
    {
        // The first instance keeps the slot; a later copy from reloading this scene destroys its
        // own GameObject and stops there.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
            // Destroy is deferred until the end of the frame, so without this return the duplicate
            // would still mark itself persistent and reload the file over the statics.
            return;
        }

        // Keeps the surviving object alive across scene loads; Unity honours this only for a root
        // GameObject.
        DontDestroyOnLoad(gameObject);

        // When no save file exists this loads nothing and leaves the statics unchanged.
        ContinueGameButton();

        
    }

    /// <summary>
    /// Overwrites the save with a snapshot of the current statics. It reads them directly, so the
    /// calling scene does not need those classes' objects to be loaded.
    /// </summary>
    public void SaveGame()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create truncates any existing file, so each save replaces the previous one rather
        // than appending. The path string must match the one used in RestartGameButton and
        // ContinueGameButton.
        FileStream file = File.Create(Application.persistentDataPath + "/playerInfo.dat");

        // Each save builds a fresh PlayerData, so a field not assigned below is written with its
        // default value, not with the value from the previous file.
        PlayerData data = new PlayerData();
        data.speedRailMiniGamesHighScore = YouOnScooter.miniGamesHighScore;
        data.speedRailHighScore = YouOnScooter.highScore;
        data.popAWheelieMiniGamesHighScore = YouOnCycle.miniGamesHighScore;
        data.popAWheelieHighScore = YouOnCycle.highScore;
        data.ronnieRocketHighScore = YouOnStandingVehicle2.highScore;
        data.ronnieRocketMiniGameshighScore = YouOnStandingVehicle2.miniGamesHighScore;
        data.hackAShaqHighScore = YouOnWheelchair.highScore;
        data.hackAShaqMiniGamesHighScore = YouOnWheelchair.miniGamesHighScore;
        data.scooterMadnessHighScore = ScooterScene2.highScore;
        data.scooterMadnessMiniGamesHighScore = ScooterScene2.miniGamesHighScore;
        data.copterHighScore = YouOnCopter.highScore;
        data.money = MainScene.money;
        data.instructionsShown = MainScene.instructionsShown;
        data.applesInStock = MainScene.applesInStock;
        data.strawBerriesInStock = MainScene.strawberriesInStock;
        data.bananasInStock = MainScene.bananasInStock;
        data.orangesInStock = MainScene.orangesInStock;
        data.pineapplesInStock = MainScene.pineapplesInStock;
        data.lemonsInStock = MainScene.lemonsInStock;
        data.pearsInStock = MainScene.pearsInStock;
        data.watermelonsInStock = MainScene.watermelonsInStock;
        // Only r, g and b of each color are stored and alpha is dropped. ContinueGameButton
        // rebuilds colors with alpha 1, so a color saved as (0.2, 0.4, 0.6, 0.5) comes back as
        // (0.2, 0.4, 0.6, 1).
        data.bicycleCircleColorR = BicycleInStore.circleColor.r;
        data.bicycleCircleColorG = BicycleInStore.circleColor.g;
        data.bicycleCircleColorB = BicycleInStore.circleColor.b;
        data.bicycleCircleShadowColorR = BicycleInStore.circleShadowColor.r;
        data.bicycleCircleShadowColorG = BicycleInStore.circleShadowColor.g;
        data.bicycleCircleShadowColorB = BicycleInStore.circleShadowColor.b;
        data.bicycleFrontPedalColorR = BicycleInStore.frontPedalColor.r;
        data.bicycleFrontPedalColorG = BicycleInStore.frontPedalColor.g;
        data.bicycleFrontPedalColorB = BicycleInStore.frontPedalColor.b;
        data.bicycleSeatColorR = BicycleInStore.seatColor.r;
        data.bicycleSeatColorG = BicycleInStore.seatColor.g;
        data.bicycleSeatColorB = BicycleInStore.seatColor.b;
        data.bicycleSeatShadowColorR = BicycleInStore.seatShadowColor.r;
        data.bicycleSeatShadowColorG = BicycleInStore.seatShadowColor.g;
        data.bicycleSeatShadowColorB = BicycleInStore.seatShadowColor.b;
        data.bicyclePoleColorR = BicycleInStore.poleColor.r;
        data.bicyclePoleColorG = BicycleInStore.poleColor.g;
        data.bicyclePoleColorB = BicycleInStore.poleColor.b;
        data.bicyclePoleShadowColorR = BicycleInStore.poleShadowColor.r;
        data.bicyclePoleShadowColorG = BicycleInStore.poleShadowColor.g;
        data.bicyclePoleShadowColorB = BicycleInStore.poleShadowColor.b;
        data.bicycleHornColorR = BicycleInStore.hornColor.r;
        data.bicycleHornColorG = BicycleInStore.hornColor.g;
        data.bicycleHornColorB = BicycleInStore.hornColor.b;
        data.bicycleHornShadowColorR = BicycleInStore.hornShadowColor.r;
        data.bicycleHornShadowColorG = BicycleInStore.hornShadowColor.g;
        data.bicycleHornShadowColorB = BicycleInStore.hornShadowColor.b;
        data.bicycleBodyColorR = BicycleInStore.bodyColor.r;
        data.bicycleBodyColorG = BicycleInStore.bodyColor.g;
        data.bicycleBodyColorB = BicycleInStore.bodyColor.b;
        data.bicycleBodyShadowColorR = BicycleInStore.bodyShadowColor.r;
        data.bicycleBodyShadowColorG = BicycleInStore.bodyShadowColor.g;
        data.bicycleBodyShadowColorB = BicycleInStore.bodyShadowColor.b;
        data.KSHandleColorR = KickScooterInStore.handleColor.r;
        data.KSHandleColorG = KickScooterInStore.handleColor.g;
        data.KSHandleColorB = KickScooterInStore.handleColor.b;
        data.KSColor1R = KickScooterInStore.scooter1Color.r;
        data.KSColor1G = KickScooterInStore.scooter1Color.g;
        data.KSColor1B = KickScooterInStore.scooter1Color.b;
        data.KSColor2R = KickScooterInStore.scooter2Color.r;
        data.KSColor2G = KickScooterInStore.scooter2Color.g;
        data.KSColor2B = KickScooterInStore.scooter2Color.b;
        data.KSColor3R = KickScooterInStore.scooter3Color.r;
        data.KSColor3G = KickScooterInStore.scooter3Color.g;
        data.KSColor3B = KickScooterInStore.scooter3Color.b;
        data.KSColor4R = KickScooterInStore.scooter4Color.r;
        data.KSColor4G = KickScooterInStore.scooter4Color.g;
        data.KSColor4B = KickScooterInStore.scooter4Color.b;
        data.KSShadow1R = KickScooterInStore.shadow1Color.r;
        data.KSShadow1G = KickScooterInStore.shadow1Color.g;
        data.KSShadow1B = KickScooterInStore.shadow1Color.b;
        data.KSShadow2R = KickScooterInStore.shadow2Color.r;
        data.KSShadow2G = KickScooterInStore.shadow2Color.g;
        data.KSShadow2B = KickScooterInStore.shadow2Color.b;
        data.KSShadow3R = KickScooterInStore.shadow3Color.r;
        data.KSShadow3G = KickScooterInStore.shadow3Color.g;
        data.KSShadow3B = KickScooterInStore.shadow3Color.b;
        data.KSShadow4R = KickScooterInStore.shadow4Color.r;
        data.KSShadow4G = KickScooterInStore.shadow4Color.g;
        data.KSShadow4B = KickScooterInStore.shadow4Color.b;
        data.scooterBodyR = ScooterInStore.bodyColor.r;
        data.scooterBodyG = ScooterInStore.bodyColor.g;
        data.scooterBodyB = ScooterInStore.bodyColor.b;
        data.scooterBodyShadowR = ScooterInStore.bodyShadowColor.r;
        data.scooterBodyShadowG = ScooterInStore.bodyShadowColor.g;
        data.scooterBodyShadowB = ScooterInStore.bodyShadowColor.b;
        data.scooterBumpersR = ScooterInStore.bumpersColor.r;
        data.scooterBumpersG = ScooterInStore.bumpersColor.g;
        data.scooterBumpersB = ScooterInStore.bumpersColor.b;
        data.scooterBumpersShadowR = ScooterInStore.bumpersShadowColor.r;
        data.scooterBumpersShadowG = ScooterInStore.bumpersShadowColor.g;
        data.scooterBumpersShadowB = ScooterInStore.bumpersShadowColor.b;
        data.scooterHandleR = ScooterInStore.handleColor.r;
        data.scooterHandleG = ScooterInStore.handleColor.g;
        data.scooterHandleB = ScooterInStore.handleColor.b;
        data.scooterHandleShadowR = ScooterInStore.handleShadowColor.r;
        data.scooterHandleShadowG = ScooterInStore.handleShadowColor.g;
        data.scooterHandleShadowB = ScooterInStore.handleShadowColor.b;
        data.scooterSeatR = ScooterInStore.seatColor.r;
        data.scooterSeatG = ScooterInStore.seatColor.g;
        data.scooterSeatB = ScooterInStore.seatColor.b;
        data.scooterSeatShadowR = ScooterInStore.seatShadowColor.r;
        data.scooterSeatShadowG = ScooterInStore.seatShadowColor.g;
        data.scooterSeatShadowB = ScooterInStore.seatShadowColor.b;
        data.SVColorR = StandingVehicleInStore.bodyColor.r;
        data.SVColorG = StandingVehicleInStore.bodyColor.g;
        data.SVColorB = StandingVehicleInStore.bodyColor.b;
        data.SVShadowColorR = StandingVehicleInStore.bodyShadowColor.r;
        data.SVShadowColorG = StandingVehicleInStore.bodyShadowColor.g;
        data.SVShadowColorB = StandingVehicleInStore.bodyShadowColor.b;
        data.WC1R = WheelchairInStore.chair1Color.r;
        data.WC1G = WheelchairInStore.chair1Color.g;
        data.WC1B = WheelchairInStore.chair1Color.b;
        data.WC2R = WheelchairInStore.chair2Color.r;
        data.WC2G = WheelchairInStore.chair2Color.g;
        data.WC2B = WheelchairInStore.chair2Color.b;
        data.WC3R = WheelchairInStore.chair3Color.r;
        data.WC3G = WheelchairInStore.chair3Color.g;
        data.WC3B = WheelchairInStore.chair3Color.b;
        data.WCShadow1R = WheelchairInStore.chair1ShadowColor.r;
        data.WCShadow1G = WheelchairInStore.chair1ShadowColor.g;
        data.WCShadow1B = WheelchairInStore.chair1ShadowColor.b;
        data.WCShadow2R = WheelchairInStore.chair2ShadowColor.r;
        data.WCShadow2G = WheelchairInStore.chair2ShadowColor.g;
        data.WCShadow2B = WheelchairInStore.chair2ShadowColor.b;
        data.WCShadow3R = WheelchairInStore.chair3ShadowColor.r;
        data.WCShadow3G = WheelchairInStore.chair3ShadowColor.g;
        data.WCShadow3B = WheelchairInStore.chair3ShadowColor.b;
        data.WCSmallWheelR = WheelchairInStore.smallWheelColor.r;
        data.WCSmallWheelG = WheelchairInStore.smallWheelColor.g;
        data.WCSmallWheelB = WheelchairInStore.smallWheelColor.b;
        data.WCSmallWheelShadowR = WheelchairInStore.smallWheelShadowColor.r;
        data.WCSmallWheelShadowG = WheelchairInStore.smallWheelShadowColor.g;
        data.WCSmallWheelShadowB = WheelchairInStore.smallWheelShadowColor.b;
        data.WCWheel1R = WheelchairInStore.wheelColor.r;
        data.WCWheel1G = WheelchairInStore.wheelColor.g;
        data.WCWheel1B = WheelchairInStore.wheelColor.b;
        data.WCWheel1ShadowR = WheelchairInStore.wheelShadowColor.r;
        data.WCWheel1ShadowG = WheelchairInStore.wheelShadowColor.g;
        data.WCWheel1ShadowB = WheelchairInStore.wheelShadowColor.b;
        data.WCWheel2R = WheelchairInStore.wheel2Color.r;
        data.WCWheel2G = WheelchairInStore.wheel2Color.g;
        data.WCWheel2B = WheelchairInStore.wheel2Color.b;
        data.WCWheel2ShadowR = WheelchairInStore.wheel2ShadowColor.r;
        data.WCWheel2ShadowG = WheelchairInStore.wheel2ShadowColor.g;
        data.WCWheel2ShadowB = WheelchairInStore.wheel2ShadowColor.b;
        data.sumMass = BlenderLid.sumMass;
        // The list object itself is stored and serialized with its current entries. Its element
        // type BlenderLid.Juices is among the types PlayerDataBinder accepts on load.
        data.juiceList = BlenderLid.juiceList;
        data.storageSpace = BlenderLid.storageSpace;
        data.maxStorageSpace = BlenderLid.maxStorageSpace;
        data.fridgeCount = FridgeScene.fridgeCount;
        data.victorySceneLoaded = JuiceChallengeScene.victorySceneLoaded;
        data.introShown = MainMenuScene.introShown;
        data.kickScooterPopularity = SellingScene.kickScooterPopularity;
        data.cyclistPopularity = SellingScene.cyclistPopularity;
        data.wheelchairPopularity = SellingScene.wheelchairPopularity;
        data.standingVehiclePopularity = SellingScene.standingVehiclePopularity;
        data.scooterPopularity = SellingScene.scooterPopularity;
        data.kickScooterComing = SellingScene.kickScooterComing;
        data.cyclistComing = SellingScene.cyclistComing;
        data.wheelchairComing = SellingScene.wheelchairComing;
        data.standingVehicleComing = SellingScene.standingVehicleComing;
        data.scooterComing = SellingScene.scooterComing;
        data.hasKS = VehicleStoreScene.hasKickScooter;
        data.hasCycle = VehicleStoreScene.hasBicycle;
        data.hasWC = VehicleStoreScene.hasWheelchair;
        data.hasScooter = VehicleStoreScene.hasScooter;
        data.hasSV = VehicleStoreScene.hasStandingVehicle;
        data.diamondCount = YouOnCycle.diamondCount;
        data.totalDiamonds = YouOnCycle.totalDiamonds;
        data.askedForReview = YouOnCopter.askedForReview;

        // BinaryFormatter walks the whole object graph, so PlayerData and every type reachable
        // from its fields must be serializable or this call throws.
        bf.Serialize(file, data);
        file.Close();
    }

    /// <summary>
    /// Resets progress only when a save file already exists; with no file the button does nothing.
    /// The file is deserialized first, so a file the binder rejects throws before any static is
    /// reset.
    /// </summary>
    public void RestartGameButton()
    {
        if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new PlayerDataBinder();
            FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Open);

            PlayerData data = (PlayerData)bf.Deserialize(file);
            // The stream is closed before the statics change, so SaveGame at the end can recreate
            // the same file.
            file.Close();

            // Every saved value except the vehicle colors is set to a starting value. The colors
            // keep their current values, and SaveGame below writes them back unchanged.
            YouOnScooter.miniGamesHighScore = 0;
            YouOnScooter.highScore = 0;
            YouOnCycle.highScore = 0;
            YouOnCycle.miniGamesHighScore = 0;
            YouOnStandingVehicle2.highScore = 0;
            YouOnStandingVehicle2.miniGamesHighScore = 0;
            YouOnWheelchair.highScore = 0;
            YouOnWheelchair.miniGamesHighScore = 0;
            ScooterScene2.highScore = 0;
            ScooterScene2.miniGamesHighScore = 0;
            YouOnCopter.highScore = 0;
            // Money starts at 4, while scores, fruit stocks and diamond counts start at 0.
            MainScene.money = 4;
            MainScene.instructionsShown = false;
            MainScene.strawberriesInStock = 0;
            MainScene.bananasInStock = 0;
            MainScene.pearsInStock = 0;
            MainScene.watermelonsInStock = 0;
            MainScene.lemonsInStock = 0;
            MainScene.orangesInStock = 0;
            MainScene.pineapplesInStock = 0;
            MainScene.applesInStock = 0;
            // The blender gets a fresh empty list rather than having the old one cleared.
            // storageSpace and maxStorageSpace both start at 5, and fridgeCount starts at 1.
            BlenderLid.sumMass = 0;
            BlenderLid.juiceList = new List<BlenderLid.Juices>();
            BlenderLid.storageSpace = 5;
            BlenderLid.maxStorageSpace = 5;
            FridgeScene.fridgeCount = 1;
            JuiceChallengeScene.victorySceneLoaded = false;
            MainMenuScene.introShown = false;
            // Each popularity restarts at 100 and each Coming flag at true, while the store
            // ownership flags below all go back to false.
            SellingScene.kickScooterPopularity = 100f;
            SellingScene.cyclistPopularity = 100f;
            SellingScene.wheelchairPopularity = 100f;
            SellingScene.standingVehiclePopularity = 100f;
            SellingScene.scooterPopularity = 100f;
            SellingScene.kickScooterComing = true;
            SellingScene.cyclistComing = true;
            SellingScene.wheelchairComing = true;
            SellingScene.standingVehicleComing = true;
            SellingScene.scooterComing = true;
            VehicleStoreScene.hasKickScooter = false;
            VehicleStoreScene.hasBicycle = false;
            VehicleStoreScene.hasWheelchair = false;
            VehicleStoreScene.hasScooter = false;
            VehicleStoreScene.hasStandingVehicle = false;
            YouOnCopter.askedForReview = false;
            YouOnCycle.diamondCount = 0;
            YouOnCycle.totalDiamonds = 0;

            // Both tagged objects must be active in the current scene. If one is missing,
            // FindGameObjectWithTag returns null and this line or the next use throws. SaveGame is
            // then never reached, and the reset stays in memory only.
            restartText = GameObject.FindGameObjectWithTag("RestartText").GetComponent<Text>();
            restartButton = GameObject.FindGameObjectWithTag("RestartButton");

            restartText.color = Color.black;
            restartButton.SetActive(false);

            // Writes the reset values to disk. Without it, the next ContinueGameButton, such as
            // the one in Awake on the next launch, would load the old progress again.
            SaveGame();


        }
    }

    /// <summary>
    /// Mirrors SaveGame field by field. A field added to PlayerData needs a line here and in
    /// SaveGame, and in RestartGameButton if it should reset.
    /// </summary>
    public void ContinueGameButton()
    {
        // With no save file nothing is loaded and no error is raised, so a first launch keeps the
        // statics as they are.
        if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new PlayerDataBinder();
            FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Open);

            // Deserialize returns the root object. The binder also lets through a stream whose
            // root is a List or a Juices, and this cast then throws InvalidCastException.
            PlayerData data = (PlayerData)bf.Deserialize(file);
            file.Close();

            // Each static takes the saved value as is, with no range check, so whatever number the
            // file holds reaches the game unchanged.
            YouOnScooter.miniGamesHighScore = data.speedRailMiniGamesHighScore;
            YouOnScooter.highScore = data.speedRailHighScore;
            YouOnCycle.highScore = data.popAWheelieHighScore;
            YouOnCycle.miniGamesHighScore = data.popAWheelieMiniGamesHighScore;
            YouOnStandingVehicle2.highScore = data.ronnieRocketHighScore;
            YouOnStandingVehicle2.miniGamesHighScore = data.ronnieRocketMiniGameshighScore;
            YouOnWheelchair.highScore = data.hackAShaqHighScore;
            YouOnWheelchair.miniGamesHighScore = data.hackAShaqMiniGamesHighScore;
            ScooterScene2.highScore = data.scooterMadnessHighScore;
            ScooterScene2.miniGamesHighScore = data.scooterMadnessMiniGamesHighScore;
            YouOnCopter.highScore = data.copterHighScore;
            MainScene.money = data.money;
            MainScene.instructionsShown = data.instructionsShown;
            MainScene.strawberriesInStock = data.strawBerriesInStock;
            MainScene.bananasInStock = data.bananasInStock;
            MainScene.pearsInStock = data.pearsInStock;
            MainScene.watermelonsInStock = data.watermelonsInStock;
            MainScene.lemonsInStock = data.lemonsInStock;
            MainScene.orangesInStock = data.orangesInStock;
            MainScene.pineapplesInStock = data.pineapplesInStock;
            MainScene.applesInStock = data.applesInStock;
            // Color with three arguments sets alpha to 1, so every loaded color is fully opaque
            // whatever alpha it had when saved.
            BicycleInStore.circleColor = new Color(data.bicycleCircleColorR, data.bicycleCircleColorG, data.bicycleCircleColorB);
            BicycleInStore.circleShadowColor = new Color(data.bicycleCircleShadowColorR, data.bicycleCircleShadowColorG, data.bicycleCircleShadowColorB);
            BicycleInStore.frontPedalColor = new Color(data.bicycleFrontPedalColorR, data.bicycleFrontPedalColorG, data.bicycleFrontPedalColorB);
            BicycleInStore.seatShadowColor = new Color(data.bicycleSeatShadowColorR, data.bicycleSeatShadowColorG, data.bicycleSeatShadowColorB);
            BicycleInStore.seatColor = new Color(data.bicycleSeatColorR, data.bicycleSeatColorG, data.bicycleSeatColorB);
            BicycleInStore.poleColor = new Color(data.bicyclePoleColorR, data.bicyclePoleColorG, data.bicyclePoleColorB);
            BicycleInStore.poleShadowColor = new Color(data.bicyclePoleShadowColorR, data.bicyclePoleShadowColorG, data.bicyclePoleShadowColorB);
            BicycleInStore.hornColor = new Color(data.bicycleHornColorR, data.bicycleHornColorG, data.bicycleHornColorB);
            BicycleInStore.hornShadowColor = new Color(data.bicycleHornShadowColorR, data.bicycleHornShadowColorG, data.bicycleHornShadowColorB);
            BicycleInStore.bodyColor = new Color(data.bicycleBodyColorR, data.bicycleBodyColorG, data.bicycleBodyColorB);
            BicycleInStore.bodyShadowColor = new Color(data.bicycleBodyShadowColorR, data.bicycleBodyShadowColorG, data.bicycleBodyShadowColorB);
            // The kick scooter has a handle color plus four body colors and four shadow colors,
            // nine in all, each rebuilt from its three saved channels.
            KickScooterInStore.handleColor = new Color(data.KSHandleColorR, data.KSHandleColorG, data.KSHandleColorB);
            KickScooterInStore.scooter1Color = new Color(data.KSColor1R, data.KSColor1G, data.KSColor1B);
            KickScooterInStore.scooter2Color = new Color(data.KSColor2R, data.KSColor2G, data.KSColor2B);
            KickScooterInStore.scooter3Color = new Color(data.KSColor3R, data.KSColor3G, data.KSColor3B);
            KickScooterInStore.scooter4Color = new Color(data.KSColor4R, data.KSColor4G, data.KSColor4B);
            KickScooterInStore.shadow1Color = new Color(data.KSShadow1R, data.KSShadow1G, data.KSShadow1B);
            KickScooterInStore.shadow2Color = new Color(data.KSShadow2R, data.KSShadow2G, data.KSShadow2B);
            KickScooterInStore.shadow3Color = new Color(data.KSShadow3R, data.KSShadow3G, data.KSShadow3B);
            KickScooterInStore.shadow4Color = new Color(data.KSShadow4R, data.KSShadow4G, data.KSShadow4B);
            ScooterInStore.bodyColor = new Color(data.scooterBodyR, data.scooterBodyG, data.scooterBodyB);
            ScooterInStore.bodyShadowColor = new Color(data.scooterBodyShadowR, data.scooterBodyShadowG, data.scooterBodyShadowB);
            ScooterInStore.bumpersColor = new Color(data.scooterBumpersR, data.scooterBumpersG, data.scooterBumpersB);
            ScooterInStore.bumpersShadowColor = new Color(data.scooterBumpersShadowR, data.scooterBumpersShadowG, data.scooterBumpersShadowB);
            ScooterInStore.handleColor = new Color(data.scooterHandleR, data.scooterHandleG, data.scooterHandleB);
            ScooterInStore.handleShadowColor = new Color(data.scooterHandleShadowR, data.scooterHandleShadowG, data.scooterHandleShadowB);
            ScooterInStore.seatColor = new Color(data.scooterSeatR, data.scooterSeatG, data.scooterSeatB);
            ScooterInStore.seatShadowColor = new Color(data.scooterSeatShadowR, data.scooterSeatShadowG, data.scooterSeatShadowB);
            StandingVehicleInStore.bodyColor = new Color(data.SVColorR, data.SVColorG, data.SVColorB);
            StandingVehicleInStore.bodyShadowColor = new Color(data.SVShadowColorR, data.SVShadowColorG, data.SVShadowColorB);
            // Field names on the two sides differ: WC1 pairs with chair1Color and WCWheel1 with
            // wheelColor. Match pairs by the SaveGame lines, not by name alone.
            WheelchairInStore.chair1Color = new Color(data.WC1R, data.WC1G, data.WC1B);
            WheelchairInStore.chair2Color = new Color(data.WC2R, data.WC2G, data.WC2B);
            WheelchairInStore.chair3Color = new Color(data.WC3R, data.WC3G, data.WC3B);
            WheelchairInStore.chair1ShadowColor = new Color(data.WCShadow1R, data.WCShadow1G, data.WCShadow1B);
            WheelchairInStore.chair2ShadowColor = new Color(data.WCShadow2R, data.WCShadow2G, data.WCShadow2B);
            WheelchairInStore.chair3ShadowColor = new Color(data.WCShadow3R, data.WCShadow3G, data.WCShadow3B);
            WheelchairInStore.smallWheelColor = new Color(data.WCSmallWheelR, data.WCSmallWheelG, data.WCSmallWheelB);
            WheelchairInStore.smallWheelShadowColor = new Color(data.WCSmallWheelShadowR, data.WCSmallWheelShadowG, data.WCSmallWheelShadowB);
            WheelchairInStore.wheelColor = new Color(data.WCWheel1R, data.WCWheel1G, data.WCWheel1B);
            WheelchairInStore.wheelShadowColor = new Color(data.WCWheel1ShadowR, data.WCWheel1ShadowG, data.WCWheel1ShadowB);
            WheelchairInStore.wheel2Color = new Color(data.WCWheel2R, data.WCWheel2G, data.WCWheel2B);
            WheelchairInStore.wheel2ShadowColor = new Color(data.WCWheel2ShadowR, data.WCWheel2ShadowG, data.WCWheel2ShadowB);
            BlenderLid.sumMass = data.sumMass;
            // The statics take the deserialized list object itself; a list saved as null loads as
            // null.
            BlenderLid.juiceList = data.juiceList;
            BlenderLid.storageSpace = data.storageSpace;
            BlenderLid.maxStorageSpace = data.maxStorageSpace;
            FridgeScene.fridgeCount = data.fridgeCount;
            JuiceChallengeScene.victorySceneLoaded = data.victorySceneLoaded;
            MainMenuScene.introShown = data.introShown;
            SellingScene.kickScooterPopularity = data.kickScooterPopularity;
            SellingScene.cyclistPopularity = data.cyclistPopularity;
            SellingScene.wheelchairPopularity = data.wheelchairPopularity;
            SellingScene.standingVehiclePopularity = data.standingVehiclePopularity;
            SellingScene.scooterPopularity = data.scooterPopularity;
            SellingScene.kickScooterComing = data.kickScooterComing;
            SellingScene.cyclistComing = data.cyclistComing;
            SellingScene.wheelchairComing = data.wheelchairComing;
            SellingScene.standingVehicleComing = data.standingVehicleComing;
            SellingScene.scooterComing = data.scooterComing;
            VehicleStoreScene.hasKickScooter = data.hasKS;
            VehicleStoreScene.hasBicycle = data.hasCycle;
            VehicleStoreScene.hasWheelchair = data.hasWC;
            VehicleStoreScene.hasScooter = data.hasScooter;
            VehicleStoreScene.hasStandingVehicle = data.hasSV;
            YouOnCycle.diamondCount = data.diamondCount;
            YouOnCycle.totalDiamonds = data.totalDiamonds;
            YouOnCopter.askedForReview = data.askedForReview;

        }
    }

    // Only lets the save file's own types be read back.
    private sealed class PlayerDataBinder : SerializationBinder
    {
        /// <summary>
        /// BinaryFormatter asks this for each type named in the stream before creating objects of
        /// it. Returning a type lets it through; throwing stops the whole Deserialize call.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            // The names arrive separately and are joined into an assembly-qualified name.
            // Type.GetType returns null when it cannot resolve the name, and null matches none of
            // the checks below, so an unresolvable name also ends in the exception.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            // List<T> serializes its entries through an internal T[] field, so the array type must
            // be admitted alongside the list and element types.
            if (type == typeof(PlayerData)
                || type == typeof(List<BlenderLid.Juices>)
                || type == typeof(BlenderLid.Juices)
                || type == typeof(BlenderLid.Juices[]))
            {
                return type;
            }
            // The exception leaves Deserialize and the calling method, which has no handler, so a
            // rejected file stops loading before any static is assigned.
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
    }
}
