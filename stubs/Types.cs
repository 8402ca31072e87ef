// Stand-in for the Unity engine's value types and plain components (not Unity itself), only as far
// as the scripts in src/ and the example use them.
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0f, 1f, 0f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class ColorUtility
    {
        /// <summary>Reads #RRGGBB or #RRGGBBAA; anything else gives false.</summary>
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            // Unity also reads #RGB, #RGBA and colour names such as red, while this stub accepts
            // only the two long forms.
            color = new Color(0f, 0f, 0f, 1f);
            if (htmlString == null || htmlString.Length != 7 && htmlString.Length != 9 || htmlString[0] != '#')
                return false;
            float[] channels = { 0f, 0f, 0f, 1f };
            for (int i = 0; i < (htmlString.Length - 1) / 2; i++)
            {
                if (!int.TryParse(htmlString.Substring(1 + 2 * i, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out int value))
                    return false;
                channels[i] = value / 255f;
            }
            color = new Color(channels[0], channels[1], channels[2], channels[3]);
            return true;
        }

        public static string ToHtmlStringRGB(Color color)
        {
            return Channel(color.r) + Channel(color.g) + Channel(color.b);
        }

        static string Channel(float value) => ((int)System.MathF.Round(System.Math.Clamp(value, 0f, 1f) * 255f)).ToString("X2");
    }

    public class Sprite : Object
    {
    }

    public class Canvas : Component
    {
        public int sortingOrder;
    }

    public class Animator : Component
    {
        /// <summary>The state last played (the stand-in keeps only its name).</summary>
        public string state { get; private set; }
        public void Play(string stateName) => state = stateName;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true for good in this stub, while in Unity it turns false once the clip
        /// ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }
}
