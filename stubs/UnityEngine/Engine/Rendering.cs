// Stand-in for Unity's rendering objects (Renderer, Material, Shader, Texture, Texture2D, Mesh, Font): state only, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 1;
        public virtual int height { get; set; } = 1;
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        Color[] m_Pixels;
        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; m_Pixels = new Color[Math.Max(0, width * height)]; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
        Color[] Pixels { get { if (m_Pixels == null || m_Pixels.Length != width * height) m_Pixels = new Color[Math.Max(0, width * height)]; return m_Pixels; } }
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) Pixels[y * width + x] = c; }
        public Color GetPixel(int x, int y) { return x >= 0 && y >= 0 && x < width && y < height ? Pixels[y * width + x] : Color.clear; }
        /// <summary>
        /// Picks the nearest lower pixel with no blending or wrapping here, while Unity
        /// interpolates between the nearest pixels.
        /// </summary>
        public Color GetPixelBilinear(float u, float v) { return GetPixel((int)(u * (width - 1)), (int)(v * (height - 1))); }
        public Color[] GetPixels() { return (Color[])Pixels.Clone(); }
        public void SetPixels(Color[] colors) { if (colors != null) Array.Copy(colors, Pixels, Math.Min(colors.Length, Pixels.Length)); }
        public void ReadPixels(Rect source, int destX, int destY) { ReadPixels(source, destX, destY, true); }
        // nothing is rendered here: the screen reads as black
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++) SetPixel(destX + x, destY + y, Color.black);
        }
        /// <summary>
        /// Returns an empty array here, while Unity returns the texture encoded as PNG.
        /// </summary>
        public byte[] EncodeToPNG() { return new byte[0]; }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public bool Resize(int w, int h) { width = w; height = h; m_Pixels = null; return true; }
        /// <summary>
        /// Only checks that data is non-empty here, so no pixels are decoded and the size stays the
        /// same, while Unity decodes the image and resizes the texture to it.
        /// </summary>
        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
        public static Texture2D whiteTexture { get { Texture2D t = new Texture2D(1, 1); t.SetPixel(0, 0, Color.white); return t; } }
        public static Texture2D blackTexture { get { Texture2D t = new Texture2D(1, 1); t.SetPixel(0, 0, Color.black); return t; } }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
        public int depth { get; set; }
        public static RenderTexture active { get; set; }
        public bool Create() { return true; }
        public void Release() { }
        public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
        public static RenderTexture GetTemporary(int width, int height, int depth) { return new RenderTexture(width, height, depth); }
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public sealed class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here, while Unity returns null when no shader has that name.
        /// </summary>
        public static Shader Find(string name) { Shader s = new Shader(); s.SetName(name); return s; }
        public int renderQueue { get; set; } = 2000;
        public bool isSupported { get { return true; } }
        public static int PropertyToID(string name) { return name.GetHashCode(); }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            if (source == null) return;
            shader = source.shader; renderQueue = source.renderQueue;
            foreach (var kv in source.m_Props) m_Props[kv.Key] = kv.Value;
            SetName(source.GetName());
        }
        public Material(string contents) { }
        internal Material() { }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public bool HasProperty(string name) { return m_Props.ContainsKey(name) || name == "_Color" || name == "_MainTex"; }
        public void SetColor(string name, Color c) { m_Props[name] = c; }
        public Color GetColor(string name) { return m_Props.TryGetValue(name, out object v) && v is Color c ? c : Color.white; }
        public void SetFloat(string name, float f) { m_Props[name] = f; }
        public float GetFloat(string name) { return m_Props.TryGetValue(name, out object v) && v is float f ? f : 0f; }
        public void SetInt(string name, int i) { m_Props[name] = (float)i; }
        public int GetInt(string name) { return (int)GetFloat(name); }
        public void SetVector(string name, Vector4 v) { m_Props[name] = v; }
        public Vector4 GetVector(string name) { return m_Props.TryGetValue(name, out object v) && v is Vector4 x ? x : Vector4.zero; }
        public void SetTexture(string name, Texture t) { m_Props[name] = t; }
        public Texture GetTexture(string name) { return m_Props.TryGetValue(name, out object v) ? v as Texture : null; }
        public void SetTextureOffset(string name, Vector2 o) { if (name == "_MainTex") mainTextureOffset = o; m_Props[name + "_ST_o"] = o; }
        public void SetTextureScale(string name, Vector2 s) { if (name == "_MainTex") mainTextureScale = s; m_Props[name + "_ST_s"] = s; }
        public void SetMatrix(string name, Matrix4x4 m) { m_Props[name] = m; }
        public void CopyPropertiesFromMaterial(Material m) { if (m != null) foreach (var kv in m.m_Props) m_Props[kv.Key] = kv.Value; }
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Bounds bounds { get; set; }
        public int vertexCount { get { return vertices.Length; } }
        /// <summary>
        /// Normals and colors32 are kept here, while Unity's Clear empties all vertex data and
        /// triangles.
        /// </summary>
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; colors = new Color[0]; }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            Bounds b = new Bounds(vertices[0], Vector3.zero);
            foreach (Vector3 v in vertices) b.Encapsulate(v);
            bounds = b;
        }
        /// <summary>
        /// Leaves normals unchanged here, while Unity computes them from the triangles.
        /// </summary>
        public void RecalculateNormals() { }
        public void MarkDynamic() { }
    }

    public sealed class Font : Object
    {
        public Material material { get; set; }
        public Font() { }
        public Font(string name) { SetName(name); }
    }

    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        bool m_Enabled = true;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isVisible { get { return m_Enabled && gameObject.activeInHierarchy; } }
        public bool castShadows { get; set; }
        public bool receiveShadows { get; set; }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
        }
        public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; } }
        // Unity hands out an instance of the shared material on first access of .material.
        public Material material
        {
            get
            {
                Material m = sharedMaterial;
                if (m == null) { m = new Material((Shader)null); m.SetName("Default-Material (Instance)"); sharedMaterial = m; }
                else if (!m.GetName().EndsWith(" (Instance)")) { m = new Material(m); m.SetName(m.GetName() + " (Instance)"); sharedMaterial = m; }
                return m;
            }
            set { sharedMaterial = value; }
        }
        public Material[] materials
        {
            get { for (int i = 0; i < m_Materials.Length; i++) if (m_Materials[i] != null && !m_Materials[i].GetName().EndsWith(" (Instance)")) { Material m = new Material(m_Materials[i]); m.SetName(m.GetName() + " (Instance)"); m_Materials[i] = m; } return (Material[])m_Materials.Clone(); }
            set { sharedMaterials = value; }
        }
        /// <summary>
        /// Built as a box at the position with the absolute lossy scale as its size, not from any
        /// mesh, while Unity's bounds enclose the rendered geometry in world space.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, AbsLossyScale()); } }
        Vector3 AbsLossyScale() { Vector3 s = transform.lossyScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        public Transform rootBone { get; set; }
        public bool updateWhenOffscreen { get; set; }
    }
    public sealed class MeshFilter : Component
    {
        Mesh m_Mesh;
        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
        public Mesh mesh { get { if (m_Mesh == null) m_Mesh = new Mesh(); return m_Mesh; } set { m_Mesh = value; } }
    }
}
