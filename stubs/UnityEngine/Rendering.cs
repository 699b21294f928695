// Stand-in for Unity's drawing: shaders, materials, textures, meshes, renderers, lights, cameras,
// line renderers, render settings and quality settings keep their state; nothing is drawn.
// Texture2D.LoadImage reads a PNG's or JPEG's size.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Rendering;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the state of Unity's rendering classes in memory so game code can set and read it.
    /// Materials hold properties and keywords in dictionaries, and renderers copy their materials
    /// on first per-renderer access. Screen's size feeds the camera's projection and the blank
    /// screenshot.
    /// </summary>
    public enum RenderingPath { UsePlayerSettings = -1, VertexLit, Forward, DeferredLighting, DeferredShading }
    public enum LightShadows { None, Hard, Soft }
    public enum TextureFormat { ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }
    public enum ShadowQuality { Disable, HardOnly, All }

    public class Shader : Object
    {
        /// <summary>
        /// Always returns a new shader with the given name; Unity returns null when no shader of
        /// that name exists.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        readonly HashSet<string> keywords = new HashSet<string>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader; name = source.name; renderQueue = source.renderQueue;
            properties = new Dictionary<string, object>(source.properties);
            keywords = new HashSet<string>(source.keywords);
        }
        internal Material() { }
        public Shader shader { get; set; }
        public int renderQueue { get; set; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get; set; }
        public void SetColor(string property, Color value) => properties[property] = value;
        public Color GetColor(string property) => properties.TryGetValue(property, out var v) && v is Color c ? c : Color.white;
        public void SetFloat(string property, float value) => properties[property] = value;
        public void SetInt(string property, int value) => properties[property] = (float)value;
        public float GetFloat(string property) => properties.TryGetValue(property, out var v) && v is float f ? f : 0;
        public void SetTexture(string property, Texture value) => properties[property] = value;
        public Texture GetTexture(string property) => properties.TryGetValue(property, out var v) ? v as Texture : null;
        public void EnableKeyword(string keyword) => keywords.Add(keyword);
        public void DisableKeyword(string keyword) => keywords.Remove(keyword);
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        internal Texture2D() { }
        public void Apply() { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false) { }
        /// <summary>
        /// Reads only the size, from a PNG header or from a JPEG start-of-frame marker; Unity also
        /// decodes the pixels into the texture.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
                height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
                return true;
            }
            for (int i = 2; data[0] == 0xFF && data[1] == 0xD8 && i + 9 < data.Length; i += 2 + (data[i + 2] << 8 | data[i + 3]))
                if (data[i] == 0xFF && data[i + 1] >= 0xC0 && data[i + 1] <= 0xC2)
                {
                    height = data[i + 5] << 8 | data[i + 6];
                    width = data[i + 7] << 8 | data[i + 8];
                    return true;
                }
            return false;
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        internal RenderTexture() { }
    }

    public class Sprite : Object { }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public int[] triangles { get; set; } = new int[0];
        public Bounds bounds { get; set; }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = default; return; }
            var b = new Bounds(vertices[0], Vector3.zero);
            foreach (var v in vertices) b.Encapsulate(v);
            bounds = b;
        }
        /// <summary>
        /// Fills normals with zero vectors; Unity computes them from the triangles.
        /// </summary>
        public void RecalculateNormals() => normals = new Vector3[vertices.Length];
        public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
        /// <summary>
        /// Hands back the shared mesh itself, whereas Unity's getter gives the filter its own copy
        /// on first access.
        /// </summary>
        public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
    }

    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        bool instanced;
        public bool enabled { get; set; } = true;
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public Material sharedMaterial { get => shared.FirstOrDefault(); set { shared = new[] { value }; instanced = false; } }
        public Material material
        {
            get { Instance(); return shared.FirstOrDefault(); }
            set => sharedMaterial = value;
        }
        public Material[] materials
        {
            get { Instance(); return (Material[])shared.Clone(); }
            set { shared = (Material[])value.Clone(); instanced = true; }
        }
        void Instance()
        {
            if (instanced) return;
            shared = shared.Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray();
            instanced = true;
        }
        public virtual Bounds bounds
        {
            get
            {
                var mesh = GetComponent<MeshFilter>()?.sharedMesh;
                if (mesh == null) return new Bounds(transform.position, Vector3.zero);
                // Bounds only the transformed centre, min and max, whereas Unity encloses all
                // eight transformed corners, so under rotation this box can be smaller.
                var b = new Bounds(transform.TransformPoint(mesh.bounds.center), Vector3.zero);
                b.Encapsulate(transform.TransformPoint(mesh.bounds.min));
                b.Encapsulate(transform.TransformPoint(mesh.bounds.max));
                return b;
            }
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        public bool useWorldSpace { get; set; } = true;
        public float startWidth { get; set; } = 1;
        public float endWidth { get; set; } = 1;
        public int positionCount { get => points.Length; set { var p = points; Array.Resize(ref p, value); points = p; } }
        public void SetVertexCount(int count) => positionCount = count;
        public Vector3 GetPosition(int index) => points[index];
        public void SetPositions(Vector3[] positions) { positionCount = positions.Length; Array.Copy(positions, points, positions.Length); }
    }

    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1;
        public float range { get; set; } = 10;
        public LightShadows shadows { get; set; }
        public int cullingMask { get; set; } = -1;
    }


    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
        /// <summary>
        /// Same as main here; Unity gives the camera now rendering, and null outside rendering.
        /// </summary>
        public static Camera current => main;
        public float fieldOfView { get; set; } = 60;
        public float farClipPlane { get; set; } = 1000;
        public int cullingMask { get; set; } = -1;
        public float depth { get; set; }
        public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;
        public RenderingPath actualRenderingPath => renderingPath == RenderingPath.UsePlayerSettings ? RenderingPath.Forward : renderingPath;
        public bool allowHDR { get; set; } = true;
        public bool allowMSAA { get; set; } = true;
        public RenderTexture targetTexture { get; set; }
        float Focal => Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var local = transform.InverseTransformPoint(p);
            return local.z == 0 ? new Vector3(0.5f, 0.5f, 0)
                : new Vector3(0.5f + local.x / local.z * Focal / Screen.width, 0.5f + local.y / local.z * Focal / Screen.height, local.z);
        }
        public Ray ScreenPointToRay(Vector3 p) =>
            new Ray(transform.position, transform.TransformDirection(new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, Focal)));
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class Skybox : Behaviour
    {
        public Material material { get; set; }
    }



    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static Material skybox { get; set; }
        public static AmbientMode ambientMode { get; set; } = AmbientMode.Skybox;
        public static Color ambientSkyColor { get; set; }
        public static Light sun { get; set; }
    }

    public static class QualitySettings
    {
        static int level = 2;
        /// <summary>
        /// Fixed six levels, starting at Medium; in Unity the list comes from the project's quality
        /// settings.
        /// </summary>
        public static readonly string[] names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = Mathf.Clamp(index, 0, names.Length - 1);
        public static float shadowDistance { get; set; } = 40;
        public static ShadowQuality shadows { get; set; } = ShadowQuality.All;
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static bool fullScreen { get; set; } = true;
        public static Resolution currentResolution => new Resolution { width = width, height = height };
        public static int sleepTimeout { get; set; }
        public static bool lockCursor { get; set; }
        /// <summary>
        /// Takes effect at once; Unity applies the change at the end of the frame.
        /// </summary>
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public static class SystemInfo
    {
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
        /// <summary>
        /// Always 0 here, unlike Unity, which reports the device's video memory.
        /// </summary>
        public static int graphicsMemorySize => 0;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class ScreenCapture
    {
        /// <summary>
        /// Writes a blank PNG of the screen's size: nothing is drawn here. As on a phone, a relative
        /// name is taken under the persistent data path.
        /// </summary>
        public static void CaptureScreenshot(string filename)
        {
            filename = System.IO.Path.Combine(Application.persistentDataPath, filename);
            var raw = new System.IO.MemoryStream();
            using (var z = new System.IO.Compression.ZLibStream(raw, System.IO.Compression.CompressionLevel.Fastest, true))
                for (int y = 0; y < Screen.height; y++) z.Write(new byte[1 + Screen.width * 3]);
            using var png = new System.IO.BinaryWriter(System.IO.File.Create(filename));
            png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 });
            Chunk(png, "IHDR", BigEndian(Screen.width).Concat(BigEndian(Screen.height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
        }
        static byte[] BigEndian(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
        static void Chunk(System.IO.BinaryWriter w, string type, byte[] data)
        {
            var body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            uint crc = 0xFFFFFFFF;
            foreach (var b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            w.Write(BigEndian(data.Length)); w.Write(body); w.Write(BigEndian((int)~crc));
        }
    }

    public static class DynamicGI
    {
        public static void UpdateEnvironment() { }
    }

    public static class StaticBatchingUtility
    {
        public static void Combine(GameObject root) { foreach (var t in root.GetComponentsInChildren<Transform>()) t.gameObject.isStatic = true; }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
    public enum AmbientMode { Skybox = 0, Trilight = 1, Flat = 3, Custom = 4 }
    public enum BlendMode { Zero = 0, One = 1, SrcAlpha = 5, OneMinusSrcAlpha = 10 }
}
