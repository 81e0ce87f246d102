// Stand-in for the Unity engine's components and assets that the scripts name. Nothing is drawn
// and there is no physics step: a Rigidbody2D keeps its velocity, and a Sprite is a named blank
// placeholder.
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public int pixelWidth;
        public int pixelHeight;

        /// <summary>
        /// The active camera tagged "MainCamera".
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject obj in Engine.objects)
                    if (obj.activeSelf && obj.tag == "MainCamera")
                        return obj.GetComponent<Camera>();
                return null;
            }
        }

        /// <summary>
        /// Maps a screen point for an orthographic camera: the screen's centre lies at the camera's
        /// position, and its height spans twice orthographicSize.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float scale = 2 * orthographicSize / pixelHeight;
            Vector3 camera = transform.position;
            return new Vector3(camera.x + (position.x - pixelWidth / 2f) * scale, camera.y + (position.y - pixelHeight / 2f) * scale, camera.z + position.z);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
    }

    public class ParticleSystem : Component
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Texture2D : Object
    {
        public int width;
        public int height;
    }

    /// <summary>
    /// Downloads an http(s) or file:// URL when made, so a coroutine that yields it resumes on the
    /// next frame.
    /// </summary>
    public class WWW : System.IDisposable
    {
        public Texture2D texture;

        public WWW(string url)
        {
            byte[] png = url.StartsWith("file://") ? File.ReadAllBytes(new System.Uri(url).LocalPath) : new HttpClient().GetByteArrayAsync(url).Result;
            // A PNG's header chunk holds the width and height as big-endian ints at bytes 16 and 20.
            texture = new Texture2D { width = BigEndian(png, 16), height = BigEndian(png, 20) };
        }

        /// <summary>
        /// The download is read whole at once, so nothing is left to release.
        /// </summary>
        public void Dispose()
        {
        }

        static int BigEndian(byte[] bytes, int at)
        {
            return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
        }
    }
}
