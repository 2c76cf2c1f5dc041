// The start: does Unity's part for the first scene and no more. It builds the main menu, runs it
// for a few seconds, then presses the MainMenuScene buttons named on the command line in order,
// printing what each did. Usage: dotnet run --project example -- SoundButton StoryModeButton
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// BuildMainMenu fills these while the level is built, and Main reads them afterwards. They
    /// stay null until MainMenuScene has loaded.
    /// </summary>
    static MainMenuScene menu;
    static Transform canvas;
    static GameObject restartButton;

    static void Main(string[] buttons)
    {
        // The save folder is set and created before the level loads, so the scene's scripts and
        // the save-file check below both use this temporary folder.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "juice-stand-example");
        Directory.CreateDirectory(Application.persistentDataPath);
        string save = Path.Combine(Application.persistentDataPath, "playerInfo.dat");
        Console.WriteLine("Save folder: " + Application.persistentDataPath);

        // The builder must be registered before LoadLevel asks for the scene by name.
        Engine.RegisterScene("MainMenuScene", BuildMainMenu);
        Application.LoadLevel("MainMenuScene");

        HashSet<GameObject> riders = new HashSet<GameObject>();
        // 720 frames of the default 1/60 s step make twelve seconds of game time at a time scale
        // of 1.
        for (int frame = 0; frame < 60 * 12; frame++)
        {
            Engine.Frame();
            HashSet<GameObject> now = new HashSet<GameObject>();
            foreach (Transform child in canvas) now.Add(child.gameObject);
            // Each rider is reported once, because HashSet.Add returns false for one already seen.
            // PlayAudio is sent only on that first frame.
            foreach (GameObject rider in now)
            {
                if (!riders.Add(rider)) continue;
                Console.WriteLine($"{Time.time,5:0.0}s  {rider.name} spawned at x {rider.transform.position.x:0}");
                // The riders' clips call PlayAudio as they start; the stand-in plays no clips.
                rider.SendMessage("PlayAudio");
            }
            // Anything in the set that is no longer under the canvas has left it, so it is
            // reported once and dropped.
            riders.RemoveWhere(rider =>
            {
                if (now.Contains(rider)) return false;
                Console.WriteLine($"{Time.time,5:0.0}s  {rider.name} crossed the screen and was removed");
                return true;
            });
        }

        foreach (string button in buttons)
        {
            // A pressed button can load another level. Later names would then reach a menu that is
            // no longer in the scene, so they are skipped.
            if (Application.loadedLevelName != "MainMenuScene")
            {
                Console.WriteLine(button + ": not pressed, the main menu is no longer loaded");
                continue;
            }
            // The write time is taken before the press. A missing file counts as
            // DateTime.MinValue, so a file created by the press also differs and is reported as
            // written.
            DateTime saved = File.Exists(save) ? File.GetLastWriteTimeUtc(save) : DateTime.MinValue;
            menu.SendMessage(button);
            Console.WriteLine(button + ":");
            // The sprite name shows which soundSprites entry the button holds: index 1 for sound
            // on, 0 for off, as BuildMainMenu sets it.
            Console.WriteLine("  sound " + (AudioListener.pause ? "paused" : "playing") + ", button sprite " + menu.soundButton.sprite.name);
            Console.WriteLine("  level loaded: " + Application.loadedLevelName);
            if (!File.Exists(save)) Console.WriteLine("  no save file");
            else if (File.GetLastWriteTimeUtc(save) != saved) Console.WriteLine("  save file written with new-game values; restart button " + (restartButton.activeSelf ? "shown" : "hidden"));
            else Console.WriteLine("  save file unchanged");
        }
    }

    static GameObject Make(string name, Transform parent = null, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent);
        return go;
    }

    static void BuildMainMenu()
    {
        // The tags matter, because scripts find the save component with
        // FindGameObjectWithTag("DataPersistence").
        Make("Main Camera", null, "MainCamera").AddComponent<Camera>();
        Make("DataPersistence", null, "DataPersistence").AddComponent<DataPersistence>();

        GameObject ui = Make("Canvas");
        // Riders is the canvas handed to the menu. Main lists its children each frame to see
        // riders arrive and leave.
        canvas = Make("Riders", ui.transform).transform;
        menu = Make("MainMenuScene").AddComponent<MainMenuScene>();
        menu.canvas = canvas;
        menu.soundButton = Make("SoundButton", ui.transform).AddComponent<Image>();
        menu.soundSprites = new[] { new Sprite { name = "sound off" }, new Sprite { name = "sound on" } };
        menu.soundButton.sprite = menu.soundSprites[MainMenuScene.sound ? 1 : 0];
        GameObject kickScooter = Rider("Kick Scooter"), standingVehicle = Rider("Standing Vehicle"), wheelchair = Rider("Wheelchair");
        kickScooter.AddComponent<TitleKickScooter>().audioSource = kickScooter.AddComponent<AudioSource>();
        standingVehicle.AddComponent<TitleStandingVehicle>().audioSource = standingVehicle.AddComponent<AudioSource>();
        TitleWheelchair squeak = wheelchair.AddComponent<TitleWheelchair>();
        squeak.audioSource = wheelchair.AddComponent<AudioSource>();
        squeak.clips = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
        // titleDudes holds prefab templates, which get no messages themselves. Main reports only
        // objects that appear under the canvas.
        menu.titleDudes = new[] { Rider("Scooter"), Rider("Cyclist"), kickScooter, standingVehicle, wheelchair };

        Make("RestartText", ui.transform, "RestartText").AddComponent<Text>().text = "Restart";
        // Kept so Main can report whether a save left the restart button active.
        restartButton = Make("RestartButton", ui.transform, "RestartButton");
        restartButton.AddComponent<Button>();
    }

    /// <summary>A title rider prefab: a UI object moved by its TitleDude script.</summary>
    static GameObject Rider(string name)
    {
        GameObject rider = Engine.Prefab(name);
        rider.AddComponent<RectTransform>();
        rider.AddComponent<Image>();
        // Kinematic, so gravity does not pull the rider off its path.
        rider.AddComponent<Rigidbody2D>().isKinematic = true;
        rider.AddComponent<TitleDude>();
        return rider;
    }
}
