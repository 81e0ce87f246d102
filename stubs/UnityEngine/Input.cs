// Stand-in for the Unity engine's touch input: the host sets the touches on the screen.
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        /// <summary>
        /// The touches on the screen, set by the host.
        /// </summary>
        public static Touch[] touches = new Touch[0];

        public static int touchCount { get { return touches.Length; } }

        /// <summary>
        /// An index out of range throws, as on the device.
        /// </summary>
        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        /// <summary>
        /// The mouse is simulated by touch: button 0 is down while the screen is touched.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return button == 0 && touches.Length > 0;
        }
    }
}
