// Stand-ins for Unity's renderers, materials, shaders, meshes, particles and Graphics.
// Nothing is drawn: each keeps the values that code sets and gives them back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>
        /// Find never returns null: any name, even one that names no shader, gives a new Shader
        /// carrying that name, unlike Unity, which returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader s = new Shader();
            s.name = name;
            return s;
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> mFloats = new Dictionary<string, float>();
        private readonly Dictionary<string, Texture> mTextures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Vector2> mOffsets = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Vector2> mScales = new Dictionary<string, Vector2>();

        public Shader shader;
        public Color color = Color.white;
        public int renderQueue = 2000;

        public Material()
        {
        }

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public void SetFloat(string name, float value)
        {
            mFloats[name] = value;
        }

        public float GetFloat(string name)
        {
            float v;
            mFloats.TryGetValue(name, out v);
            return v;
        }

        public void SetTexture(string name, Texture value)
        {
            mTextures[name] = value;
        }

        public Texture GetTexture(string name)
        {
            Texture t;
            mTextures.TryGetValue(name, out t);
            return t;
        }

        public void SetTextureOffset(string name, Vector2 offset)
        {
            mOffsets[name] = offset;
        }

        public void SetTextureScale(string name, Vector2 scale)
        {
            mScales[name] = scale;
        }
    }

    public class Mesh : Object
    {
    }

    public static class Graphics
    {
        /// <summary>
        /// Both Blit overloads are empty, so dest keeps whatever it held, whereas Unity draws
        /// source into dest, through mat when one is given.
        /// </summary>
        public static void Blit(RenderTexture source, RenderTexture dest)
        {
        }

        public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
        {
        }
    }

    // Holds blank materials until code sets others: one, or eight on a placeholder (a prefab's
    // renderer, whose callers index several material slots).
    public class Renderer : Component
    {
        private Material[] mMaterials;

        private Material[] Own()
        {
            if (mMaterials == null)
            {
                mMaterials = new Material[Engine.IsPlaceholder(gameObject) ? 8 : 1];
                for (int i = 0; i < mMaterials.Length; i++)
                {
                    mMaterials[i] = new Material();
                }
            }
            return mMaterials;
        }

        public Material material
        {
            get { return Own().Length > 0 ? Own()[0] : null; }
            set { Own()[0] = value; }
        }

        public Material sharedMaterial
        {
            // sharedMaterial and material are the same object here, while in Unity reading
            // material hands the renderer its own copy of the shared material.
            get { return material; }
            set { material = value; }
        }

        // A copy of the array, as in Unity: changing an element changes nothing until the array
        // is set back.
        public Material[] materials
        {
            get { return (Material[])Own().Clone(); }
            set { mMaterials = (Material[])value.Clone(); }
        }

        public Material[] sharedMaterials
        {
            get { return materials; }
            set { materials = value; }
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        /// <summary>
        /// Empty: the mesh passed in is left as it was, unlike Unity, which fills it with the
        /// renderer's current skinned pose.
        /// </summary>
        public void BakeMesh(Mesh mesh)
        {
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        private readonly List<Vector3> mPositions = new List<Vector3>();

        public void SetVertexCount(int count)
        {
            while (mPositions.Count < count)
            {
                mPositions.Add(Vector3.zero);
            }
            mPositions.RemoveRange(count, mPositions.Count - count);
        }

        public void SetPosition(int index, Vector3 position)
        {
            mPositions[index] = position;
        }
    }

    public class GUILayer : Behaviour
    {
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;

        public bool isPlaying { get; private set; }

        public void Play(bool withChildren = true)
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }
}
