// Stand-in for Unity's Input: keys, buttons and axes by name, mouse and acceleration, all
// set by the host through Host; a key or button is "down" in the first frame it is held.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>();
        static HashSet<string> before = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        internal static void EndFrame() => before = new HashSet<string>(held);
        static string Key(KeyCode key) => "key:" + key;
        /// <summary>
        /// A name that matches no KeyCode becomes KeyCode.None through FirstOrDefault, so GetKey on
        /// it is simply false; Unity throws ArgumentException for an unknown key name.
        /// </summary>
        static string Key(string name) => "key:" + KeyNames.Resolve(name);

        public static bool GetKey(KeyCode key) => held.Contains(Key(key));
        public static bool GetKeyDown(KeyCode key) => held.Contains(Key(key)) && !before.Contains(Key(key));
        public static bool GetKeyUp(KeyCode key) => !held.Contains(Key(key)) && before.Contains(Key(key));
        public static bool GetKey(string name) => held.Contains(Key(name));
        public static bool GetKeyDown(string name) => held.Contains(Key(name)) && !before.Contains(Key(name));
        public static bool GetKeyUp(string name) => !held.Contains(Key(name)) && before.Contains(Key(name));
        public static bool GetButton(string name) => held.Contains("button:" + name);
        public static bool GetButtonUp(string name) => !held.Contains("button:" + name) && before.Contains("button:" + name);
        public static bool GetMouseButton(int button) => held.Contains("mouse:" + button);
        public static bool GetMouseButtonDown(int button) => held.Contains("mouse:" + button) && !before.Contains("mouse:" + button);
        /// <summary>
        /// Returns the stored value as set, with no smoothing, and 0 for a name never set; Unity
        /// smooths keyboard axes over frames and throws for an axis the Input Manager does not
        /// define.
        /// </summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;
        /// <summary>
        /// Always collapses to -1, 0 or 1; Unity's GetAxisRaw gives those only for keys and buttons
        /// and returns a joystick axis's analog value unchanged.
        /// </summary>
        public static float GetAxisRaw(string name) => axes.TryGetValue(name, out var v) ? (v > 0 ? 1 : v < 0 ? -1 : 0) : 0;
        public static Vector3 mousePosition { get; internal set; }
        public static Vector3 acceleration { get; internal set; }
    }

    static class KeyNames
    {
        internal static KeyCode Resolve(string name)
        {
            name = name.Trim().ToLowerInvariant();
            if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
            if (name.StartsWith("[") && name.Length == 3 && char.IsDigit(name[1])) return KeyCode.Keypad0 + (name[1] - '0');
            return System.Enum.GetValues(typeof(KeyCode)).Cast<KeyCode>().FirstOrDefault(k => k.ToString().ToLowerInvariant() == name.Replace(" ", ""));
        }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Pause, Delete, Insert, Home, End, PageUp, PageDown,
        UpArrow, DownArrow, LeftArrow, RightArrow,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt,
        Mouse0, Mouse1, Mouse2,
        JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
        JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11
    }
}
