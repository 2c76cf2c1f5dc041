/*
 * Drives the juice challenge hub, the scores screen and the mini games menu through scripted
 * presses. Each test sets static records, ownership flags or diamond counts, then loads a level
 * whose setup callback adds and wires the script under test. It runs one Engine.Frame, then calls
 * button methods directly and checks UI text, colours, sprites, active flags and
 * Application.loadedLevelName. Static state such as the highScore fields, VehicleStoreScene
 * ownership and MiniGamesScene.miniGamesMode carries across level loads within a test, and the
 * later steps rely on it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 9 to 11: the juice challenges, the scores and the mini games menu.</summary>
public class ChallengeTests : GameTest
{
    /// <summary>Wires a script and puts an Image on each of its objects, as rings and medals have.</summary>
    static T WithImages<T>(T script) where T : Component
    {
        Wire(script);
        // GetFields lists only public fields; each GameObject among them that lacks an Image gets
        // one, so the ring and medal asserts have an Image.sprite to read.
        foreach (System.Reflection.FieldInfo f in typeof(T).GetFields())
            if (f.GetValue(script) is GameObject go && go.GetComponent<Image>() == null) go.AddComponent<Image>();
        return script;
    }

    [Fact]
    public void JuiceChallengesShowRingsAndOpenOnlyWithTheVehicle()
    {
        YouOnScooter.highScore = 25;
        YouOnCycle.highScore = 30;
        YouOnWheelchair.highScore = 50;
        JuiceChallengeScene hub = null;
        // The setup callback stores the hub and gives it three ring sprites, which the asserts
        // below index as 0, 1 and 2.
        Load("JuiceChallengeScene", () => (hub = WithImages(Add<JuiceChallengeScene>())).ringSprites = Sprites(3));
        Engine.Frame();
        // Scores of 25, 30 and 50 are expected to pick ring sprites 0, 1 and 2; the two modes
        // whose score is not set here keep their rings hidden.
        Assert.Same(hub.ringSprites[0], hub.speedRailRing.GetComponent<Image>().sprite);
        Assert.Same(hub.ringSprites[1], hub.popAWheelieRing.GetComponent<Image>().sprite);
        Assert.Same(hub.ringSprites[2], hub.hackAShaqRing.GetComponent<Image>().sprite);
        Assert.True(hub.speedRailRing.activeSelf && hub.popAWheelieRing.activeSelf && hub.hackAShaqRing.activeSelf);
        Assert.False(hub.ronnieRocketRing.activeSelf || hub.scooterMadnessRing.activeSelf);

        (System.Action press, string vehicle, string scene)[] challenges =
        {
            (hub.KickScooterChallengeButton, "Kick Scooter", "KickScooterRailChallengeScene"),
            (hub.BicycleWheelieChallengeButton, "bicycle", "BicycleWheelieChallengeScene"),
            (hub.StandingVehicleRocketChallengeButton, "standing vehicle", "StandingVehicleScene2"),
            (hub.WheelchairChallengeButton, "wheelchair", "WheelchairScene2"),
            (hub.ScooterMadnessButton, "scooter", "ScooterScene2"),
        };
        // With no vehicle owned, each press only sets the message, and the level stays at
        // JuiceChallengeScene, as checked after the loop.
        foreach ((System.Action press, string vehicle, string scene) in challenges)
        {
            press();
            Assert.Equal("You don't have a " + vehicle + "!", hub.messageText.text);
        }
        Assert.Equal("JuiceChallengeScene", Application.loadedLevelName);
        VehicleStoreScene.hasKickScooter = VehicleStoreScene.hasBicycle = VehicleStoreScene.hasStandingVehicle = VehicleStoreScene.hasWheelchair = VehicleStoreScene.hasScooter = true;
        // Once every ownership flag is set, each press loads its own challenge scene, in the order
        // of the table.
        foreach ((System.Action press, string vehicle, string scene) in challenges)
        {
            press();
            Assert.Equal(scene, Application.loadedLevelName);
        }
        hub.HighScoresButton();
        Assert.Equal("ScoresScene", Application.loadedLevelName);
        hub.BackButton();
        Assert.Equal("MainScene", Application.loadedLevelName);
    }

    [Fact]
    public void GoldInAllFiveOpensTheVictorySceneOnce()
    {
        // Four modes start at gold and Scooter Madness one short of it, so the first visit must
        // not open the victory scene.
        YouOnScooter.highScore = YouOnScooter.gold;
        YouOnCycle.highScore = YouOnCycle.gold;
        YouOnStandingVehicle2.highScore = YouOnStandingVehicle2.gold;
        YouOnWheelchair.highScore = YouOnWheelchair.gold;
        ScooterScene2.highScore = ScooterScene2.gold - 1;
        // Builds a save object outside any level, which gives the DataPersistence.instance used to
        // save below.
        Engine.Build(() => Persistence());
        Load("JuiceChallengeScene", () => WithImages(Add<JuiceChallengeScene>()).ringSprites = Sprites(3));
        Engine.Frame();
        Assert.Equal("JuiceChallengeScene", Application.loadedLevelName);
        ScooterScene2.highScore = ScooterScene2.gold;
        // Saving before the reload puts the raised Scooter Madness score on file.
        DataPersistence.instance.SaveGame();
        Application.LoadLevel("JuiceChallengeScene");
        Engine.Frame();
        Assert.Equal("VictoryScene", Application.loadedLevelName);
        // With this flag set, the later visit is expected to stay at JuiceChallengeScene.
        Assert.True(JuiceChallengeScene.victorySceneLoaded);
        // The main menu's own copy of the save object reloads nothing on the way back.
        Load("MainMenuScene", () => Persistence());
        Application.LoadLevel("JuiceChallengeScene");
        Engine.Frame();
        Assert.Equal("JuiceChallengeScene", Application.loadedLevelName);
    }

    /// <summary>
    /// A field, so the setup callback can hand out the ScoresScene script; the callback reassigns
    /// it each time it runs.
    /// </summary>
    ScoresScene scores;

    [Fact]
    public void ScoresShowEachModesRecordsWithMedalAndTint()
    {
        // The silver and bronze tints the scores screen is expected to use; gold shows as
        // Color.yellow.
        Color silver = new Color(0.8f, 0.8f, 0.8f), bronze = new Color(0.8f, 0.6f, 0.1f);
        YouOnScooter.highScore = 100;
        YouOnCycle.highScore = 30;
        YouOnStandingVehicle2.highScore = 50;
        YouOnWheelchair.highScore = 9.6f;
        YouOnCycle.miniGamesHighScore = 50;
        YouOnWheelchair.miniGamesHighScore = 50;
        Load("ScoresScene", () => (scores = WithImages(Add<ScoresScene>())).medalSprites = Sprites(3));
        Engine.Frame();
        // 100 meters on the scooter gives gold, with yellow text and medal sprite 2; 30 on the
        // cycle gives silver and sprite 1.
        Assert.Equal((Color.yellow, "Speed Rail: 100 meters"), (scores.speedRailScore.color, scores.speedRailScore.text));
        Assert.Same(scores.medalSprites[2], scores.speedRailMedal.GetComponent<Image>().sprite);
        Assert.Equal(silver, scores.popAWheelieScore.color);
        Assert.Same(scores.medalSprites[1], scores.popAWheelieMedal.GetComponent<Image>().sprite);
        // 50 on the standing vehicle is bronze here, while 50 in mini games mode is gold, so each
        // game and mode keeps its own medal lines.
        Assert.Equal(bronze, scores.ronnieRocketScore.color);
        Assert.True(scores.ronnieRocketMedal.activeSelf);
        Assert.Null(scores.ronnieRocketMedal.GetComponent<Image>().sprite);
        // 9.6 points shows as 10 but stays under the bronze line.
        Assert.Equal("Hack-a-Shaq: 10 points", scores.hackAShaqScore.text);
        Assert.False(scores.hackAShaqMedal.activeSelf);
        Assert.Equal("Scooter Madness: 0 seconds", scores.scooterMadnessScore.text);
        Assert.Equal(string.Empty, scores.modeText.text);
        scores.BackButton();
        Assert.Equal("JuiceChallengeScene", Application.loadedLevelName);

        // In mini games mode the screen reads the miniGamesHighScore records. The scooter's is
        // unset and shows 0 with no medal; the cycle's and wheelchair's 50 show in gold.
        MiniGamesScene.miniGamesMode = true;
        Application.LoadLevel("ScoresScene");
        Engine.Frame();
        Assert.Equal("(Mini Games Mode)", scores.modeText.text);
        Assert.Equal(("Speed Rail: 0 meters", "Pop A Wheelie: 50 meters"), (scores.speedRailScore.text, scores.popAWheelieScore.text));
        Assert.False(scores.speedRailMedal.activeSelf);
        Assert.Equal((Color.yellow, Color.yellow), (scores.popAWheelieScore.color, scores.hackAShaqScore.color));
        Assert.Equal("Hack-a-Shaq: 50 points", scores.hackAShaqScore.text);
        // In mini games mode Back goes to the mini games menu, not the juice hub.
        scores.BackButton();
        Assert.Equal("MiniGamesScene", Application.loadedLevelName);
    }

    [Fact]
    public void HumanHelicopterScoresNeedTenDiamonds()
    {
        MiniGamesScene.miniGamesMode = true;
        // Nine diamonds is one short of ten, so the helicopter row must stay hidden.
        YouOnCycle.totalDiamonds = 9;
        YouOnCopter.highScore = 120;
        Load("ScoresScene", () => (scores = WithImages(Add<ScoresScene>())).medalSprites = Sprites(3));
        // Hidden before the frame, so the frame alone decides whether the row is shown.
        scores.humanHelicopterScore.gameObject.SetActive(false);
        Engine.Frame();
        Assert.False(scores.humanHelicopterScore.gameObject.activeSelf);

        YouOnCycle.totalDiamonds = 10;
        Application.LoadLevel("ScoresScene");
        scores.humanHelicopterScore.gameObject.SetActive(false);
        Engine.Frame();
        Assert.True(scores.humanHelicopterScore.gameObject.activeSelf);
        // 120 seconds is expected to earn silver: a grey tint and medal sprite 1.
        Assert.Equal(("Human Helicopter: 120 seconds", new Color(0.8f, 0.8f, 0.8f)), (scores.humanHelicopterScore.text, scores.humanHelicopterScore.color));
        Assert.Same(scores.medalSprites[1], scores.humanHelicopterMedal.GetComponent<Image>().sprite);
    }

    [Fact]
    public void MiniGamesCarouselTurnsBothWaysAndGoOpensEachGame()
    {
        MiniGamesScene menu = null;
        Load("MiniGamesScene", () => menu = Wire(Add<MiniGamesScene>()));
        Engine.Frame();
        Assert.Equal(("Speed Rail", "Diamonds Collected: 0/10"), (menu.gameText.text, menu.diamondsCollectedText.text));
        string[] ring = { "Pop A Wheelie", "Ronnie Rocket", "Hack-a-\nShaq", "Scooter Madness", "Secret Game", "Speed Rail" };
        // Six right presses go round the ring and wrap back to Speed Rail; only Secret Game
        // disables Go and shows the diamonds.
        foreach (string game in ring)
        {
            menu.RightArrowButton();
            Assert.Equal(game, menu.gameText.text);
            Assert.Equal(game != "Secret Game", menu.goButton.interactable);
            Assert.Equal(game == "Secret Game", menu.diamonds.activeSelf);
        }
        // Left presses walk back from Secret Game (i = 4) to Pop A Wheelie (i = 0).
        for (int i = ring.Length - 2; i >= 0; i--)
        {
            menu.LeftArrowButton();
            Assert.Equal(ring[i], menu.gameText.text);
        }
        // Two more left presses pass Speed Rail and land on Secret Game, where Go with no diamonds
        // stays in the menu.
        menu.LeftArrowButton();
        menu.LeftArrowButton();
        menu.GoButton();
        Assert.Equal("MiniGamesScene", Application.loadedLevelName);
        // Back to Speed Rail, which matches the first entry of the scene table below.
        menu.RightArrowButton();

        string[] scenes = { "KickScooterRailChallengeScene", "BicycleWheelieChallengeScene", "StandingVehicleScene2", "WheelchairScene2", "ScooterScene2", "CopterScene" };
        // Ten diamonds let Secret Game, the sixth entry, load CopterScene.
        YouOnCycle.totalDiamonds = 10;
        foreach (string scene in scenes)
        {
            menu.GoButton();
            Assert.Equal(scene, Application.loadedLevelName);
            menu.RightArrowButton();
        }
        // Cleared first, so the assert shows that HighScoresButton sets the mode again before it
        // opens the scores.
        MiniGamesScene.miniGamesMode = false;
        menu.HighScoresButton();
        Assert.Equal("ScoresScene", Application.loadedLevelName);
        Assert.True(MiniGamesScene.miniGamesMode);
        menu.BackButton();
        Assert.Equal("MainMenuScene", Application.loadedLevelName);
    }
}
