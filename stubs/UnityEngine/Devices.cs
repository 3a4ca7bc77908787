// Stand-ins for Unity's Screen and Gyroscope: a fixed 1024 x 768 screen and a blank gyro that
// never turns.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
    }

    public class Gyroscope
    {
        public bool enabled;

        public Quaternion attitude { get { return Quaternion.identity; } }
        public Vector3 rotationRate { get { return Vector3.zero; } }
    }
}
