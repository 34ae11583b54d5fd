// Stand-in for UnityEngine.Input, fed by the host (Hosting/HostInput): keys pressed and the wheel turned for one frame, no touches.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13,
        Escape = 27,
        Space = 32,
        A = 97,
        UpArrow = 273,
        DownArrow = 274,
        Mouse0 = 323
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        internal static readonly List<KeyCode> s_Release = new List<KeyCode>();
        internal static string s_InputString = string.Empty;
        internal static float s_ScrollWheel;

        public static Vector3 mousePosition = Vector3.zero;
        public static Vector3 acceleration = Vector3.zero;
        public static bool multiTouchEnabled;

        public static int touchCount
        {
            get { return 0; }
        }

        public static Touch GetTouch(int index)
        {
            throw new System.ArgumentException("Index out of bounds.");
        }

        public static bool GetKey(KeyCode key)
        {
            return s_Held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_Down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return s_Up.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return GetKey(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetKeyDown(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return GetKeyUp(KeyCode.Mouse0 + button);
        }

        public static float GetAxis(string axisName)
        {
            // Only "Mouse ScrollWheel" reads a value; every other name gives 0, even a name no
            // axis is set up for, where Unity throws an ArgumentException.
            return axisName == "Mouse ScrollWheel" ? s_ScrollWheel : 0f;
        }

        public static bool anyKey
        {
            get { return s_Held.Count > 0; }
        }

        public static bool anyKeyDown
        {
            get { return s_Down.Count > 0; }
        }

        public static string inputString
        {
            get { return s_InputString; }
        }

        /// <summary>
        /// Keys release on their own: a key in s_Down this frame is still held next frame and reads
        /// as up the frame after, while Unity follows the real key.
        /// </summary>
        internal static void EndFrame()
        {
            s_Up.Clear();
            foreach (KeyCode k in s_Release)
            {
                s_Held.Remove(k);
                s_Up.Add(k);
            }
            s_Release.Clear();
            s_Release.AddRange(s_Down);
            s_Down.Clear();
            s_InputString = string.Empty;
            s_ScrollWheel = 0f;
        }

        internal static void Reset()
        {
            s_Held.Clear();
            s_Down.Clear();
            s_Up.Clear();
            s_Release.Clear();
            s_InputString = string.Empty;
            s_ScrollWheel = 0f;
        }
    }
}
