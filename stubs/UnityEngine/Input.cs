// Stand-in for the Unity engine (UnityEngine): input devices and the screen. No device is attached: nothing is pressed;
// the touches on the screen are those a host or a test puts there (SetTouches); the mouse position and screen size are settable.
using System;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        private static Touch[] sTouches = new Touch[0];

        public static int touchCount { get { return sTouches.Length; } }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= sTouches.Length) throw new ArgumentException("Index out of bounds.");
            return sTouches[index];
        }

        // The fingers on the screen from now on (none: all lifted).
        public static void SetTouches(params Touch[] touches) { sTouches = touches ?? new Touch[0]; }

        public static bool GetKeyDown(KeyCode key) { return false; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; } = -2;

    }
}
