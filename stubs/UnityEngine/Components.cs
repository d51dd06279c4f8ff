// Stand-in for the Unity engine (UnityEngine): camera, renderers, assets, animator, audio, particles, 2D physics.
// Nothing is rendered: sprites, materials and textures are named blank objects; sounds print one line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    /// <summary>An orthographic camera over the whole screen.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 10, nearClipPlane = 0.3f;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public static Camera main => PlayerHost.ActiveComponents().OfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
        float HalfWidth => orthographicSize * Screen.width / Screen.height;
        /// <summary>
        /// Rotation is ignored, unlike Unity, so these mappings match only an unrotated
        /// orthographic camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 s) => transform.position + new Vector3(
            (s.x / Screen.width - 0.5f) * 2 * HalfWidth, (s.y / Screen.height - 0.5f) * 2 * orthographicSize, s.z);
        public Vector3 WorldToScreenPoint(Vector3 w) => new Vector3(
            ((w.x - transform.position.x) / (2 * HalfWidth) + 0.5f) * Screen.width,
            ((w.y - transform.position.y) / (2 * orthographicSize) + 0.5f) * Screen.height, w.z - transform.position.z);
        public Vector3 ViewportToWorldPoint(Vector3 v) => ScreenToWorldPoint(new Vector3(v.x * Screen.width, v.y * Screen.height, v.z));
    }

    public class Sprite : Object { internal Sprite() { } }
    public class Texture : Object
    {
        public int width, height;
        internal Texture() { }
    }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGBA32, bool mipChain = true) { this.width = width; this.height = height; name = "Texture2D"; }
        /// <summary>The renderer's part: nothing is drawn, so what is read from the screen is blank.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }
    public class RenderTexture : Texture { internal RenderTexture() { } }
    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        internal Material() { }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 GetTextureOffset(string property) => offsets.TryGetValue(property, out Vector2 v) ? v : Vector2.zero;
        public void SetTextureOffset(string property, Vector2 offset) => offsets[property] = offset;
    }

    public class Renderer : Behaviour
    {
        public Material material;
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal readonly List<string> triggers = new List<string>();
        internal readonly List<(string parameter, float seconds, string method)> clipEvents = new List<(string, float, string)>();
        internal string state;
        internal IEnumerable<KeyValuePair<string, object>> Values => values;
        void Clips(string parameter)
        {
            foreach (var e in clipEvents.Where(e => e.parameter == parameter)) PlayerHost.ScheduleClip(this, e.seconds, e.method);
        }
        internal override void Enabled() => Clips(null);
        public void SetTrigger(string name)
        {
            triggers.Add(name);
            if (triggers.Count > 5) triggers.RemoveAt(0);
            Clips(name);
        }
        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            values[name] = value;
            if (value && !was) Clips(name);
        }
        public bool GetBool(string name) => values.TryGetValue(name, out object v) && v is bool b && b;
        public void SetInteger(string name, int value) => values[name] = value;
        public void Play(string stateName) => state = stateName;
        public void Play(int stateNameHash, int layer, float normalizedTime) => state = "#" + stateNameHash + " at " + normalizedTime;
        public void Rebind() { values.Clear(); triggers.Clear(); }
    }

    public class AudioClip : Object { internal AudioClip() { } }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public void Play() { if (clip != null) PlayerHost.Output("sound: " + clip.name); }
        /// <summary>
        /// Nothing plays here, so this does nothing; Unity stops the playing clip.
        /// </summary>
        public void Stop() { }
        public void PlayOneShot(AudioClip c) { if (c != null) PlayerHost.Output("sound: " + c.name); }
    }
    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public enum ParticleSystemTriggerEventType { Inside, Outside, Enter, Exit }
    public class ParticleEmitter : Component { }
    public class ParticleSystem : Component
    {
        internal readonly List<Collider2D> triggerColliders = new List<Collider2D>();
        internal readonly List<Particle> entering = new List<Particle>();
        public bool isPlaying { get; private set; }
        public float emissionRate { get; private set; } = 10;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public EmissionModule emission => new EmissionModule(this);
        public TriggerModule trigger => new TriggerModule(this);
        public int GetTriggerParticles(ParticleSystemTriggerEventType type, List<Particle> particles)
        {
            particles.Clear();
            // Only Enter particles are kept, so Inside, Outside and Exit give an empty list here,
            // unlike Unity.
            if (type == ParticleSystemTriggerEventType.Enter) particles.AddRange(entering);
            return particles.Count;
        }
        public void SetTriggerParticles(ParticleSystemTriggerEventType type, List<Particle> particles)
        {
            if (type != ParticleSystemTriggerEventType.Enter) return;
            entering.Clear();
            entering.AddRange(particles);
        }
        public struct Particle
        {
            public Vector3 position;
            public float remainingLifetime;
        }
        public struct MinMaxCurve
        {
            public float constant;
            public static implicit operator MinMaxCurve(float value) => new MinMaxCurve { constant = value };
        }
        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem s) { system = s; }
            public MinMaxCurve rateOverTime { get => system.emissionRate; set => system.emissionRate = value.constant; }
        }
        public struct TriggerModule
        {
            readonly ParticleSystem system;
            internal TriggerModule(ParticleSystem s) { system = s; }
            public void SetCollider(int index, Component collider)
            {
                while (system.triggerColliders.Count <= index) system.triggerColliders.Add(null);
                // A component that is not a Collider2D is stored as null here; Unity accepts any
                // Component.
                system.triggerColliders[index] = collider as Collider2D;
            }
        }
    }

    public class Rigidbody2D : Component { }
    public class Collision2D
    {
        public Collision2D(Collider2D other) { collider = other; }
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
    }
    /// <summary>An axis-aligned box from the transform, offset and size (a capsule is taken as its box).</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public bool isTrigger;
        internal virtual Vector2 Size => Vector2.one;
        /// <summary>
        /// Rotation is ignored, unlike Unity: the offset and the box stay axis-aligned.
        /// </summary>
        Vector2 Center => (Vector2)transform.position + (Vector2)Vector3.Scale(offset, transform.lossyScale);
        Vector2 Half { get { Vector3 s = Vector3.Scale(Size, transform.lossyScale); return new Vector2(Math.Abs(s.x), Math.Abs(s.y)) / 2; } }
        public bool OverlapPoint(Vector2 p) => Math.Abs(p.x - Center.x) <= Half.x && Math.Abs(p.y - Center.y) <= Half.y;
        internal bool Overlaps(Collider2D o) => Math.Abs(Center.x - o.Center.x) <= Half.x + o.Half.x && Math.Abs(Center.y - o.Center.y) <= Half.y + o.Half.y;
    }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 Size => size;
    }
    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 Size => size;
    }
    public static class Physics2D
    {
        public const int DefaultRaycastLayers = -5;
        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers) =>
            PlayerHost.Colliders().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.OverlapPoint(point));
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        internal AudioMixerSnapshot() { }
        /// <summary>
        /// There is no mixer here, so this does nothing; Unity blends to the snapshot over
        /// timeToReach seconds.
        /// </summary>
        public void TransitionTo(float timeToReach) { }
    }
}
