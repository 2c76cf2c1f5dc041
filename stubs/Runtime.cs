// Stand-in for Unity's runtime services: Application (levels and the save folder), Time, Screen,
// Input (touches set by the host), Random, Debug, AudioListener and the touch keyboard.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The folder for save files; the host may point it elsewhere.</summary>
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-stand-in");
        public static int loadedLevel;
        public static string loadedLevelName = string.Empty;

        /// <summary>Unloads the scene's objects, except those kept on load, and builds the named level.</summary>
        public static void LoadLevel(string name) => Engine.LoadLevel(name);
        public static void LoadLevel(int index) => Engine.LoadLevel(index);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        /// <summary>The fingers on the screen this frame, set by the host.</summary>
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
    }

    public static class Random
    {
        static System.Random generator = new System.Random(0);

        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>A whole number from min up to, but not including, max.</summary>
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);

        /// <summary>A number from min to max, both included.</summary>
        public static float Range(float min, float max) =>
            min + (max - min) * (float)(generator.Next() / (double)(int.MaxValue - 1));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public enum TouchScreenKeyboardType { Default }

    /// <summary>The on-screen keyboard: the host types into the one last opened and marks it done.</summary>
    public class TouchScreenKeyboard
    {
        public static TouchScreenKeyboard opened;
        public string text;
        public bool done;

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection,
            bool multiline, bool secure, bool alert, string textPlaceholder) =>
            opened = new TouchScreenKeyboard { text = text };
    }
}
