// Stand-in for the Unity engine's touch and mouse input: the host sets the touches on the screen
// and the mouse button.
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

        /// <summary>
        /// Whether the host holds the mouse's button 0 down.
        /// </summary>
        public static bool mouseButton;

        public static int touchCount { get { return touches.Length; } }

        /// <summary>
        /// An index out of range throws, as on the device.
        /// </summary>
        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        /// <summary>
        /// Touches simulate the mouse too: button 0 is down while the screen is touched.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return button == 0 && (mouseButton || touches.Length > 0);
        }
    }
}
