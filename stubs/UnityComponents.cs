// Stand-in for the Unity engine's components and assets (UnityEngine). They hold the state the
// scripts set and read back; nothing is simulated, rendered or played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1, drag, angularDrag = 0.05f, maxAngularVelocity = 7;
        public bool useGravity = true, isKinematic;
        public Quaternion inertiaTensorRotation = Quaternion.identity;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        /// <summary>
        /// Velocity changes at once by force / mass here, whereas Unity's default ForceMode.Force
        /// applies the force during the next physics step, scaled by the fixed time step.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force / mass; }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public PhysicMaterial material;
    }

    public class BoxCollider : Collider { }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public enum PhysicMaterialCombine { Average, Minimum, Maximum }

    public class PhysicMaterial : Object
    {
        public float dynamicFriction, staticFriction, bounciness;
        public PhysicMaterialCombine frictionCombine, bounceCombine;
        public PhysicMaterial(string name) { this.name = name; }
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
        public ContactPoint[] contacts;
    }

    public enum AudioVelocityUpdateMode { Auto, Fixed }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1, pitch = 1;
        public AudioClip clip;
        public AudioVelocityUpdateMode velocityUpdateMode;
        /// <summary>
        /// Here isPlaying stays true after Play until Pause or Stop is called; in Unity it turns
        /// false by itself when a non-looping clip reaches its end.
        /// </summary>
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { Host.Sounds.Add(clip ? clip.name : "(none)"); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { Host.Sounds.Add(clip ? clip.name : "(none)"); }
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        /// <summary>
        /// Width and height are ignored here, whereas Unity's constructor makes a texture of that
        /// size.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class Font : Object { }

    public class Material : Object
    {
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
        public Color color = new Color(1, 1, 1, 1);
        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            offsets = new Dictionary<string, Vector2>(source.offsets);
            scales = new Dictionary<string, Vector2>(source.scales);
        }
        public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
        public void SetTextureScale(string property, Vector2 scale) { scales[property] = scale; }
        public Vector2 GetTextureOffset(string property) { Vector2 v; return offsets.TryGetValue(property, out v) ? v : new Vector2(0, 0); }
        public Vector2 GetTextureScale(string property) { Vector2 v; return scales.TryGetValue(property, out v) ? v : new Vector2(1, 1); }
    }

    public class Renderer : Component
    {
        private Material shared;
        private bool instanced;
        public bool enabled = true;
        public Material sharedMaterial { get { return shared; } set { shared = value; instanced = false; } }
        // The renderer's own copy of its shared material, made at the first use.
        public Material material
        {
            get
            {
                if (!instanced) { shared = shared != null ? new Material(shared) : new Material(); instanced = true; }
                return shared;
            }
            set { shared = value; instanced = true; }
        }
        internal override Component CloneFor(GameObject go)
        {
            Renderer r = (Renderer)base.CloneFor(go);
            r.instanced = false;
            return r;
        }
    }

    public class MeshRenderer : Renderer { }

    public class MeshFilter : Component { }

    public class TrailRenderer : Renderer
    {
        public float time, startWidth, endWidth;
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public class ParticleAnimator : Component
    {
        public bool autodestruct;
    }

    public class GUIText : Behaviour
    {
        private Material textMaterial;
        public string text = string.Empty;
        public Font font;
        public Vector2 pixelOffset;
        public Material material { get { return textMaterial ?? (textMaterial = new Material()); } set { textMaterial = value; } }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
    }

    public class Light : Behaviour
    {
        public float intensity = 1, range = 10;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, orthographicSize = 5;
    }

    public enum AnimationBlendMode { Blend }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public string name;
        public float time, length;
        public AnimationBlendMode blendMode;
        public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
    }

    // Clips by name; a clip plays until a script stops it (the stand-in does not advance time).
    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        private AnimationClip defaultClip;
        private string playing;
        public AnimationClip clip { get { return defaultClip; } set { defaultClip = value; AddClip(value, value.name); } }
        public void AddClip(AnimationClip c, string clipName) { states[clipName] = new AnimationState { name = clipName, length = c.length }; }
        public AnimationState this[string clipName] { get { AnimationState s; return states.TryGetValue(clipName, out s) ? s : null; } }
        public bool Play() { return defaultClip != null && Play(defaultClip.name); }
        public bool Play(string clipName)
        {
            if (!states.ContainsKey(clipName)) return false;
            playing = clipName;
            states[clipName].time = 0;
            return true;
        }
        public void Stop() { playing = null; }
        public bool IsPlaying(string clipName) { return playing != null && playing == clipName; }
    }

    public class GUIStyle
    {
        public string name = string.Empty;
        public RectOffset overflow = new RectOffset();
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
    }
}
