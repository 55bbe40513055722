// Stand-in for Unity's asset types (Unity engine) that UI and configs reference: Sprite, Texture,
// Texture2D, Material. Art is not rebuilt: each is a blank placeholder with a name and a size; a
// material stores the properties set on it.
using System;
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

    /// <summary>
    /// A material: its properties as set (floats, colors, the main texture offset, shader passes).
    /// HasProperty is true for a property that was set; a copy made from another material has its
    /// values. color is the "_Color" property (white when unset).
    /// </summary>
    public class Material : Object
    {
        static readonly int ColorId = Shader.PropertyToID("_Color");
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        readonly Dictionary<int, Color> colors = new Dictionary<int, Color>();
        readonly Dictionary<string, bool> passes = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

        public Material(Material source)
        {
            name = source?.name ?? "";
            if (source == null) return;
            foreach (var p in source.floats) floats[p.Key] = p.Value;
            foreach (var p in source.colors) colors[p.Key] = p.Value;
            foreach (var p in source.passes) passes[p.Key] = p.Value;
            mainTextureOffset = source.mainTextureOffset;
        }

        public Color color { get => colors.TryGetValue(ColorId, out var c) ? c : Color.white; set => colors[ColorId] = value; }
        public Vector2 mainTextureOffset { get; set; }

        public bool HasProperty(string name)
        {
            int id = Shader.PropertyToID(name);
            return floats.ContainsKey(id) || colors.ContainsKey(id);
        }

        public void SetFloat(string name, float value) => SetFloat(Shader.PropertyToID(name), value);
        public void SetFloat(int nameID, float value) => floats[nameID] = value;
        public float GetFloat(string name) => GetFloat(Shader.PropertyToID(name));
        public float GetFloat(int nameID) => floats.TryGetValue(nameID, out var v) ? v : 0f;

        public void SetColor(string name, Color value) => colors[Shader.PropertyToID(name)] = value;
        /// <summary>The color set under that name; clear (0,0,0,0) when none was.</summary>
        public Color GetColor(string name) => colors.TryGetValue(Shader.PropertyToID(name), out var c) ? c : default;

        /// <summary>Turns a shader pass (by its light mode name) on or off; every pass is on until turned off.</summary>
        public void SetShaderPassEnabled(string passName, bool enabled) => passes[passName ?? ""] = enabled;
        public bool GetShaderPassEnabled(string passName) => !passes.TryGetValue(passName ?? "", out var on) || on;
    }
}
