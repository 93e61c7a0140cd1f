// Stand-in for UnityEngine.Input: no keys, buttons or touches unless the driver (EngineHost) gives them.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    public sealed class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_Down = new HashSet<KeyCode>(), s_Up = new HashSet<KeyCode>();
        static readonly List<KeyValuePair<KeyCode, bool>> s_Queue = new List<KeyValuePair<KeyCode, bool>>();
        static Input()
        {
            EngineHost.ResetStatics += () => { s_Held.Clear(); s_Down.Clear(); s_Up.Clear(); s_Queue.Clear(); mousePosition = Vector3.zero; };
        }

        public static Vector3 mousePosition { get; internal set; }
        public static bool anyKey { get { return s_Held.Count > 0; } }
        public static bool anyKeyDown { get { return s_Down.Count > 0; } }
        /// <summary>
        /// Touch input is always zero here, whatever the driver queues.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static bool multiTouchEnabled { get; set; }
        public static bool GetKey(KeyCode k) { return s_Held.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return s_Down.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return s_Up.Contains(k); }
        public static bool GetMouseButton(int b) { return GetKey(KeyCode.Mouse0 + b); }
        public static bool GetMouseButtonDown(int b) { return GetKeyDown(KeyCode.Mouse0 + b); }
        public static bool GetMouseButtonUp(int b) { return GetKeyUp(KeyCode.Mouse0 + b); }
        /// <summary>
        /// Both axis reads always give 0 for any name in this stub. Unity reads the configured axis
        /// and throws an ArgumentException for an unknown axis name.
        /// </summary>
        public static float GetAxis(string axisName) { return 0f; }
        public static float GetAxisRaw(string axisName) { return 0f; }

        /// <summary>Driver: press (down=true) or release a key or mouse button; seen from the next frame on.</summary>
        internal static void Queue(KeyCode k, bool down) { s_Queue.Add(new KeyValuePair<KeyCode, bool>(k, down)); }
        internal static void BeginFrame()
        {
            foreach (var e in s_Queue)
            {
                if (e.Value) { if (s_Held.Add(e.Key)) s_Down.Add(e.Key); }
                else if (s_Held.Remove(e.Key)) s_Up.Add(e.Key);
            }
            s_Queue.Clear();
        }
        internal static void EndFrame() { s_Down.Clear(); s_Up.Clear(); }
    }
}
