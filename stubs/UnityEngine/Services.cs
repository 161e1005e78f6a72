// Stand-in for Unity's static services Time, Random, Debug, Application and Screen (the engine is not
// rebuilt): clocks advance one fixed step a frame (Engine.FrameDelta); Debug writes to the console;
// the host sets the screen size, data paths and platform.
using System;

namespace UnityEngine
{
    public static class Time
    {
        static float _timeScale = 1f;

        internal static double scaledClock;
        internal static double unscaledClock;

        public static float timeScale { get => _timeScale; set => _timeScale = Math.Max(0f, value); }
        public static float deltaTime => Engine.FrameDelta * _timeScale;
        public static float unscaledDeltaTime => Engine.FrameDelta;
        public static float unscaledTime => (float)unscaledClock;
        public static int frameCount { get; private set; }

        internal static void Advance(float frame)
        {
            frameCount++;
            scaledClock += (double)frame * _timeScale;
            unscaledClock += frame;
        }

        internal static void Clear()
        {
            _timeScale = 1f;
            scaledClock = 0;
            unscaledClock = 0;
            frameCount = 0;
        }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();

        public static void InitState(int seed) => rng = new System.Random(seed);

        public static float value => (float)rng.NextDouble();

        // Both ends included.
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive);

        // The maximum is excluded; an empty range gives the minimum.
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive <= minInclusive ? minInclusive : rng.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static bool isDebugBuild => Engine.DevelopmentBuild;

        static string Text(object message) => message == null ? "Null" : message.ToString();

        public static void Log(object message) => Console.WriteLine(Text(message));
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + Text(message));
        public static void LogError(object message) => Console.WriteLine("Error: " + Text(message));
        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);

        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; }
        public static string dataPath { get; set; } = Environment.CurrentDirectory;
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static int targetFrameRate { get; set; } = -1;

        // OnApplicationQuit now; the host sees Engine.QuitRequested and stops.
        public static void Quit() => Engine.Quit();
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }
}
