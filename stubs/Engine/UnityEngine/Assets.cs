// Stand-in for Unity's asset types (Unity engine) that UI and configs reference: Sprite, Texture,
// Texture2D, Material. Art is not rebuilt: each is a blank placeholder with a name and a size.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; } = 256;
        public virtual int height { get; set; } = 256;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; } = new Texture2D(256, 256);
        public Rect rect => new Rect(0, 0, texture.width, texture.height);

        /// <summary>A blank placeholder sprite with the given name.</summary>
        public static Sprite Create(string name) => new Sprite { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        public Material(Material source) { name = source?.name ?? ""; }
        public Color color { get; set; } = Color.white;
        public Vector2 mainTextureOffset { get; set; }
        public void SetFloat(int nameID, float value) => floats[nameID] = value;
        public float GetFloat(int nameID) => floats.TryGetValue(nameID, out var v) ? v : 0f;
    }
}
