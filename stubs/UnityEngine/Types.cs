// Stand-in for the Unity engine (UnityEngine): the value types, math, time and the built-in components that the
// game's scripts use. Art (Texture, Sprite, Material) is a blank placeholder; nothing is rendered.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    }

    public struct Quaternion
    {
        /// <summary>
        /// Gives all four components zero, unlike Unity, whose identity has w = 1.
        /// </summary>
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color blue => new Color(0, 0, 1, 1);
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public static class Mathf
    {
        public static int Abs(int value) => Math.Abs(value);
    }

    public static class Random
    {
        internal static System.Random rng = new System.Random();

        // Max exclusive; with min above max the result lies in (max, min].
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            return min < max ? rng.Next(min, max) : max + 1 + rng.Next(min - max);
        }

        /// <summary>
        /// Max is exclusive here because NextDouble stays below 1, while Unity's float Range can
        /// return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { Escape }

    public enum TextAnchor { LowerCenter }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public Texture mainTexture;
    }

    // Reading material gives this renderer its own copy, as in Unity; setting it shares the given one.
    public class Renderer : Component
    {
        [SerializeField] Material sharedMaterialValue;
        bool ownMaterial;

        public Material material
        {
            get
            {
                if (!ownMaterial)
                {
                    Material shared = sharedMaterialValue;
                    sharedMaterialValue = new Material
                    {
                        name = (shared?.name ?? "Default-Material") + " (Instance)",
                        color = shared?.color ?? new Color(1, 1, 1, 1),
                        mainTexture = shared?.mainTexture
                    };
                    ownMaterial = true;
                }
                return sharedMaterialValue;
            }
            set
            {
                sharedMaterialValue = value;
                ownMaterial = false;
            }
        }
    }

    public class LineRenderer : Renderer
    {
        [SerializeField] Vector3[] positions = new Vector3[2];

        public Vector3 GetPosition(int index) => positions[index];

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class TrailRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Collider : Component { }

    public class Rigidbody : Component { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Prints a line instead of playing audio; Stop likewise only prints.
        /// </summary>
        public void Play() => Engine.Print("[sound] " + name + " plays");

        public void Stop() => Engine.Print("[sound] " + name + " stops");
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Empty body: the parameter is not stored, where Unity sets it on the animator.
        /// </summary>
        public void SetBool(string name, bool value) { }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }
}
