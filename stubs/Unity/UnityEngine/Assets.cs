// Stand-in for UnityEngine's asset types. Missing art is a blank placeholder.
using System.Collections.Generic;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }

    public class Sprite : Object
    {
        public Bounds bounds;

        /// <summary>
        /// The sprite's area in its texture, in pixels.
        /// </summary>
        public Rect rect;
    }

    public class Texture : Object
    {
    }

    /// <summary>
    /// A material's shader properties, as set: a blank material has none.
    /// </summary>
    public class Material : Object
    {
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();
        private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();

        /// <summary>
        /// True only for a value set on this object, unlike Unity, which checks the properties of
        /// the material's shader.
        /// </summary>
        public bool HasProperty(string name)
        {
            return _floats.ContainsKey(name) || _colors.ContainsKey(name);
        }

        public float GetFloat(string name)
        {
            float value;
            return _floats.TryGetValue(name, out value) ? value : 0f;
        }

        public void SetFloat(string name, float value)
        {
            _floats[name] = value;
        }

        public Color GetColor(string name)
        {
            Color value;
            return _colors.TryGetValue(name, out value) ? value : Color.clear;
        }

        public void SetColor(string name, Color value)
        {
            _colors[name] = value;
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer
    {
    }
}
