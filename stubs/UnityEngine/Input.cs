// Stand-in for Unity's Input: keys, mouse and touches that the host sets before a frame.
// The first touch also drives the mouse, as on a phone.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, W, A, S, D, Space, Return, LeftAlt }

    public struct Touch
    {
        public Vector2 position { get; internal set; }
    }

    public static class Input
    {
        static HashSet<KeyCode> keys = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), lastHeld = new HashSet<KeyCode>();
        static Vector2[] setTouches = Array.Empty<Vector2>(), touches = Array.Empty<Vector2>();
        static Vector2 setMouse;
        static bool setButton, button, lastButton;

        /// <summary>Host: the keys held from the next frame on.</summary>
        public static void SetKeys(params KeyCode[] down) => keys = new HashSet<KeyCode>(down);
        /// <summary>Host: the mouse in screen points and whether the left button is held.</summary>
        public static void SetMouse(Vector2 position, bool buttonHeld) { setMouse = position; setButton = buttonHeld; }
        /// <summary>Host: the fingers on the screen, in screen points.</summary>
        public static void SetTouches(params Vector2[] points) => setTouches = points;

        internal static void Reset()
        {
            keys.Clear(); held.Clear(); lastHeld.Clear();
            setTouches = touches = Array.Empty<Vector2>();
            setMouse = default;
            mousePosition = default;
            setButton = button = lastButton = false;
        }

        internal static void BeginFrame()
        {
            lastHeld = held;
            held = new HashSet<KeyCode>(keys);
            lastButton = button;
            touches = setTouches;
            button = touches.Length > 0 || setButton;
            mousePosition = touches.Length > 0 ? (Vector3)touches[0] : setMouse;
        }

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => new Touch { position = touches[index] };
        public static Vector3 mousePosition { get; private set; }
        public static bool GetMouseButton(int b) => b == 0 && button;
        public static bool GetMouseButtonDown(int b) => b == 0 && button && !lastButton;
        public static bool GetMouseButtonUp(int b) => b == 0 && !button && lastButton;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !lastHeld.Contains(key);
    }
}
