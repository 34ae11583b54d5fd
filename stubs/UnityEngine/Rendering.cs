// Stand-in for Unity's rendering classes (renderers, materials, shaders, textures, lights, render and quality settings):
// they keep the values set on them and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        [SerializeField]
        internal Material[] m_Materials = new Material[0];
        bool m_Instanced;

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set
            {
                m_Materials = (Material[])value.Clone();
                m_Instanced = false;
            }
        }

        // Like Unity, reading material gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (m_Materials.Length == 0)
                {
                    m_Materials = new Material[] { new Material(Shader.Find("Diffuse")) };
                    m_Instanced = true;
                }
                Instance();
                return m_Materials[0];
            }
            set
            {
                m_Materials = new Material[] { value };
                m_Instanced = false;
            }
        }

        void Instance()
        {
            if (m_Instanced)
            {
                return;
            }
            for (int i = 0; i < m_Materials.Length; i++)
            {
                if (m_Materials[i] != null)
                {
                    Material copy = new Material(m_Materials[i]);
                    copy.name = m_Materials[i].name + " (Instance)";
                    m_Materials[i] = copy;
                }
            }
            m_Instanced = true;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones = new Transform[0];
    }

    public class TrailRenderer : Renderer
    {
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        // Every shader name is known: the shaders are the engine's and the game's art.
        public static Shader Find(string name)
        {
            // An unknown name gets a new, empty Shader, kept per name, where Unity's Shader.Find
            // returns null.
            Shader s;
            if (!s_Shaders.TryGetValue(name, out s))
            {
                s = new Shader();
                s.name = name;
                s_Shaders[name] = s;
            }
            return s;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

        public Shader shader;
        public int renderQueue = 2000;

        public Material(Shader shader)
        {
            this.shader = shader;
            m_Name = string.Empty;
        }

        // A material from shader source: the shader it names.
        public Material(string contents)
        {
            int start = contents.IndexOf('"');
            int end = start < 0 ? -1 : contents.IndexOf('"', start + 1);
            shader = Shader.Find(end < 0 ? string.Empty : contents.Substring(start + 1, end - start - 1));
            m_Name = string.Empty;
        }

        public Material(Material source)
        {
            shader = source.shader;
            renderQueue = source.renderQueue;
            m_Name = source.m_Name;
            foreach (KeyValuePair<string, Color> p in source.m_Colors)
            {
                m_Colors[p.Key] = p.Value;
            }
            foreach (KeyValuePair<string, Texture> p in source.m_Textures)
            {
                m_Textures[p.Key] = p.Value;
            }
        }

        internal Material()
        {
            shader = Shader.Find("Diffuse");
        }

        internal override Object CloneAsset()
        {
            return new Material(this);
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public Color GetColor(string propertyName)
        {
            Color c;
            return m_Colors.TryGetValue(propertyName, out c) ? c : Color.white;
        }

        public void SetColor(string propertyName, Color color)
        {
            m_Colors[propertyName] = color;
        }

        public Texture GetTexture(string propertyName)
        {
            Texture t;
            return m_Textures.TryGetValue(propertyName, out t) ? t : null;
        }

        public void SetTexture(string propertyName, Texture texture)
        {
            m_Textures[propertyName] = texture;
        }
    }

    public class Texture : Object
    {
        internal int m_Width;
        internal int m_Height;

        public int width
        {
            get { return m_Width; }
        }

        public int height
        {
            get { return m_Height; }
        }
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1
    }

    public class RenderTexture : Texture
    {
        public int depth;
        public RenderTextureFormat format;

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            m_Width = width;
            m_Height = height;
            this.depth = depth;
            this.format = format;
        }

        internal RenderTexture()
        {
        }
    }

    public enum LightType
    {
        Spot = 0,
        Directional = 1,
        Point = 2
    }

    public class Light : Behaviour
    {
        public LightType type = LightType.Point;
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
    }

    public enum QualityLevel
    {
        Fastest = 0,
        Fast = 1,
        Simple = 2,
        Good = 3,
        Beautiful = 4,
        Fantastic = 5
    }

    public static class QualitySettings
    {
        public static QualityLevel currentLevel = QualityLevel.Good;
        public static int pixelLightCount = 2;
        public static int antiAliasing;
    }
}
