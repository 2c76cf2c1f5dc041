/*
 * Tests Ronnie Rocket, the simpler standing vehicle, Hack-a-Shaq and the desert riders with the
 * same GameTest pattern. Builders passed to Load store the created components in fields, and the
 * tests then drive touches and frames or call buttons and event methods directly. Fuel is checked
 * through a slider and its litre text, scores through the normal and mini-games records, and the
 * desert colours through matching parts and shadows that are 0.15 darker in one channel. Static
 * mode and intro flags are set before Load so that the first frame reflects them.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Jobs 14 and 15: Ronnie Rocket and Hack-a-Shaq.</summary>
public class RocketAndDesertTests : GameTest
{
    /// <summary>
    /// The rocket rider, its panel and the camera transform that should follow it at a fixed
    /// offset.
    /// </summary>
    YouOnStandingVehicle2 rocket;
    StandingVehiclePanel panel;
    Transform follower;

    /// <summary>
    /// Builds the rocket scene: a Player-tagged rider with a collider for fuel-can triggers and a
    /// kinematic vehicle child. It also supplies eight cloud prefabs, fuel-can and bird prefabs, a
    /// kinematic body, and a camera placed at (0, 2, -10) to follow the rider.
    /// </summary>
    void BuildRocket()
    {
        rocket = Add<YouOnStandingVehicle2>("You", null, "Player");
        rocket.gameObject.AddComponent<Collider2D>();
        rocket.standingVehiclePanel = panel = Add<StandingVehiclePanel>();
        Wire(panel).youOnStandingVehicle = rocket;
        // The vehicle starts as a child of the rider; after death the test expects it to have no
        // parent.
        rocket.standingVehicle = Go("Vehicle", rocket.transform).transform;
        rocket.standingVehicle.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
        rocket.clouds = new GameObject[8];
        for (int i = 0; i < 8; i++) rocket.clouds[i] = Prefab("Cloud");
        rocket.fuelCan = Prefab("Can", typeof(FuelCan));
        rocket.bird = Prefab("Bird", typeof(Rigidbody2D));
        Wire(rocket).rb2d.isKinematic = true;
        StandingVehicleCamera cam = Add<StandingVehicleCamera>();
        cam.youOnStandingVehicle = rocket.transform;
        (follower = cam.transform).position = new Vector3(0, 2, -10);
    }

    /// <summary>
    /// Current fuel label text.
    /// </summary>
    string Fuel() => rocket.fuelText.text;

    [Fact]
    public void RonnieRocketFliesOnFuelUntilTheTankIsEmpty()
    {
        MainMenuScene.mainMenuLoaded = true;
        Engine.Build(() => Persistence());
        // Set before Load so that the body material takes it during the first frame.
        StandingVehicleInStore.bodyColor = new Color(0.3f, 0.6f, 0.9f);
        Load("StandingVehicleScene2", BuildRocket);
        Engine.Frame();
        Assert.True(rocket.panelAnim.GetBool("RunIntro"));
        Assert.Equal(StandingVehicleInStore.bodyColor, rocket.body.material.color);
        // Gives the panel a one-second clip; after PlayAudio, LetMeTouch enables control.
        panel.audioSource.clip = new AudioClip { length = 1 };
        panel.PlayAudio();
        panel.LetMeTouch();

        // Two fingers at x 100 and x 1000 fire the engine, which releases the body.
        Touch(100, 1000);
        Engine.Run(3);
        Assert.False(rocket.rb2d.isKinematic);
        Assert.True(rocket.anim.GetBool("EngineOn"));
        // Fuel burns per finger while the rocket climbs slower than 5 a second.
        Assert.InRange(rocket.fuelSlider.value, 0.6f, 0.7f);
        // The label shows the slider value times 5, so a full slider of 1 reads 5 L.
        Assert.Equal("Fuel: " + System.Math.Round(rocket.fuelSlider.value * 5, 1) + " L", Fuel());
        Assert.True(rocket.transform.position.y > 1);
        Assert.Equal("Max: " + System.Math.Round(rocket.maxMeters, 1) + " m", rocket.maxMetersText.text);
        // The camera keeps the starting (0, 2, -10) offset from the rocket.
        Assert.Equal(new Vector3(0, 2, -10), follower.position - rocket.transform.position);
        Assert.Same(panel.ronnieRocket, panel.audioSource.clip);
        Assert.True(panel.audioSource.loop);

        // A single finger at x 100 cuts the engine and tilts the rocket.
        Touch(100);
        Engine.Frame();
        Assert.False(rocket.anim.GetBool("EngineOn"));
        Assert.True(rocket.transform.rotation.z > 0);

        Input.touches = new Touch[0];
        float tank = rocket.fuelSlider.value;
        // A fuel can touched by the rocket's collider adds 0.2 of the slider, which is 1 L.
        Add<FuelCan>().SendMessage("OnTriggerEnter2D", rocket.GetComponent<Collider2D>());
        Engine.Frame();
        Assert.Equal(tank + 0.2f, rocket.fuelSlider.value, 4);
        // About 0.65 plus two cans would pass 1, yet the label reads 5 L, so the tank is held at
        // full.
        Add<FuelCan>().SendMessage("OnTriggerEnter2D", rocket.GetComponent<Collider2D>());
        Engine.Frame();
        Assert.Equal("Fuel: 5 L", Fuel());

        Touch(100, 1000);
        // Burns fuel with both fingers down until death, with a 1000-frame cap.
        for (int i = 0; i < 1000 && !rocket.dead; i++) Engine.Frame();
        // An empty tank gives the grey reason "Out of fuel!".
        Assert.Equal(("Out of fuel!", Color.gray), (rocket.reasonText.text, rocket.reasonText.color));
        Assert.Equal("Score: " + System.Math.Round(rocket.maxMeters, 1) + " m", rocket.scoreText.text);
        // Death writes the normal record, leaves the mini-games record at 0, sets the diamond
        // count to 1 and puts the rocket on layer 8.
        Assert.Equal((rocket.maxMeters, 0f, 1, 8), (YouOnStandingVehicle2.highScore, YouOnStandingVehicle2.miniGamesHighScore, YouOnCycle.diamondCount, rocket.gameObject.layer));
        Assert.Null(rocket.standingVehicle.parent);
        Assert.True(rocket.panelAnim.GetBool("Dead"));
        Assert.True(File.Exists(saveFile));

        // Restarting gives touch control back.
        rocket.RestartButton();
        Engine.Frame();
        Assert.True(rocket.canTouch);
        rocket.BackButton();
        Assert.Equal("JuiceChallengeScene", Application.loadedLevelName);
    }

    [Fact]
    public void RonnieRocketScoresTheBestAltitudeByMode()
    {
        MiniGamesScene.miniGamesMode = true;
        // With the intro skipped, control is on after the first frame.
        YouOnStandingVehicle2.runStandingVehicleIntro = false;
        YouOnCycle.diamondCount = 14;
        Load("StandingVehicleScene2", BuildRocket);
        Engine.Frame();
        Assert.True(rocket.canTouch);
        Assert.Equal(rocket.body.material.color.g - 0.15f, rocket.bodyShadow.material.color.g, 5);
        Rigidbody2D falling = Add<Rigidbody2D>();
        // The collector makes a falling body that enters its trigger kinematic.
        Add<PlayerCollector>().SendMessage("OnTriggerEnter2D", falling.gameObject.AddComponent<Collider2D>());
        Assert.True(falling.isKinematic);
        rocket.maxMeters = 120;
        // Calls Death directly with a best height of 120, which earns silver only and, in
        // mini-games mode, goes to the mini-games record.
        rocket.Death("Hit by a bird!", Color.red);
        Assert.Equal((0f, 120f), (YouOnStandingVehicle2.highScore, YouOnStandingVehicle2.miniGamesHighScore));
        Assert.True(rocket.silverMedal.activeSelf && rocket.diamondButton.activeSelf);
        Assert.False(rocket.goldMedal.activeSelf || rocket.bronzeMedal.activeSelf);
        rocket.BackButton();
        Assert.Equal("MiniGamesScene", Application.loadedLevelName);
    }

    [Fact]
    public void TheSimplerStandingVehicleTiltsWithOneFingerAndThrustsWithTwo()
    {
        YouOnStandingVehicle vehicle = null;
        // This vehicle alone is added and starts kinematic.
        Load("StandingVehicleScene", () => (vehicle = Wire(Add<YouOnStandingVehicle>())).rb2d.isKinematic = true);
        Engine.Frame();
        // One finger only tilts it; the body stays kinematic.
        Touch(100);
        Engine.Frame();
        Assert.True(vehicle.transform.rotation.z > 0);
        Assert.True(vehicle.rb2d.isKinematic);
        vehicle.transform.rotation = Quaternion.identity;
        // Gravity is zeroed so any upward velocity comes from thrust alone.
        Physics2D.gravity = Vector2.zero;
        // Two fingers for 0.1 s release the body and push it upward.
        Touch(100, 1000);
        Engine.Run(0.1f);
        Assert.False(vehicle.rb2d.isKinematic);
        Assert.True(vehicle.rb2d.velocity.y > 0);
    }

    YouOnWheelchair chair;
    WheelchairPanel wheelchairPanel;
    PelicanTrigger pelicanTrigger;

    /// <summary>
    /// Builds the desert scene: a Player-tagged chair at y 100, a panel holding it and a pelican,
    /// and a pelican trigger. Two tagged parents, Enemies and EnemiesInFront, receive passing
    /// riders.
    /// </summary>
    void BuildDesert()
    {
        chair = Wire(Add<YouOnWheelchair>("You", null, "Player"));
        chair.transform.position = new Vector3(0, 100, 0);
        wheelchairPanel = Add<WheelchairPanel>();
        wheelchairPanel.youOnWheelchair = chair;
        wheelchairPanel.pelican = Wire(Add<Pelican>());
        Wire(wheelchairPanel);
        pelicanTrigger = Wire(Add<PelicanTrigger>());
        pelicanTrigger.youOnWheelchair = chair;
        Go("Enemies", null, "Enemies");
        Go("EnemiesInFront", null, "EnemiesInFront");
    }

    [Fact]
    public void HackAShaqMovesByTouchAndCountsPelicansWithAGrowingMultiplier()
    {
        MainMenuScene.mainMenuLoaded = true;
        WheelchairInStore.chair1Color = new Color(0.2f, 0.4f, 0.6f);
        WheelchairInStore.wheel2ShadowColor = new Color(0.1f, 0.2f, 0.3f);
        Engine.Build(() => Persistence());
        Load("WheelchairScene2", BuildDesert);
        Engine.Frame();
        // Store colours set before the build reach the chair sprites.
        Assert.Equal((WheelchairInStore.chair1Color, WheelchairInStore.wheel2ShadowColor), (chair.chair1.color, chair.wheel2Shadow.color));
        wheelchairPanel.PlayAudio();
        Assert.True(wheelchairPanel.audioSource.isPlaying && wheelchairPanel.audioSource.loop);
        Assert.Same(wheelchairPanel.song, wheelchairPanel.audioSource.clip);
        // Before LetsTouch, a finger at x 1000 leaves the chair at y 100.
        Touch(1000);
        Engine.Frame();
        Assert.Equal(100, chair.transform.position.y);
        wheelchairPanel.LetsTouch();
        Engine.Frame();
        // After LetsTouch, one frame with that finger lifts it from 100 to 109.
        Assert.Equal(109, chair.transform.position.y);
        Touch(100);
        // A finger at x 100 for 0.05 s brings it down to 82.
        Engine.Run(0.05f);
        Assert.Equal(82, chair.transform.position.y);

        Pelican pelican = wheelchairPanel.pelican;
        // The pelican's lower beak starts yellow.
        Assert.Equal(new Color(1, 1, 0), pelican.bottomNebb.color);
        // Three catches worth 1, 2 and 3 under the growing multiplier make the 6 points; each
        // catch also fires a Bonus trigger and recolours the pelican.
        for (int i = 0; i < 3; i++)
        {
            pelicanTrigger.SendMessage("OnTriggerEnter2D");
            wheelchairPanel.ChangeColors();
        }
        Assert.Equal(("Points: 6", 6f, 0f), (chair.pointsText.text, YouOnWheelchair.highScore, YouOnWheelchair.miniGamesHighScore));
        Assert.Equal(3, pelicanTrigger.panelAnim.triggers.FindAll(t => t == "Bonus").Count);
        Assert.NotEqual(new Color(1, 1, 0), pelican.bottomNebb.color);
        Assert.Equal(pelican.feet.color.r - 0.15f, pelican.feetShadow.color.r, 5);
        // By now the player animator is enabled, has been given NoLives, and the save file exists.
        Assert.True(wheelchairPanel.youAnim.enabled);
        Assert.Contains("NoLives", wheelchairPanel.youAnim.triggers);
        Assert.True(File.Exists(saveFile));
        chair.BackButton();
        Assert.Equal("JuiceChallengeScene", Application.loadedLevelName);

        MiniGamesScene.miniGamesMode = true;
        Load("WheelchairScene2", BuildDesert);
        Engine.Frame();
        // In mini-games mode one catch scores 1 for the mini-games record, and the normal record
        // keeps 6.
        pelicanTrigger.SendMessage("OnTriggerEnter2D");
        Assert.Equal((6f, 1f), (YouOnWheelchair.highScore, YouOnWheelchair.miniGamesHighScore));
        Assert.Equal(chair.wheel.color.g - 0.15f, chair.wheelShadow.color.g, 5);
        chair.BackButton();
        Assert.Equal("MiniGamesScene", Application.loadedLevelName);
    }

    /// <summary>
    /// Each rider's paired parts are asserted to share a colour, its shadows to be 0.15 darker in
    /// one channel, and the standing rider's pants to differ from the shirt.
    /// </summary>
    [Fact]
    public void DesertRidersGetRandomColoursWithDarkerShadows()
    {
        WheelchairInDesert wheelchair = null;
        WheelchairBuddy buddy = null;
        CyclistInDesert cyclist = null;
        ScooterInDesert scooter = null;
        StandingVehicleInDesert standing = null;
        Load("WheelchairScene2", () =>
        {
            wheelchair = Wire(Add<WheelchairInDesert>());
            buddy = Wire(Add<WheelchairBuddy>());
            cyclist = Wire(Add<CyclistInDesert>());
            scooter = Wire(Add<ScooterInDesert>());
            standing = Wire(Add<StandingVehicleInDesert>());
        });
        Engine.Frame();
        Assert.Equal((wheelchair.neck.color, wheelchair.neckShadow.color), (wheelchair.head.color, wheelchair.forearmShadow.color));
        Assert.Equal(wheelchair.chair2.color.r - 0.15f, wheelchair.chairShadow2.color.r, 5);
        Assert.Equal((buddy.neck.color, buddy.wheel.color.b - 0.15f), (buddy.forearm.color, buddy.wheelShadow.color.b));
        Assert.Equal((cyclist.backPedal.color, cyclist.upperSkin.color), (cyclist.frontPedal.color, cyclist.rightCalf.color));
        Assert.Equal(cyclist.pole.color.g - 0.15f, cyclist.poleShadow.color.g, 5);
        Assert.Equal(scooter.scooterSkinShadow.color, scooter.scooterLeftArm.color);
        Assert.Equal(standing.pants.color.b - 0.15f, standing.pantsShadow.color.b, 5);
        Assert.NotEqual(standing.pants.color, standing.shirt.color);
    }

    [Fact]
    public void PassingRidersAreDrawnByHeightAndLeaveOffScreen()
    {
        KickScooterInDesert rider = null;
        Load("WheelchairScene2", () =>
        {
            BuildDesert();
            rider = Wire(Add<KickScooterInDesert>());
            rider.gameObject.AddComponent<DesertVehicle>();
            // Placed at y 50, the rider is parented under EnemiesInFront.
            rider.transform.position = new Vector3(300, 50, 0);
        });
        Engine.Frame();
        Assert.Equal("EnemiesInFront", rider.transform.parent.tag);
        Assert.Equal((rider.upperSkin.color, rider.rightShoe.color), (rider.leftCalf.color, rider.leftShoe.color));
        Assert.Equal(rider.scooter2.color.g - 0.15f, rider.scooter2Shadow.color.g, 5);
        // At y 150 it moves under Enemies, so height decides which layer draws it.
        rider.transform.position = new Vector3(0, 150, 0);
        Engine.Frame();
        Assert.Equal("Enemies", rider.transform.parent.tag);
        // At x -401 it is no longer found under Enemies after a frame.
        rider.transform.position = new Vector3(-401, 150, 0);
        Engine.Frame();
        Assert.Null(GameObject.FindGameObjectWithTag("Enemies").transform.Find(rider.name));
    }
}
