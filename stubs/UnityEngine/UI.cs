// Stand-in for the Unity engine's UI components (UnityEngine.UI): they hold what the screen would
// show, and nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Slider : Component
    {
        public float minValue;
        public float maxValue;
        public float value;
    }

    public class RawImage : Component
    {
        public Texture2D texture;
        public Vector2 sizeDelta;

        /// <summary>
        /// Takes the texture's pixel size.
        /// </summary>
        public void SetNativeSize()
        {
            sizeDelta = new Vector2(texture.width, texture.height);
        }
    }
}
