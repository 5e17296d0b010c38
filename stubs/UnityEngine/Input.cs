// Stand-in for Unity's Input: answers with what the host set through the PlayerLoop.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly bool[] held = new bool[3], released = new bool[3];

        /// <summary>Screen position; screen units are world units here. The host sets it.</summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return held[button];
        }

        public static bool GetMouseButtonUp(int button)
        {
            return released[button];
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            System.Array.Clear(released);
        }
    }
}
