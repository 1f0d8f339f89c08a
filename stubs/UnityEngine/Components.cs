// Stand-in for Unity's built-in components and assets (not Unity itself): they keep the state that
// the game's scripts set and read, and draw, play or simulate nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            color = source.color;
            foreach (var pair in source.offsets)
                offsets[pair.Key] = pair.Value;
        }

        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;

        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : new Vector2();
    }

    /// <summary>material gives this renderer its own copy of the shared material, as in Unity.</summary>
    public class Renderer : Component
    {
        [SerializeField] Material m_SharedMaterial;
        Material own;

        public Material sharedMaterial { get => m_SharedMaterial; set => m_SharedMaterial = value; }

        public Material material
        {
            get => own ?? (own = m_SharedMaterial == null ? new Material() : new Material(m_SharedMaterial));
            set => own = value;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
        public Color color { get; set; } = Color.white;
        public Font font { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>What the host hands to OnCollisionEnter: the object that hit.</summary>
    public class Collision
    {
        public Collision(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public AudioClip clip { get; set; }
        /// <summary>How often Play was called; nothing is heard.</summary>
        public int PlayCount { get; private set; }

        public void Play() => PlayCount++;
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    /// <summary>Keeps the last trigger and the last state played.</summary>
    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1f;
        public string LastTrigger { get; private set; }
        public int StateHash { get; private set; }
        public float NormalizedTime { get; private set; }

        public void SetTrigger(string name) => LastTrigger = name;

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            StateHash = stateNameHash;
            NormalizedTime = normalizedTime;
        }
    }

    /// <summary>Keeps its emission rate; no particles are simulated, so Clear has none to remove.</summary>
    public class ParticleSystem : Component
    {
        float rate;

        public bool isPlaying { get; private set; }
        public EmissionModule emission => new EmissionModule(this);

        public void Clear()
        {
        }

        public void Play() => isPlaying = true;

        /// <summary>A copy that sets its system's rate, as in Unity.</summary>
        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system) => this.system = system;

            public MinMaxCurve rateOverTime
            {
                get => system.rate;
                set => system.rate = value.constant;
            }
        }

        public struct MinMaxCurve
        {
            public float constant;

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve { constant = constant };
        }
    }
}
