// Stand-in for the Unity engine, written from the scripts' calls: bodies, contacts, the animator,
// cameras, textures, the GUI and gizmos. Nothing is simulated or rendered: contacts come from the
// host, and the screen and the webcam's picture are blank.
using System.Collections.Generic;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;
        public bool freezeRotation;
        public float drag;
        public float angularDrag = 0.05f;

        // One fixed step for a mass of 1.
        public void AddForce(Vector3 force)
        {
            velocity += force * Engine.fixedStep;
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public readonly GameObject gameObject;

        public Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value ? 1 : 0;
        }

        public void SetTrigger(string name)
        {
            parameters[name] = 1;
        }

        public float GetFloat(string name)
        {
            return parameters.TryGetValue(name, out float value) ? value : 0;
        }

        public bool GetBool(string name)
        {
            return GetFloat(name) != 0;
        }
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;
    }

    public class Skybox : Component
    {
        public Material material;
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Font : Object
    {
    }

    public class Texture : Object
    {
    }

    // The default camera; with no device here its picture stays blank.
    public class WebCamTexture : Texture
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public enum TextureFormat
    {
        RGB24
    }

    public class Texture2D : Texture
    {
        public readonly int width;
        public readonly int height;
        readonly byte[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        // Copies the screen's pixels, all black since nothing is rendered.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            int columns = System.Math.Min((int)source.width, width - destX);
            for (int row = destY; row < System.Math.Min(destY + (int)source.height, height); row++)
            {
                System.Array.Clear(pixels, (row * width + destX) * 3, columns * 3);
            }
        }

        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            using (var stream = new MemoryStream())
            {
                new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, stream);
                return stream.ToArray();
            }
        }
    }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle();
    }

    public static class GUI
    {
        static GUISkin current;
        internal static GUISkin builtInSkin = new GUISkin();
        public static Color contentColor;

        // What OnGUI drew this frame, for the host to read.
        public static readonly List<(Rect rect, string text)> labels = new List<(Rect rect, string text)>();

        // Null gives the default skin.
        public static GUISkin skin
        {
            get { return current ?? builtInSkin; }
            set { current = value; }
        }

        public static void Label(Rect position, string text)
        {
            labels.Add((position, text));
        }

        // True in the frame that mouse button 0 goes down with the pointer inside.
        public static bool Button(Rect position, Texture image)
        {
            return Input.down.Contains(0) && position.Contains(Input.pointer);
        }

        // True in every frame that mouse button 0 is held with the pointer inside.
        public static bool RepeatButton(Rect position, Texture image)
        {
            return Input.GetMouseButton(0) && position.Contains(Input.pointer);
        }
    }

    public static class Gizmos
    {
        public static Color color;

        // What was drawn, for the host to read.
        public static readonly List<(Vector3 center, float radius, Color color)> wireSpheres = new List<(Vector3 center, float radius, Color color)>();

        public static void DrawWireSphere(Vector3 center, float radius)
        {
            wireSpheres.Add((center, radius, color));
        }
    }
}
