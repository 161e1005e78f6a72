// Stand-in for Unity's legacy Input manager (the engine is not rebuilt): the host sets keys, mouse
// buttons, mouse position, touches and axes; a press shows as "down" (and a release as "up") during
// the next frame only.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only two of Unity's five touch phases exist here, keeping Unity's values, so no touch can be
    /// reported as moved, stationary or cancelled.
    /// </summary>
    public enum TouchPhase
    {
        Began = 0,
        Ended = 3,
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    // Unity's key codes for the keys a player (or the host) may use.
    public enum KeyCode
    {
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        C = 99, K = 107, U = 117,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
    }

    public static partial class Input
    {
        static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>(), keysReleased = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static readonly HashSet<int> buttonsHeld = new HashSet<int>();
        static HashSet<int> buttonsPressed = new HashSet<int>(), buttonsReleased = new HashSet<int>();
        static HashSet<int> buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
        static Touch[] currentTouches = new Touch[0];
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        // ---- host side ----

        public static void SetKey(KeyCode key, bool held)
        {
            if (held && keysHeld.Add(key)) keysPressed.Add(key);
            else if (!held && keysHeld.Remove(key)) keysReleased.Add(key);
        }

        public static void SetMouseButton(int button, bool held)
        {
            if (held && buttonsHeld.Add(button)) buttonsPressed.Add(button);
            else if (!held && buttonsHeld.Remove(button)) buttonsReleased.Add(button);
        }

        public static Vector3 mousePosition { get; set; }

        public static void SetTouches(params Touch[] touches) => currentTouches = touches ?? new Touch[0];

        public static void SetAxis(string name, float value) => axes[name] = value;

        // ---- frame (Engine) ----

        internal static void BeginFrame()
        {
            (keysDown, keysPressed) = (keysPressed, keysDown);
            (keysUp, keysReleased) = (keysReleased, keysUp);
            (buttonsDown, buttonsPressed) = (buttonsPressed, buttonsDown);
            (buttonsUp, buttonsReleased) = (buttonsReleased, buttonsUp);
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            keysUp.Clear();
            buttonsDown.Clear();
            buttonsUp.Clear();
        }

        internal static void Clear()
        {
            keysHeld.Clear();
            buttonsHeld.Clear();
            foreach (var set in new[] { keysPressed, keysReleased, keysDown, keysUp }) set.Clear();
            foreach (var set in new[] { buttonsPressed, buttonsReleased, buttonsDown, buttonsUp }) set.Clear();
            currentTouches = new Touch[0];
            axes.Clear();
            mousePosition = Vector3.zero;
        }

        // ---- game side ----

        public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool anyKeyDown => keysDown.Count > 0 || buttonsDown.Count > 0;

        public static bool GetMouseButtonDown(int button) => buttonsDown.Contains(button);

        public static int touchCount => currentTouches.Length;
        public static Touch GetTouch(int index) => currentTouches[index];
        public static Touch[] touches => (Touch[])currentTouches.Clone();

        /// <summary>
        /// An axis that the host has not set reads as 0 in this stub, unlike Unity, which throws
        /// for an axis name that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
    }
}
