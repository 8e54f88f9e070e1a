// A stand-in for the Unity engine, written from what src/ calls: renderers, materials, textures,
// particles and text meshes, kept as plain data since the stand-in draws no pixels; and the camera,
// one view straight down on the 20 by 20 floor.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material shared;
        [NonSerialized] bool own;

        /// <summary>Reading it the first time gives this renderer its own copy of its material.</summary>
        public Material material
        {
            get
            {
                if (!own && shared != null)
                    shared = new Material(shared);
                own = true;
                return shared;
            }
            set
            {
                shared = value;
                own = true;
            }
        }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Vector2 mainTextureOffset;

        /// <summary>A blank material: the start's placeholder for missing art.</summary>
        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            mainTextureScale = source.mainTextureScale;
            mainTextureOffset = source.mainTextureOffset;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public int width { get; }

        public int height { get; }

        public void SetPixel(int x, int y, Color color)
        {
            pixels[y * width + x] = color;
        }

        public Color GetPixel(int x, int y)
        {
            return pixels[y * width + x];
        }

        /// <summary>Would upload the pixels to the graphics card; there is none.</summary>
        public void Apply()
        {
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play(bool withChildren)
        {
            isPlaying = true;
        }

        public void Stop(bool withChildren)
        {
            isPlaying = false;
        }
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    public class Camera : Behaviour
    {
        const float view = 20;

        /// <summary>The first camera on an active object of the scene.</summary>
        public static Camera main
        {
            get { return Host.Active<Camera>().FirstOrDefault(); }
        }

        /// <summary>A screen pixel (origin bottom-left) maps linearly to world x and z; z of the
        /// screen point is the distance below the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (point.x / Screen.width - 0.5f) * view, eye.y - point.z,
                eye.z + (point.y / Screen.height - 0.5f) * view);
        }

        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            Vector3 eye = transform.position;
            return new Vector3(((point.x - eye.x) / view + 0.5f) * Screen.width,
                ((point.z - eye.z) / view + 0.5f) * Screen.height, eye.y - point.y);
        }

        /// <summary>Straight down through the pixel's point.</summary>
        public Ray ScreenPointToRay(Vector3 point)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(point.x, point.y, 0)), new Vector3(0, -1, 0));
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 800; }
        }

        public static int height
        {
            get { return 600; }
        }
    }
}
