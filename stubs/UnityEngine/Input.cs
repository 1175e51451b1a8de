// Stand-in for UnityEngine.Input: key and mouse state, set through EngineLoop (PressKey, SetMouseButton, SetMousePosition).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
        static readonly bool[] s_Held = new bool[3];
        static readonly bool[] s_Down = new bool[3];
        static readonly bool[] s_Up = new bool[3];

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only one-frame presses are kept here, so Unity's GetKey and GetKeyUp have no
        /// counterpart.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }
        public static bool GetMouseButton(int button) { return s_Held[button]; }
        public static bool GetMouseButtonDown(int button) { return s_Down[button]; }
        public static bool GetMouseButtonUp(int button) { return s_Up[button]; }

        internal static void SetMouse(int button, bool held)
        {
            if (s_Held[button] == held) return;
            s_Held[button] = held;
            if (held) s_Down[button] = true; else s_Up[button] = true;
        }

        // One-frame states end with the frame.
        internal static void EndFrame()
        {
            s_KeysDown.Clear();
            for (int i = 0; i < 3; i++) s_Down[i] = s_Up[i] = false;
        }

        internal static void Reset()
        {
            EndFrame();
            for (int i = 0; i < 3; i++) s_Held[i] = false;
            mousePosition = Vector3.zero;
        }
    }
}
