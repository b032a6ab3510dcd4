// Stand-in for the Unity engine (UnityEngine): input, time, screen, application, debug log and random.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Space, Return, Escape,
        A, D, E, F, Q, R, S, W,
        Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7,
        LeftArrow, RightArrow, UpArrow, DownArrow
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();
        static bool[] mouse = new bool[3], mouseBefore = new bool[3];
        public static Vector3 mousePosition;

        /// <summary>The stand-in's own: sets what is held for the next frame.</summary>
        public static void SetFrame(IEnumerable<KeyCode> keys, bool[] mouseButtons, Vector3 position)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
            mouseBefore = mouse;
            mouse = (bool[])mouseButtons.Clone();
            mousePosition = position;
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && heldBefore.Contains(key);
        public static bool GetMouseButton(int button) => mouse[button];
        public static bool GetMouseButtonDown(int button) => mouse[button] && !mouseBefore[button];
        public static bool GetMouseButtonUp(int button) => !mouse[button] && mouseBefore[button];

        public static float GetAxisRaw(string axisName)
        {
            KeyCode minus, plus, minusArrow, plusArrow;
            if (axisName == "Horizontal") { minus = KeyCode.A; plus = KeyCode.D; minusArrow = KeyCode.LeftArrow; plusArrow = KeyCode.RightArrow; }
            else if (axisName == "Vertical") { minus = KeyCode.S; plus = KeyCode.W; minusArrow = KeyCode.DownArrow; plusArrow = KeyCode.UpArrow; }
            else throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            float value = 0;
            if (GetKey(plus) || GetKey(plusArrow)) value += 1;
            if (GetKey(minus) || GetKey(minusArrow)) value -= 1;
            return value;
        }

        /// <summary>
        /// Here GetAxis gives the raw -1, 0 or 1 at once, where Unity smooths keyboard axes toward
        /// the target over time.
        /// </summary>
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 1/60 s every frame, where Unity reports the real time the last frame took.
        /// </summary>
        public static float deltaTime => 1f / 60f;
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        static bool fullScreen = true;

        public static Resolution[] resolutions => new[]
        {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1600, height = 900 },
            new Resolution { width = 1920, height = 1080 },
        };

        // The display takes only the sizes it lists.
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            if (Array.FindIndex(resolutions, r => r.width == width && r.height == height) < 0) return;
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Application
    {
        public static string streamingAssetsPath => System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static void Quit() { StandInEngine.quitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
        /// <summary>
        /// Both overloads draw nothing here, while Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }
}
