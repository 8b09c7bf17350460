// Stand-in for Unity's value types and assets (Vector2, Vector3, Color, Sprite, AudioClip), its
// AudioSource, WWW and the AOT namespace. Art and sound are blank placeholders with a name: there
// is no renderer and no sound device here, so an AudioSource only keeps its state.
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static readonly Color white = new Color(1, 1, 1, 1);
        public static readonly Color black = new Color(0, 0, 0, 1);
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    /// <summary>Reads file:// URLs; anything else gives no bytes, as there is no network here.</summary>
    public class WWW : System.IDisposable
    {
        public WWW(string url)
        {
            var path = url.StartsWith("file://") ? url.Substring(7) : null;
            bytes = path != null && File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
        }

        public bool isDone { get { return true; } }
        public byte[] bytes { get; private set; }

        public void Dispose() { bytes = null; }
    }
}

namespace AOT
{
}
