// Stand-in for the Unity engine (UnityEngine): rendering objects (textures, materials, shaders, fonts, sprites, meshes,
// renderers, camera, lights, particles) holding their fields; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }

    public enum RenderTextureFormat
    {
        ARGB4444 = 5,
        Default = 7
    }

    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2
    }

    public class Texture : Object
    {
        [SerializeField] private int mWidth;
        [SerializeField] private int mHeight;

        public virtual int width { get { return mWidth; } set { mWidth = value; } }
        public virtual int height { get { return mHeight; } set { mHeight = value; } }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
    }

    public class Texture2D : Texture
    {
        private Color[] mPixels;

        internal Texture2D() : this(2, 2) { }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        /// <summary>
        /// The mipChain argument is ignored here, whereas Unity allocates mipmap levels for the
        /// texture when it is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            Resize(width, height);
            this.format = format;
        }

        public TextureFormat format { get; private set; }

        private void Resize(int w, int h)
        {
            base.width = Math.Max(0, w);
            base.height = Math.Max(0, h);
            mPixels = new Color[base.width * base.height];
        }

        public override int width { get { return base.width; } set { } }
        public override int height { get { return base.height; } set { } }

        /// <summary>
        /// Coordinates outside the texture are dropped in this stub, whereas Unity clamps or
        /// repeats them according to wrapMode.
        /// </summary>
        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height) mPixels[y * width + x] = color;
        }

        /// <summary>
        /// Apply does nothing here, whereas Unity uploads the pixels set with SetPixel to the
        /// graphics card.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

        // Copies from the active render target; nothing is rendered, so the region reads as cleared pixels.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++) SetPixel(destX + x, destY + y, Color.clear);
            }
        }

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { ReadPixels(source, destX, destY); }

        // The raw pixels, four bytes each; not a PNG file (no image is drawn here).
        public byte[] EncodeToPNG()
        {
            byte[] bytes = new byte[mPixels.Length * 4];
            for (int i = 0; i < mPixels.Length; i++)
            {
                Color32 c = mPixels[i];
                bytes[i * 4] = c.r;
                bytes[i * 4 + 1] = c.g;
                bytes[i * 4 + 2] = c.b;
                bytes[i * 4 + 3] = c.a;
            }
            return bytes;
        }

        /// <summary>
        /// Gives true for any non-null array without decoding it, so size and pixels stay as they
        /// were; Unity decodes PNG or JPG data, resizes the texture to match and gives false when
        /// the data cannot be read.
        /// </summary>
        public bool LoadImage(byte[] data) { return data != null; }
        public bool LoadImage(byte[] data, bool markNonReadable) { return data != null; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
        }

        internal RenderTexture() : this(256, 256, 0) { }

        public static RenderTexture active { get; set; }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public bool isPowerOfTwo { get; set; }

        public void Release() { }
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> sShaders = new Dictionary<string, Shader>();

        internal Shader() { }

        /// <summary>
        /// Fixed at true here, whereas in Unity it depends on the graphics hardware.
        /// </summary>
        public bool isSupported { get { return true; } }

        /// <summary>
        /// Any name finds a shader here, created and cached on first use, so the result is never
        /// null; Unity gives null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader s;
            if (!sShaders.TryGetValue(name, out s))
            {
                s = new Shader();
                s.name = name;
                sShaders[name] = s;
            }
            return s;
        }

    }

    public sealed class ShaderVariantCollection : Object
    {
        public bool isWarmedUp { get; private set; }

        public void WarmUp() { isWarmedUp = true; }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> mProperties = new Dictionary<string, object>();

        internal Material() : this(Shader.Find("Standard")) { }

        public Material(Shader shader)
        {
            this.shader = shader;
            renderQueue = 2000;
        }

        public Material(Material source)
        {
            CopyPropertiesFromMaterial(source);
            name = source.name;
        }

        public Shader shader { get; set; }
        public int renderQueue { get; set; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        private T Get<T>(string key, T fallback)
        {
            object v;
            return mProperties.TryGetValue(key, out v) && v is T t ? t : fallback;
        }

        public void SetFloat(string name, float value) { mProperties[name] = value; }
        public float GetFloat(string name) { return Get(name, 0f); }
        public void SetInt(string name, int value) { mProperties[name] = (float)value; }
        public int GetInt(string name) { return (int)Get(name, 0f); }
        public void SetColor(string name, Color value) { mProperties[name] = value; }
        public Color GetColor(string name) { return Get(name, Color.white); }
        public void SetVector(string name, Vector4 value) { mProperties[name] = value; }
        public void SetTexture(string name, Texture value) { mProperties[name] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
        public void SetTextureScale(string name, Vector2 value) { mProperties[name + "_ST_Scale"] = value; }
        public Vector2 GetTextureScale(string name) { return Get(name + "_ST_Scale", Vector2.one); }
        public void EnableKeyword(string keyword) { mProperties["#" + keyword] = true; }
        public void DisableKeyword(string keyword) { mProperties.Remove("#" + keyword); }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            shader = mat.shader;
            renderQueue = mat.renderQueue;
            mProperties.Clear();
            foreach (KeyValuePair<string, object> p in mat.mProperties) mProperties[p.Key] = p.Value;
        }
    }

    public class Sprite : Object
    {
        internal Sprite() { }

        public Texture2D texture { get; internal set; }
        public Rect rect { get; internal set; }
        public Vector2 pivot { get; internal set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot };
        }
    }

    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }

        public Material material { get; set; }

        public void RequestCharactersInTexture(string characters, int size) { }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            extents = size * 0.5f;
        }

        public Vector3 size { get { return extents * 2f; } set { extents = value * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }

        public void Encapsulate(Vector3 point)
        {
            Vector3 lo = Vector3.Min(min, point), hi = Vector3.Max(max, point);
            center = (lo + hi) * 0.5f;
            extents = (hi - lo) * 0.5f;
        }
    }

    public sealed class Mesh : Object
    {
        private int[] mTriangles = new int[0];

        /// <summary>
        /// The arrays are stored and handed back as the same references here; Unity's mesh returns
        /// a copy on each read and copies on assignment, so in Unity editing a read array changes
        /// nothing until it is assigned back.
        /// </summary>
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public int[] triangles { get { return mTriangles; } set { mTriangles = value ?? new int[0]; } }
        public Bounds bounds { get; set; }

        public void MarkDynamic() { }

        public void Clear()
        {
            vertices = new Vector3[0];
            uv = new Vector2[0];
            uv2 = new Vector2[0];
            mTriangles = new int[0];
        }

        /// <summary>
        /// The submesh argument is ignored and the triangles replace the whole list, whereas Unity
        /// sets only the triangles of the given submesh.
        /// </summary>
        public void SetTriangles(int[] triangles, int submesh) { this.triangles = triangles; }

        public void RecalculateBounds()
        {
            if (vertices.Length == 0)
            {
                bounds = new Bounds();
                return;
            }
            Bounds b = new Bounds(vertices[0], Vector3.zero);
            foreach (Vector3 v in vertices) b.Encapsulate(v);
            bounds = b;
        }
    }

    public class MeshFilter : Component
    {
        [SerializeField] private Mesh mMesh;

        // Like the engine: reading mesh when none is assigned creates one and assigns it.
        public Mesh mesh
        {
            get { return mMesh ?? (mMesh = new Mesh()); }
            set { mMesh = value; }
        }
    }

    public class Renderer : Component
    {
        [SerializeField] private Material[] mMaterials = new Material[0];
        [SerializeField] private bool mEnabled = true;
        [NonSerialized] private bool mInstanced;

        public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; }

        public Material sharedMaterial
        {
            get { return mMaterials.Length > 0 ? mMaterials[0] : null; }
            set
            {
                if (mMaterials.Length == 0) mMaterials = new Material[1];
                mMaterials[0] = value;
                mInstanced = false;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])mMaterials.Clone(); }
            set { mMaterials = value != null ? (Material[])value.Clone() : new Material[0]; mInstanced = false; }
        }

        // Like the engine: reading material gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (mMaterials.Length == 0) return null;
                MakeInstances();
                return mMaterials[0];
            }
            set { sharedMaterial = value; mInstanced = true; }
        }

        public Material[] materials
        {
            get
            {
                MakeInstances();
                return (Material[])mMaterials.Clone();
            }
            set { sharedMaterials = value; mInstanced = true; }
        }

        private void MakeInstances()
        {
            if (mInstanced) return;
            for (int i = 0; i < mMaterials.Length; i++)
            {
                if (mMaterials[i] != null) mMaterials[i] = new Material(mMaterials[i]) { name = mMaterials[i].name + " (Instance)" };
            }
            mInstanced = true;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
        public void Clear() { }
    }

    public class ParticleSystem : Component
    {
        [SerializeField] private float mDuration = 5f;
        [SerializeField] private bool mLoop = true;
        [NonSerialized] private float mPlayStart = -1f;

        public float startSize { get; set; } = 1f;
        public float duration { get { return mDuration; } }
        public bool loop { get { return mLoop; } set { mLoop = value; } }

        // Playing from Play() until its duration has run out (a looping system plays on).
        public bool isPlaying { get { return mPlayStart >= 0f && (mLoop || Time.time - mPlayStart < mDuration); } }

        public void Play()
        {
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true)) ps.mPlayStart = Time.time;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (Object o in EngineHost.FindLive(typeof(Camera), false))
                {
                    Camera c = (Camera)o;
                    if (c.enabled && c.CompareTag("MainCamera")) return c;
                }
                return null;
            }
        }

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float aspect { get { return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; } }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : (int)(Screen.width * rect.width); } }
        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : (int)(Screen.height * rect.height); } }
        public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, pixelWidth, pixelHeight); } }

        public void Render() { }

        // Viewport mapping: camera space through a perspective or orthographic projection; z is the distance along forward.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfH = orthographic ? orthographicSize : Math.Max(local.z, 1e-6f) * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float halfW = halfH * aspect;
            return new Vector3(local.x / halfW * 0.5f + 0.5f, local.y / halfH * 0.5f + 0.5f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfH = orthographic ? orthographicSize : position.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float halfW = halfH * aspect;
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * halfW, (position.y - 0.5f) * 2f * halfH, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }

        public Vector3 ViewportToScreenPoint(Vector3 p)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + p.x * r.width, r.y + p.y * r.height, p.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 p)
        {
            Rect r = pixelRect;
            return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z);
        }
    }

    public class Light : Behaviour
    {
    }

    public class Projector : Behaviour
    {
        public float nearClipPlane { get; set; } = 0.1f;
        public float farClipPlane { get; set; } = 100f;
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 10f;
        public int ignoreLayers { get; set; }
        public Material material { get; set; }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
    }

    public static class GL
    {
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor, float depth) { }
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image) { }
        public static void Label(Rect position, string text) { }
    }

    public static class StaticBatchingUtility
    {
        public static void Combine(GameObject staticBatchRoot) { }
        public static void Combine(GameObject[] gos, GameObject staticBatchRoot) { }
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects { get { return true; } }
    }
}
