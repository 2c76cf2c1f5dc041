/*
 * Tests the Speed Rail, Pop A Wheelie and rewarded-ad scenes through the GameTest harness. Each
 * test passes a builder to Load, drives frames or seconds with Engine, injects touches and then
 * checks component state, static scores and the save file. BuildRail and BuildWheelie store the
 * objects they create in fields that the tests read afterwards, so the builder must run inside
 * Load before any of those fields are used. Static flags such as MainMenuScene.mainMenuLoaded,
 * MiniGamesScene.miniGamesMode and the intro flags are set before Load because the assertions
 * after the first frame depend on them. A normal run writes highScore and shows medals, while
 * mini-games mode writes miniGamesHighScore and shows the diamond button.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 12, 13 and 18: Speed Rail, Pop A Wheelie and the diamond for a rewarded ad.</summary>
public class RailAndWheelieTests : GameTest
{
    /// <summary>
    /// Scooter rider that BuildRail creates and every Speed Rail test inspects.
    /// </summary>
    YouOnScooter rider;
    /// <summary>
    /// Holds the rail scene's scooter sprites, whose colours are compared with the store colours or
    /// with each other.
    /// </summary>
    KickScooterOnRail paint;

    /// <summary>
    /// Builds the Speed Rail scene: camera, rider, rail helper, cloud prefab with eight sprites,
    /// colour holder and music camera. Both audio sources get two-second clips, which is well
    /// inside the 20 seconds the first test runs before it expects each source to hold its song and
    /// loop.
    /// </summary>
    void BuildRail()
    {
        Add<Camera>("Main Camera", null, "MainCamera");
        rider = Add<YouOnScooter>("You");
        rider.letsRail = Add<LetsRail>();
        rider.letsRail.youOnScooter = rider;
        rider.cloud = Prefab("Cloud", typeof(Image), typeof(Collider2D), typeof(Rigidbody2D), typeof(SpeedRailCloud));
        rider.cloudSprites = Sprites(8);
        // The rider starts kinematic, so it cannot fall before the rail begins; LetsDoSomeRailing
        // turns this off, which the first test checks.
        Wire(rider).rb2D.isKinematic = true;
        Wire(rider.letsRail).audioSource.clip = new AudioClip { length = 2 };
        paint = Wire(Add<KickScooterOnRail>());
        music = Wire(Add<KSCamera>());
        music.audioSource.clip = new AudioClip { length = 2 };
    }

    /// <summary>
    /// Assigned in BuildRail even though it is declared after it; the first test checks its song
    /// and looping.
    /// </summary>
    KSCamera music;

    /// <summary>Leans the rider right until the tilt passes 0.7.</summary>
    void Fall()
    {
        // A finger at x 1000 is held down until the rider tips over.
        Touch(1000);
        // Frames run until the score text is filled in, which marks the end of the run, with a
        // 600-frame cap so a rider that never falls cannot hang the test.
        for (int i = 0; i < 600 && rider.scoreText.text == string.Empty; i++) Engine.Frame();
        // Lifts the finger so that later steps start with no touches.
        Input.touches = new Touch[0];
    }

    [Fact]
    public void SpeedRailRunsFromTheIntroUntilTheRiderFalls()
    {
        MainMenuScene.mainMenuLoaded = true;
        // A persistence object built in the main-menu state makes the fall write saveFile, which
        // is checked at the end.
        Engine.Build(() => Persistence());
        // Set before Load, so the scene copies it onto the handle sprite during its first frame.
        KickScooterInStore.handleColor = new Color(0.1f, 0.2f, 0.3f);
        Load("KickScooterRailChallengeScene", BuildRail);
        Engine.Frame();
        Assert.True(rider.introAnim.GetBool("RunIntro"));
        Assert.Equal(KickScooterInStore.handleColor, paint.handle.color);
        // A touch during the intro must not spin the rider: angular velocity stays 0 until the
        // rail is started.
        Touch(100);
        Engine.Frame();
        Assert.Equal(0, rider.rb2D.angularVelocity);

        rider.letsRail.PlayAudio();
        // Starts the rail, which releases the body; only after this does a touch at x 100 give a
        // positive angular velocity.
        rider.letsRail.LetsDoSomeRailing();
        Assert.False(rider.rb2D.isKinematic);
        Touch(100);
        Engine.Frame();
        Assert.True(rider.rb2D.angularVelocity > 0);
        Input.touches = new Touch[0];
        // Clears the spin and the touch so the rider stays upright for the 20 seconds of riding
        // that follow.
        rider.rb2D.angularVelocity = 0;
        Engine.Run(20);
        Assert.Same(rider.letsRail.song, rider.letsRail.audioSource.clip);
        Assert.Same(music.song, music.audioSource.clip);
        Assert.True(rider.letsRail.audioSource.loop && music.audioSource.loop);
        // Twenty seconds of distance lands between the bronze and silver thresholds, so only the
        // bronze medal shows after the fall.
        Assert.True(rider.score > YouOnScooter.bronze && rider.score < YouOnScooter.silver);

        Fall();
        Assert.Equal("Score: " + System.Math.Round(YouOnScooter.highScore, 1) + " m", rider.scoreText.text);
        // In normal mode the mini-games record stays at 0 and the diamond count reads 1.
        Assert.Equal((0f, 1), (YouOnScooter.miniGamesHighScore, YouOnCycle.diamondCount));
        Assert.True(rider.bronzeMedal.activeSelf && rider.newHighScoreText.activeSelf);
        Assert.False(rider.silverMedal.activeSelf || rider.timerText.gameObject.activeSelf || rider.diamondButton.activeSelf);
        Assert.True(rider.youFellOfAnim.GetBool("OffRail"));
        Assert.True(File.Exists(saveFile));
        // A touch after the fall must not change the diamond count.
        Touch(1000);
        Engine.Run(1);
        Assert.Equal(1, YouOnCycle.diamondCount);

        // Restarting releases the body again and turns looping back on for the rail audio.
        rider.RestartButton();
        Engine.Frame();
        Assert.False(rider.rb2D.isKinematic);
        Assert.True(rider.letsRail.audioSource.loop);
        rider.BackButton();
        // Outside mini-games mode the back button returns to the juice challenge scene.
        Assert.Equal("JuiceChallengeScene", Application.loadedLevelName);
    }

    [Fact]
    public void SpeedRailInMiniGamesModeHasRandomColoursItsOwnRecordAndTheDiamondOffer()
    {
        // Mini-games mode with the intro skipped, 14 diamonds and a normal record of 99 that the
        // run must leave untouched.
        MiniGamesScene.miniGamesMode = true;
        YouOnScooter.runIntro = false;
        YouOnCycle.diamondCount = 14;
        YouOnScooter.highScore = 99;
        Load("KickScooterRailChallengeScene", BuildRail);
        Engine.Frame();
        // In mini-games mode the scooter gets a random colour rather than the store colour.
        Assert.NotEqual(KickScooterInStore.scooter1Color, paint.scooter1.color);
        // Each shadow is its part's colour with 0.15 taken from a channel, here blue, compared to
        // five decimals.
        Assert.Equal(paint.scooter1.color.b - 0.15f, paint.shadow1.color.b, 5);
        Fall();
        Assert.Equal(99f, YouOnScooter.highScore);
        Assert.Equal("Score: " + System.Math.Round(YouOnScooter.miniGamesHighScore, 1) + " m", rider.scoreText.text);
        // Starting from 14 diamonds, the fall leaves the diamond button showing, unlike the normal
        // run.
        Assert.True(rider.diamondButton.activeSelf);
        Assert.False(rider.bronzeMedal.activeSelf);
        rider.BackButton();
        Assert.Equal("MiniGamesScene", Application.loadedLevelName);

        // Another build's Speed Rail, entered outside the main menu, saves through HASData.
        CreditsScene.gameType = "Speed Rail";
        // The intro flag is cleared again before the second load.
        YouOnScooter.runIntro = false;
        // A HASData object tagged DataPersistence is created before the rail builder runs.
        Load("KickScooterRailChallengeScene", () => { Add<HASData>("HASData", null, "DataPersistence"); BuildRail(); });
        Engine.Frame();
        Fall();
        Assert.True(File.Exists(saveFile));
    }

    [Fact]
    public void CloudsLeaveTheSkyThroughTheCatcherOrTheTop()
    {
        Load("KickScooterRailChallengeScene", BuildRail);
        Engine.Frame();
        // Instantiated clouds carry the default "(Clone)" suffix under rider.clouds.
        Transform cloud = rider.clouds.Find("Cloud(Clone)");
        // The catcher's trigger, fed the cloud's collider, removes that cloud by the next frame.
        Add<CloudCatcher>().SendMessage("OnTriggerEnter2D", cloud.GetComponent<Collider2D>());
        Engine.Frame();
        Assert.Null(rider.clouds.Find("Cloud(Clone)"));
        // One second later a new cloud has been spawned.
        Engine.Run(1);
        cloud = rider.clouds.Find("Cloud(Clone)");
        // A cloud 301 units above the top of the screen is removed on the next frame.
        cloud.position = new Vector3(0, Screen.height + 301, 0);
        Engine.Frame();
        Assert.Null(rider.clouds.Find("Cloud(Clone)"));
    }

    YouOnCycle cyclist;
    HeadCollider head;
    RightCycleWheel wheel;

    /// <summary>
    /// Builds the wheelie scene: Cycle creates the rider, and the head collider and front wheel
    /// both point back at it. The wheel also gets a NewCollider that marks the start of the new
    /// road.
    /// </summary>
    void BuildWheelie()
    {
        cyclist = Cycle();
        head = Add<HeadCollider>();
        head.youOnCycle = cyclist;
        wheel = Add<RightCycleWheel>();
        wheel.youOnCycle = cyclist;
        wheel.newCollider = Add<NewCollider>();
    }

    [Fact]
    public void PopAWheelieCountsMetersUntilTheHeadHitsTheRoad()
    {
        MainMenuScene.mainMenuLoaded = true;
        Engine.Build(() => Persistence());
        Load("BicycleWheelieChallengeScene", BuildWheelie);
        Engine.Frame();
        Assert.True(cyclist.introAnim.GetBool("RunIntro"));
        // A touch during the intro must not set the road moving.
        Touch(1000);
        Engine.Frame();
        Assert.False(cyclist.roadMoving);

        // Forces touch on, as the end of the intro would, so the two seconds that follow count
        // distance.
        cyclist.canTouch = true;
        Engine.Run(2);
        Assert.True(cyclist.roadMoving);
        Assert.False(cyclist.grounded);
        Assert.True(cyclist.anim.GetBool("YouCycling"));
        // Two seconds of riding gives about 2 m, which shows distance grows at roughly one metre a
        // second.
        Assert.InRange(cyclist.meters, 1.9f, 2.1f);
        Assert.Equal(System.Math.Round(cyclist.meters, 1) + " m", cyclist.metersText.text);
        Assert.True(cyclist.rb2d.angularVelocity > 0);

        // Landing the front wheel before the new road starts the distance again.
        wheel.SendMessage("OnCollisionEnter2D");
        // The wheel landing stops the road and resets both the meters and their text to zero.
        Assert.Equal((false, 0f, "0 m"), (cyclist.roadMoving, cyclist.meters, cyclist.metersText.text));
        // Passing the new collider first means the 16 seconds that follow count toward the score.
        wheel.newCollider.SendMessage("OnTriggerEnter2D");
        Engine.Run(16);
        head.SendMessage("OnCollisionEnter2D");
        // The head hit is sent twice; the assertions below still show a single result, with a
        // diamond count of 1.
        head.SendMessage("OnCollisionEnter2D");
        Assert.Equal("Score: " + System.Math.Round(cyclist.meters, 1) + " m", cyclist.scoreText.text);
        // The normal record takes the run's meters and the mini-games record stays 0.
        Assert.Equal((cyclist.meters, 0f, 1), (YouOnCycle.highScore, YouOnCycle.miniGamesHighScore, YouOnCycle.diamondCount));
        Assert.True(cyclist.bronzeMedal.activeSelf);
        Assert.False(cyclist.canTouch || cyclist.roadMoving);
        Assert.True(File.Exists(saveFile));
        // One frame after the crash the wheel animation has stopped.
        Engine.Frame();
        Assert.False(cyclist.wheelsAnim.GetBool("WheelsCycling"));

        // Restarting gives touch control back.
        cyclist.RestartButton();
        Engine.Frame();
        Assert.True(cyclist.canTouch);
        cyclist.BackButton();
        Assert.Equal("JuiceChallengeScene", Application.loadedLevelName);
    }

    [Fact]
    public void PopAWheelieRulesInMiniGamesMode()
    {
        // Mini-games mode with the intro skipped and 14 diamonds, so the run ends with the diamond
        // button showing.
        MiniGamesScene.miniGamesMode = true;
        YouOnCycle.runCycleIntro = false;
        YouOnCycle.diamondCount = 14;
        Transform player = null;
        Load("BicycleWheelieChallengeScene", () =>
        {
            BuildWheelie();
            // The road cubes measure against an object tagged Player.
            player = Go("Player", null, "Player").transform;
            // Both cubes share one road prefab tagged Road, so FindGameObjectWithTag sees only
            // their spawned pieces.
            GameObject road = Prefab("Road");
            road.tag = "Road";
            Add<RightCube>().dirtRoad = road;
            Add<LeftCube>().dirtRoad = road;
        });
        Engine.Frame();
        Assert.NotEqual(BicycleInStore.seatColor, cyclist.seat.color);
        // The horn shadow is the horn colour less 0.15 in red.
        Assert.Equal(cyclist.horn.color.r - 0.15f, cyclist.hornShadow.color.r, 5);
        Transform cloud = cyclist.clouds.Find("Cloud(Clone)");
        // Clouds drift left while the run is live.
        Assert.True(cloud.GetComponent<Rigidbody2D>().velocity.x < 0);
        // The cyclist is pushed to x 10 and is back at x 0 a frame later, so its horizontal
        // position is pinned.
        cyclist.transform.position = new Vector3(10, 0, 0);
        Engine.Frame();
        Assert.Equal(0, cyclist.transform.position.x);

        // Each road marker spawns one piece once the player has passed it.
        player.position = new Vector3(1, 0, 0);
        Engine.Frame();
        GameObject piece = GameObject.FindGameObjectWithTag("Road");
        Assert.Equal(new Vector3(18.5f, -0.3f, 0), piece.transform.position);
        // Untagging the first piece lets the next search see only newly spawned pieces; a frame
        // with the player still in place spawns none.
        piece.tag = "Untagged";
        Engine.Frame();
        Assert.Null(GameObject.FindGameObjectWithTag("Road"));
        // Past the left marker at x -1, the mirrored piece appears at x -18.5.
        player.position = new Vector3(-1, 0, 0);
        Engine.Frame();
        Assert.Equal(new Vector3(-18.5f, -0.3f, 0), GameObject.FindGameObjectWithTag("Road").transform.position);

        // After the new road, the front wheel landing ends the run.
        Touch(1000);
        Engine.Frame();
        wheel.newCollider.SendMessage("OnTriggerEnter2D");
        wheel.SendMessage("OnCollisionEnter2D");
        // The run ends dead with the diamond button on.
        Assert.True(cyclist.dead && cyclist.diamondButton.activeSelf);
        // In mini-games mode only the mini-games record takes the meters.
        Assert.Equal((0f, cyclist.meters), (YouOnCycle.highScore, YouOnCycle.miniGamesHighScore));
        Engine.Frame();
        // After death the clouds stop moving.
        Assert.Equal(Vector2.zero, cloud.GetComponent<Rigidbody2D>().velocity);
        // A cloud one unit past a third of the screen width to the left is removed on the next
        // frame.
        cloud.position = new Vector3(-Screen.width / 3 - 1, 0, 0);
        Engine.Frame();
        Assert.Null(cyclist.clouds.Find("Cloud(Clone)"));
        cyclist.BackButton();
        Assert.Equal("MiniGamesScene", Application.loadedLevelName);
    }

    [Fact]
    public void AFinishedAdGivesPopAWheelieItsDiamondAndASkippedOneNothing()
    {
        // Fifteen diamonds, saved before the scene loads, are what a finished ad turns into one
        // total diamond.
        YouOnCycle.diamondCount = 15;
        MainMenuScene.mainMenuLoaded = true;
        Engine.Build(() => Persistence());
        DataPersistence.instance.SaveGame();
        AdManager ads = null;
        Load("BicycleWheelieChallengeScene", () =>
        {
            BuildWheelie();
            (ads = Add<AdManager>()).youOnCycle = cyclist;
        });
        Engine.Frame();
        // Shows the button and medals as they would appear after a run, so their hiding can be
        // checked.
        cyclist.diamondButton.SetActive(true);
        cyclist.medals.SetActive(true);
        // Skipped and failed results both leave the counts and the button unchanged.
        Advertisement.result = ShowResult.Skipped;
        ads.ShowRewardedAd();
        Advertisement.result = ShowResult.Failed;
        ads.ShowRewardedAd();
        Assert.Equal((0, 15), (YouOnCycle.totalDiamonds, YouOnCycle.diamondCount));
        Assert.True(cyclist.diamondButton.activeSelf);

        Advertisement.result = ShowResult.Finished;
        // A finished ad moves the 15 diamonds into one total diamond, resets the count to 0, swaps
        // the button and medals for the diamond text and plays the diamond clip.
        ads.ShowRewardedAd();
        Assert.Equal((1, 0), (YouOnCycle.totalDiamonds, YouOnCycle.diamondCount));
        Assert.False(cyclist.diamondButton.activeSelf || cyclist.medals.activeSelf);
        Assert.True(cyclist.diamondText.activeSelf);
        Assert.Same(cyclist.diamondClip, cyclist.audioSource.clip);

        // The main menu's own copy of the save object leaves the won diamond alone, and it is saved.
        Load("MainMenuScene", () => Persistence());
        Engine.Frame();
        Assert.Equal((1, 0), (YouOnCycle.totalDiamonds, YouOnCycle.diamondCount));
        // The counts still read 1 and 0 after NewRun and a fresh persistence build, which shows
        // the won diamond reached the save.
        NewRun();
        Engine.Build(() => Persistence());
        Assert.Equal((1, 0), (YouOnCycle.totalDiamonds, YouOnCycle.diamondCount));
    }
}
