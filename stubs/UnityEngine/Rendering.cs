// Plain stand-in of the Unity engine (written from the callers in src/): Camera with the orthographic view, renderers, sprites, textures, materials, meshes, audio clips and Gizmos, as data holders (no renderer).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // An orthographic camera looking along +z, without rotation.
    public sealed class Camera : Behaviour
    {
        [SerializeField]
        float m_OrthographicSize = 5f;
        [SerializeField]
        float m_Depth;

        // The enabled camera named "Main Camera" (Unity's name for the camera tagged MainCamera), else
        // the first enabled camera.
        public static Camera main
        {
            get
            {
                List<Camera> cameras = PlayerLoop.Live<Camera>();
                // Unlike Unity, which returns null when no enabled camera is tagged MainCamera,
                // this stub checks the name instead of the tag and falls back to any live camera.
                return cameras.Find(c => c.name == "Main Camera") ?? (cameras.Count > 0 ? cameras[0] : null);
            }
        }

        /// <summary>
        /// This property is read-only in this stub, while Unity's orthographicSize can also be set.
        /// </summary>
        public float orthographicSize => m_OrthographicSize;

        public float depth
        {
            get => m_Depth;
            set => m_Depth = value;
        }

        public float aspect => (float)Screen.width / Screen.height;

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(d.x / (2f * m_OrthographicSize * aspect) + 0.5f, d.y / (2f * m_OrthographicSize) + 0.5f, d.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position) => transform.position + new Vector3(
            (position.x - 0.5f) * 2f * m_OrthographicSize * aspect, (position.y - 0.5f) * 2f * m_OrthographicSize, position.z);
    }

    public class Renderer : Component
    {
        [SerializeField]
        bool m_Enabled = true;
        [SerializeField]
        int m_SortingOrder;
        [SerializeField]
        Material m_Material;

        public bool enabled
        {
            get => m_Enabled;
            set => m_Enabled = value;
        }

        public int sortingOrder
        {
            get => m_SortingOrder;
            set => m_SortingOrder = value;
        }

        public Material sharedMaterial => m_Material;

        /// <summary>
        /// There is no getter in this stub. In Unity, reading material gives this renderer its own
        /// instance of the material.
        /// </summary>
        public Material material
        {
            set => m_Material = value;
        }
    }

    public sealed class MeshRenderer : Renderer
    {
    }

    public enum SpriteMaskInteraction
    {
        None,
        VisibleInsideMask,
        VisibleOutsideMask
    }

    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField]
        Sprite m_Sprite;
        [SerializeField]
        Color m_Color = Color.white;
        [SerializeField]
        SpriteMaskInteraction m_MaskInteraction;

        public Sprite sprite
        {
            get => m_Sprite;
            set => m_Sprite = value;
        }

        public Color color
        {
            get => m_Color;
            set => m_Color = value;
        }

        public SpriteMaskInteraction maskInteraction
        {
            set => m_MaskInteraction = value;
        }
    }

    public sealed class SpriteMask : Renderer
    {
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
    }

    // Art that the repository does not hold: Resources gives a blank one named after its path.
    public class Texture : Object
    {
        internal int m_Width = 100;
        internal int m_Height = 100;

        public int width => m_Width;
        public int height => m_Height;
    }

    public enum TextureFormat
    {
        ARGB32 = 5,
        RGBA32 = 4
    }

    public sealed class Texture2D : Texture
    {
        Texture2D()
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            m_Width = width;
            m_Height = height;
        }

        // Takes the size from a PNG header; no pixels are kept.
        public bool LoadImage(byte[] data)
        {
            byte[] png = { 0x89, (byte)'P', (byte)'N', (byte)'G' };
            // Only PNG headers are recognised, so JPG data, which Unity's LoadImage also reads,
            // returns false here and leaves the size unchanged.
            if (data == null || data.Length < 24 || data[0] != png[0] || data[1] != png[1] || data[2] != png[2] || data[3] != png[3])
                return false;
            m_Width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            m_Height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }
    }

    public sealed class Sprite : Object
    {
        Rect m_Rect = new Rect(0f, 0f, 100f, 100f);
        Vector2 m_Pivot = new Vector2(50f, 50f);

        Sprite()
        {
        }

        public Rect rect => m_Rect;

        // In pixels from the rect's bottom-left corner.
        public Vector2 pivot => m_Pivot;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);

        /// <summary>
        /// This stub ignores pixelsPerUnit and keeps no texture. Unity stores both on the sprite
        /// and uses them for its bounds.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite
        {
            name = texture != null ? texture.name : "",
            m_Rect = rect,
            m_Pivot = Vector2.Scale(pivot, rect.size)
        };
    }

    public sealed class AudioClip : Object
    {
    }

    // Named float and colour properties; "_Color" is the main colour.
    public class Material : Object
    {
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        Material()
        {
        }

        internal Material(string name) => this.name = name;

        public Material(Material source)
        {
            name = source.name;
            m_Floats = new Dictionary<string, float>(source.m_Floats);
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
        }

        public Color color
        {
            get => GetColor("_Color");
            set => SetColor("_Color", value);
        }

        public float GetFloat(string name) => m_Floats.TryGetValue(name, out float value) ? value : 0f;

        public void SetFloat(string name, float value) => m_Floats[name] = value;

        public Color GetColor(string name) => m_Colors.TryGetValue(name, out Color value) ? value : name == "_Color" ? Color.white : Color.clear;

        public void SetColor(string name, Color value) => m_Colors[name] = value;
    }

    // Editor drawing: nothing is drawn.
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawSphere(Vector3 center, float radius)
        {
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawCube(Vector3 center, Vector3 size)
        {
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }
}
