// Stand-in for Unity's rendering types (Unity engine): Renderer, MeshRenderer, SkinnedMeshRenderer,
// LineRenderer, MeshFilter, Mesh, Light, LightShadows, RenderTexture, Shader, ScreenCapture and
// GUIStyle. Nothing is drawn: what the scripts set (materials, meshes, line points, light settings)
// is stored and read back.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Draws its object with materials. A renderer with none holds one blank "Default-Material".
    /// Reading material (or materials) gives this renderer its own copy of a shared material the
    /// first time, and the same copy afterwards; a material assigned through material is the
    /// renderer's own as it is. sharedMaterial reads and sets the first slot without copying.
    /// </summary>
    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] Material[] m_Materials = Array.Empty<Material>();
        readonly HashSet<Material> own = new HashSet<Material>();

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }

        Material[] Slots
        {
            get
            {
                if (m_Materials == null || m_Materials.Length == 0)
                    m_Materials = new[] { new Material((Material)null) { name = "Default-Material" } };
                return m_Materials;
            }
        }

        Material Own(int slot)
        {
            var slots = Slots;
            var m = slots[slot];
            if (m == null || own.Contains(m)) return m;
            var copy = new Material(m) { name = m.name + " (Instance)" };
            own.Add(copy);
            return slots[slot] = copy;
        }

        public Material sharedMaterial
        {
            get => Slots[0];
            set => Slots[0] = value;
        }

        public Material material
        {
            get => Own(0);
            set
            {
                Slots[0] = value;
                if (value != null) own.Add(value);
            }
        }

        public Material[] materials
        {
            get
            {
                var slots = Slots;
                var result = new Material[slots.Length];
                for (int i = 0; i < slots.Length; i++) result[i] = Own(i);
                return result;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    /// <summary>A line through its points; only the points and the look are stored.</summary>
    public class LineRenderer : Renderer
    {
        [SerializeField] Vector3[] m_Positions = Array.Empty<Vector3>();
        [SerializeField] Color m_StartColor = Color.white;
        [SerializeField] float m_StartWidth = 1f;

        public Color startColor { get => m_StartColor; set => m_StartColor = value; }
        public float startWidth { get => m_StartWidth; set => m_StartWidth = value; }

        /// <summary>How many points the line has; growing adds points at the origin, shrinking drops the last ones.</summary>
        public int positionCount
        {
            get => m_Positions.Length;
            set
            {
                var resized = m_Positions;
                Array.Resize(ref resized, Math.Max(0, value));
                m_Positions = resized;
            }
        }

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= m_Positions.Length)
            {
                Debug.LogError($"LineRenderer.SetPosition index out of bounds: {index} (positionCount {m_Positions.Length})");
                return;
            }
            m_Positions[index] = position;
        }

        public Vector3 GetPosition(int index) => m_Positions[index];

        /// <summary>Sets the first points, as many as both the array and positionCount hold.</summary>
        public void SetPositions(Vector3[] positions)
        {
            if (positions == null) return;
            Array.Copy(positions, m_Positions, Math.Min(positions.Length, m_Positions.Length));
        }
    }

    /// <summary>A mesh asset; only its name matters here.</summary>
    public class Mesh : Object
    {
    }

    /// <summary>Holds the mesh its object's renderer draws.</summary>
    public class MeshFilter : Component
    {
        [SerializeField] Mesh m_Mesh;

        public Mesh mesh { get => m_Mesh; set => m_Mesh = value; }
    }

    public enum LightShadows { None = 0, Hard = 1, Soft = 2 }

    /// <summary>A light; its shadow settings are stored.</summary>
    public class Light : Behaviour
    {
        [SerializeField] LightShadows m_Shadows;
        [SerializeField] int m_ShadowCustomResolution = -1;

        public LightShadows shadows { get => m_Shadows; set => m_Shadows = value; }

        /// <summary>The shadow map size; -1 (the default) leaves it to the quality settings.</summary>
        public int shadowCustomResolution { get => m_ShadowCustomResolution; set => m_ShadowCustomResolution = value; }
    }

    /// <summary>A texture a camera renders into: its size and depth. Nothing is rendered into it.</summary>
    public class RenderTexture : Texture
    {
        [SerializeField] int m_Depth;      // bits of the depth buffer

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            m_Depth = depth;
        }

        /// <summary>A texture of the same size and format as the other.</summary>
        public RenderTexture(RenderTexture textureToCopy)
        {
            if (textureToCopy == null) throw new ArgumentNullException(nameof(textureToCopy));
            width = textureToCopy.width;
            height = textureToCopy.height;
            m_Depth = textureToCopy.m_Depth;
        }

        /// <summary>Frees the texture's memory; here there is none, so nothing changes.</summary>
        public void Release() { }

        /// <summary>Marks the contents as not needed; here there are none.</summary>
        public void DiscardContents() { }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        /// <summary>A number for a shader property name: the same for the same name, distinct for others.</summary>
        public static int PropertyToID(string name)
        {
            name ??= "";
            lock (ids)
            {
                if (!ids.TryGetValue(name, out var id)) ids[name] = id = ids.Count + 1;
                return id;
            }
        }
    }

    public static class ScreenCapture
    {
        /// <summary>
        /// Saves a screenshot. Nothing is rendered, so the file is written empty: at the path given, or
        /// under Application.persistentDataPath when the name is relative (as on a phone).
        /// </summary>
        public static void CaptureScreenshot(string filename)
        {
            if (string.IsNullOrEmpty(filename)) return;
            var path = Path.IsPathRooted(filename) ? filename : Path.Combine(Application.persistentDataPath, filename);
            var folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
            File.WriteAllBytes(path, Array.Empty<byte>());
        }
    }

    /// <summary>A look for immediate-mode GUI text; nothing is drawn.</summary>
    public class GUIStyle
    {
    }
}
