// A plain stand-in for the Unity engine, not the engine: the mouse, the keys and one touch, set by the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        A,
        D
    }

    public enum TouchPhase
    {
        Began,
        Ended
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly Queue<Touch> touches = new Queue<Touch>();
        static Touch? touch;

        public static Vector3 mousePosition { get; set; } = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);

        public static int touchCount => touch.HasValue ? 1 : 0;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static Touch GetTouch(int index) => touch.Value;

        // Down in the next frame only.
        public static void PressKey(KeyCode key) => pressed.Add(key);

        // Each queued touch lasts one frame, in turn.
        public static void QueueTouch(Touch next) => touches.Enqueue(next);

        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
            touch = touches.Count > 0 ? touches.Dequeue() : (Touch?)null;
        }
    }
}
