// A plain stand-in for the Unity engine: physics, rendering and sound components. Nothing is simulated,
// drawn or heard; each keeps its state so that it can be read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        public float drag;
        public Vector3 centerOfMass;
    }

    public class Collider : Component { }

    public class WheelCollider : Collider
    {
        public float steerAngle, motorTorque, brakeTorque;

        /// <summary>The wheel's pose: its transform, turned by the steer angle.</summary>
        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position;
            quat = transform.rotation * Quaternion.Euler(0, steerAngle, 0);
        }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        [System.NonSerialized] bool ownMaterial;
        public Bounds bounds { get; set; }

        /// <summary>On first use the renderer gets its own copy of the shared material.</summary>
        public Material material
        {
            get
            {
                if (!ownMaterial)
                {
                    sharedMaterial = sharedMaterial == null ? new Material((Shader)null) : new Material(sharedMaterial);
                    ownMaterial = true;
                }
                return sharedMaterial;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object
    {
        public Shader shader;
        public Texture mainTexture;
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) : this(source.shader) { name = source.name; mainTexture = source.mainTexture; floats = new Dictionary<string, float>(source.floats); }
        public void SetFloat(string name, float value) => floats[name] = value;
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Texture : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object
    {
        public float length;
    }
    public class Camera : Behaviour { }
    public class ParticleSystem : Component { }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f, pitch = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>The clip last given to PlayOneShot.</summary>
        public AudioClip oneShotClip { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) { oneShotClip = clip; isPlaying = true; }
    }

    public class Animator : Behaviour
    {
        /// <summary>Every trigger set, in order.</summary>
        public readonly List<string> triggers = new List<string>();
        public void SetTrigger(string name) => triggers.Add(name);
    }
}
