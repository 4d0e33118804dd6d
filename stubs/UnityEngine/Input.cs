// Stand-in for the Unity engine (not Unity itself): input answers what the host fed it for the current frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { G, H, I, J, Alpha1, Alpha2, Alpha3, Alpha4 }

    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<int> buttonsDown = new HashSet<int>();
        public static readonly HashSet<int> buttonsUp = new HashSet<int>();
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static float GetAxis(string axis) => axes.TryGetValue(axis, out var value) ? value : 0;
        public static bool GetMouseButtonDown(int button) => buttonsDown.Contains(button);
        public static bool GetMouseButtonUp(int button) => buttonsUp.Contains(button);

        // the mouse stays where it was
        public static void Clear()
        {
            keysDown.Clear(); axes.Clear(); buttonsDown.Clear(); buttonsUp.Clear();
        }
    }
}
