/*
 * Plays Scooter Madness, its stone spawner and Human Helicopter with simulated touches and
 * Engine.Run time steps. It checks scores, medals, saved records, diamonds and where each back
 * button leads. BuildMadness and BuildCopter are the registered builders, so reloading a scene
 * re-runs them and reassigns madness, scooter, scooterPanel and copter. Prefabs and arrays are set
 * before Wire, which fills only fields that are still null, so the test's prefabs are kept.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>Jobs 16 and 17: Scooter Madness and Human Helicopter.</summary>
public class MadnessAndCopterTests : GameTest
{
    ScooterScene2 madness;
    YouOnRealScooter scooter;
    ScooterPanel scooterPanel;

    void BuildMadness()
    {
        Add<Camera>("Main Camera", null, "MainCamera");
        madness = Add<ScooterScene2>();
        // One stone prefab and one enemy prefab fill every slot, so any pick gives the same
        // prefab.
        GameObject stone = Prefab("Stone", typeof(Rigidbody2D), typeof(Stone)), enemy = Prefab("Enemy", typeof(Rigidbody2D));
        madness.stones = new[] { stone, stone, stone, stone, stone, stone, stone, stone, stone, stone };
        madness.enemies = new[] { enemy, enemy, enemy, enemy, enemy };
        madness.cloud = Prefab("Cloud", typeof(SpriteRenderer), typeof(Rigidbody2D));
        madness.cloudSprites = Sprites(8);
        Wire(madness);
        scooter = Add<YouOnRealScooter>();
        Wire(scooter).scooterScene2 = madness;
        // The rider starts at y = 100; the movement checks below are measured from here.
        scooter.transform.position = new Vector3(0, 100, 0);
        scooterPanel = Add<ScooterPanel>();
        scooterPanel.scooterScene2 = madness;
    }

    [Fact]
    public void ScooterMadnessDodgesFasterEnemiesUntilAHit()
    {
        MainMenuScene.mainMenuLoaded = true;
        Engine.Build(() => Persistence());
        Load("ScooterScene2", BuildMadness);
        Engine.Frame();
        // Before LetsGo the intro trigger fires and a touch does not move the rider.
        Assert.Contains("ScooterIntro", madness.panelAnim.triggers);
        Touch(1000);
        Engine.Frame();
        Assert.Equal(100, scooter.transform.position.y);

        scooterPanel.LetsGo();
        Engine.Run(1);
        // A touch at x = 1000 raises the rider from 100 to 361 in one second; a touch at x = 100
        // then lowers it to -8.
        Assert.Equal(361, scooter.transform.position.y);
        Touch(100);
        Engine.Run(1);
        Assert.Equal(-8, scooter.transform.position.y);
        Input.touches = new Touch[0];
        Engine.Run(3);
        // After 3 s with no touch, two enemies are out, the later one with the lower x velocity,
        // and more than 40 stones have been laid.
        Assert.Equal(2, madness.enemiesHolder.childCount);
        Transform[] enemies = new Transform[2];
        int n = 0;
        foreach (Transform enemy in madness.enemiesHolder) enemies[n++] = enemy;
        Assert.True(enemies[1].GetComponent<Rigidbody2D>().velocity.x < enemies[0].GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(madness.stoneHolder.childCount > 40);

        // The collision ends the run about 5 s after LetsGo (1 + 1 + 3). The story-mode record
        // takes the score, and diamondCount becomes 1.
        scooter.SendMessage("OnTriggerEnter2D");
        Assert.Equal("Score: " + System.Math.Round(madness.finalScore, 1) + " Seconds", madness.finalScoreText.text);
        Assert.InRange(madness.finalScore, 4.9f, 5.1f);
        Assert.Equal((madness.finalScore, 0f, 1), (ScooterScene2.highScore, ScooterScene2.miniGamesHighScore, YouOnCycle.diamondCount));
        Assert.Contains("ScooterFalling", scooter.anim.triggers);
        Assert.Contains("ScooterCrash", scooter.panelAnim.triggers);
        // On a crash every stone is stopped, no medal is shown for 5 s, and the game is saved; the
        // clock and the stone count then stay still.
        foreach (Transform stone in madness.stoneHolder) Assert.Equal(Vector2.zero, stone.GetComponent<Rigidbody2D>().velocity);
        Assert.False(madness.bronzeMedal.activeSelf);
        Assert.True(File.Exists(saveFile));
        string time = madness.timeText.text;
        int stones = madness.stoneHolder.childCount;
        Engine.Run(1);
        Assert.Equal((time, stones), (madness.timeText.text, madness.stoneHolder.childCount));

        madness.RestartButton();
        Engine.Frame();
        // After Restart and a frame, touches are accepted again.
        Assert.True(madness.canTouch);
        madness.BackButton();
        Assert.Equal("JuiceChallengeScene", Application.loadedLevelName);
    }

    [Fact]
    public void ScooterMadnessInMiniGamesModeGivesItsMedalRecordAndDiamond()
    {
        // Mini-games mode with no intro, and 14 diamonds already in diamondCount.
        MiniGamesScene.miniGamesMode = true;
        ScooterScene2.runIntro = false;
        YouOnCycle.diamondCount = 14;
        AdManager ads = null;
        Load("ScooterScene2", () =>
        {
            BuildMadness();
            (ads = Add<AdManager>()).scooterScene2 = madness;
        });
        // 50.5 s at 30 frames a second, which is enough for the bronze medal.
        Engine.Run(50.5f, 1 / 30f);
        scooter.SendMessage("OnTriggerEnter2D");
        // In mini-games mode only the mini-games record is set.
        Assert.Equal((0f, madness.finalScore), (ScooterScene2.highScore, ScooterScene2.miniGamesHighScore));
        Assert.True(madness.bronzeMedal.activeSelf && madness.diamondButton.activeSelf);
        // The rewarded ad leaves totalDiamonds at 1 and diamondCount at 0. It hides the medals and
        // the button and shows the diamond text.
        ads.ShowRewardedAd();
        Assert.Equal((1, 0), (YouOnCycle.totalDiamonds, YouOnCycle.diamondCount));
        Assert.False(madness.diamondButton.activeSelf || madness.medals.activeSelf);
        Assert.True(madness.diamondText.activeSelf);
        madness.BackButton();
        Assert.Equal("MiniGamesScene", Application.loadedLevelName);
    }

    [Fact]
    public void StonesArePlacedInTheirAreaAndCollectedAtTheEdge()
    {
        ScooterScene scene = null;
        Load("ScooterScene", () =>
        {
            scene = Wire(Add<ScooterScene>());
            GameObject prefab = Prefab("Stone", typeof(Rigidbody2D), typeof(Stone));
            // Tagging the prefab Finish lets the spawned stone be found by tag.
            prefab.tag = "Finish";
            scene.stones = new[] { prefab, prefab, prefab, prefab, prefab, prefab, prefab, prefab, prefab, prefab };
            scene.LL.position = new Vector3(-10, -5, 0);
            scene.UR.position = new Vector3(10, -1, 0);
        });
        Engine.Frame();
        Engine.Frame();
        GameObject stone = GameObject.FindGameObjectWithTag("Finish");
        // The stone lands between the LL and UR corners, x from -10 to 10 and y from -5 to -1,
        // with a small margin at the low end. It moves left at 3 units a second.
        Assert.InRange(stone.transform.position.x, -10.1f, 10);
        Assert.InRange(stone.transform.position.y, -5.1f, -1);
        Assert.Equal(-3, stone.GetComponent<Rigidbody2D>().velocity.x);
        // The stone gets a Collider2D to pass as the trigger's argument; StoneCollector removes it
        // after a frame.
        Add<StoneCollector>().SendMessage("OnTriggerEnter2D", stone.AddComponent<Collider2D>());
        Engine.Frame();
        Assert.Null(GameObject.FindGameObjectWithTag("Finish"));
    }

    YouOnCopter copter;

    void BuildCopter()
    {
        Add<Camera>("Main Camera", null, "MainCamera");
        copter = Add<YouOnCopter>();
        // The copter starts at (-6, 0); the intro test checks that it stays there.
        copter.transform.position = new Vector3(-6, 0, 0);
        copter.bird = Prefab("Bird", typeof(Rigidbody2D));
        copter.bird.tag = "Bird";
        copter.cloud = Prefab("Cloud", typeof(SpriteRenderer), typeof(Rigidbody2D));
        copter.cloudSprites = Sprites(8);
        Wire(copter);
    }

    [Fact]
    public void HumanHelicopterFliesOnTouchesUntilItFallsTooLow()
    {
        MainMenuScene.mainMenuLoaded = true;
        Engine.Build(() => Persistence());
        Load("CopterScene", BuildCopter);
        Engine.Frame();
        Assert.Contains("RunIntro", copter.canvasAnim.triggers);
        Touch(100);
        Engine.Run(5);
        // During the intro, five seconds of touching neither move the copter nor start its clock,
        // and no bird appears.
        Assert.Equal((new Vector3(-6, 0, 0), 0f), (copter.transform.position, copter.seconds));
        Assert.Null(GameObject.FindGameObjectWithTag("Bird"));

        // After 5.1 s more the flight has begun: a held touch lifts the copter and birds appear.
        Engine.Run(5.1f);
        Assert.True(copter.anim.GetBool("Cycling"));
        Assert.True(copter.transform.position.y > 0);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Bird"));
        // A touch in the Ended phase stops the cycling animation.
        Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
        Engine.Frame();
        Assert.False(copter.anim.GetBool("Cycling"));
        Input.touches = new Touch[0];
        // Up to 600 frames of falling, stopping as soon as a reason is written.
        for (int i = 0; i < 600 && copter.reasonText.text == string.Empty; i++) Engine.Frame();
        Assert.Equal("You flew too low!", copter.reasonText.text);
        Assert.Equal("Score: " + System.Math.Round(copter.seconds, 1) + " seconds", copter.scoreText.text);
        Assert.Equal(copter.seconds, YouOnCopter.highScore);
        // After the fall the collider is off, no medal is earned, the game is saved, and the clock
        // then stays frozen.
        Assert.False(copter.polCol.enabled || copter.bronzeMedal.activeSelf);
        Assert.Contains("EndOfFlight", copter.canvasAnim.triggers);
        Assert.True(File.Exists(saveFile));
        float seconds = copter.seconds;
        Engine.Run(1);
        Assert.Equal(seconds, copter.seconds);

        // Back leads first to QuickQuestion2 and, pressed again, to MiniGamesScene.
        copter.BackButton();
        Assert.Equal("QuickQuestion2", Application.loadedLevelName);
        copter.BackButton();
        Assert.Equal("MiniGamesScene", Application.loadedLevelName);
    }

    [Fact]
    public void HumanHelicopterRestartsAtOnceWithFasterBirdsAndMedalsAboveTheLine()
    {
        YouOnCopter.runIntro = false;
        Load("CopterScene", BuildCopter);
        Engine.Frame();
        GameObject first = GameObject.FindGameObjectWithTag("Bird");
        // Retagging the first bird makes the next lookup find a later one, which should have the
        // lower x velocity.
        first.tag = "Untagged";
        Engine.Run(1);
        Assert.True(GameObject.FindGameObjectWithTag("Bird").GetComponent<Rigidbody2D>().velocity.x < first.GetComponent<Rigidbody2D>().velocity.x);

        Touch(100);
        // A touch held for 61 s keeps the copter between y 3.5 and 3.6. Letting go ends the flight
        // with bronze but not silver.
        Engine.Run(61);
        Assert.InRange(copter.transform.position.y, 3.5f, 3.6f);
        Input.touches = new Touch[0];
        Engine.Run(3);
        Assert.True(copter.bronzeMedal.activeSelf);
        Assert.False(copter.silverMedal.activeSelf);

        // Moving the copter to x = -4 and running a frame restarts the scene at once; the rebuilt
        // scene assigns a new copter.
        copter.transform.position = new Vector3(-4, 0, 0);
        YouOnCopter old = copter;
        Engine.Frame();
        Assert.NotSame(old, copter);
    }
}
