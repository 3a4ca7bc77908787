// Stand-ins for Unity's Input and KeyCode: keys pressed by the host (Engine.PressKey) read down
// in the next frame and up in the one after; the gyro is a blank device.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> sPressed = new HashSet<KeyCode>();
        private static HashSet<KeyCode> sDown = new HashSet<KeyCode>();
        private static HashSet<KeyCode> sUp = new HashSet<KeyCode>();
        private static Gyroscope sGyro;

        public static bool GetKey(KeyCode key)
        {
            return sDown.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return sDown.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return sUp.Contains(key);
        }

        public static Gyroscope gyro
        {
            get { return sGyro ?? (sGyro = new Gyroscope()); }
        }

        internal static void Press(KeyCode key)
        {
            sPressed.Add(key);
        }

        internal static void NextFrame()
        {
            sUp = sDown;
            sDown = new HashSet<KeyCode>(sPressed);
            sPressed.Clear();
        }

        internal static void Reset()
        {
            sPressed.Clear();
            sDown.Clear();
            sUp.Clear();
            sGyro = null;
        }
    }
}
