// Stand-in for the Unity engine: time, input, screen, application and the log. Not Unity itself.
// Members marked "host side" are not Unity API: they let the host press keys between frames.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static int frameCount;
        internal static double now;

        /// <summary>Scaled time since the start, in seconds.</summary>
        public static float time { get { return (float)now; } }
        /// <summary>This frame's step times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public enum KeyCode { C, E, F, P, Q, T, Space, Escape, LeftShift, KeypadEnter }

    public static class Input
    {
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<int> mousePressed = new HashSet<int>(), mouseDown = new HashSet<int>();
        static HashSet<string> buttonsPressed = new HashSet<string>(), buttonsDown = new HashSet<string>();
        static string nextInput = "", frameInput = "";

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyDown(string name) { return GetKeyDown(KeyOf(name)); }
        public static bool GetKey(KeyCode key) { return held.Contains(key) || down.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return mouseDown.Contains(button); }
        public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }

        /// <summary>The characters typed this frame; host side, setting it types them in the next frame.</summary>
        public static string inputString { get { return frameInput; } set { nextInput = value ?? ""; } }

        /// <summary>Host side: GetKeyDown and GetKey are true in the next frame only.</summary>
        public static void PressKey(KeyCode key) { pressed.Add(key); }

        /// <summary>Host side: GetKey stays true while held.</summary>
        public static void HoldKey(KeyCode key, bool isHeld)
        {
            if (isHeld) held.Add(key); else held.Remove(key);
        }

        /// <summary>Host side: GetMouseButtonDown in the next frame; button 0 also clicks what the crosshair is on.</summary>
        public static void PressMouseButton(int button) { mousePressed.Add(button); }

        /// <summary>Host side: GetButtonDown(buttonName) in the next frame.</summary>
        public static void PressButton(string buttonName) { buttonsPressed.Add(buttonName); }

        static KeyCode KeyOf(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

        internal static void NextFrame()
        {
            down = pressed; pressed = new HashSet<KeyCode>();
            mouseDown = mousePressed; mousePressed = new HashSet<int>();
            buttonsDown = buttonsPressed; buttonsPressed = new HashSet<string>();
            frameInput = nextInput; nextInput = "";
        }

        internal static void Clear()
        {
            foreach (HashSet<KeyCode> keys in new[] { pressed, down, held }) keys.Clear();
            mousePressed.Clear();
            mouseDown.Clear();
            buttonsPressed.Clear();
            buttonsDown.Clear();
            nextInput = frameInput = "";
        }
    }

    public static class Screen
    {
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
    }

    public static class Application
    {
        internal static string levelToLoad;

        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>Settable by the host.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "persistentData");

        /// <summary>The level loads at the end of the frame: every object not kept by DontDestroyOnLoad goes.</summary>
        public static void LoadLevel(string name)
        {
            Debug.Log("[level] " + name);
            levelToLoad = name;
        }

        public static void Quit()
        {
            Debug.Log("[quit]");
            foreach (GameObject owner in PlayerLoop.objects.ToArray()) PlayerLoop.SendToAll(owner, "OnApplicationQuit");
        }
    }

    /// <summary>Writes to standard output.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("[warning] " + message); }
        public static void LogError(object message) { Console.WriteLine("[error] " + message); }
    }
}
