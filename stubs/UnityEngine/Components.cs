// Stand-in for the Unity engine: the built-in components the scripts use. Colliders give the boxes
// the trigger pass tests; the rest only hold their state.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public virtual Bounds bounds { get { return new Bounds(transform.position, new Vector3(0, 0, 0)); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>At the object's world position; size times localScale.</summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.localScale;
                // Unity's bounds is the world-aligned box around the rotated collider, moved by
                // its center offset; this box ignores rotation and has no offset.
                return new Bounds(transform.position, new Vector3(size.x * s.x, size.y * s.y, size.z * s.z));
            }
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000;
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string parameter, bool value) { bools[parameter] = value; }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string playing;

        public AnimationState this[string clip]
        {
            get
            {
                if (!states.ContainsKey(clip)) states[clip] = new AnimationState();
                return states[clip];
            }
        }

        public bool Play(string clip) { playing = clip; return true; }
    }

    public class AudioSource : Behaviour
    {
        public bool loop;
        public bool isPlaying;

        public void Play() { isPlaying = true; }

        /// <summary>
        /// The delay is ignored here; Unity waits that many samples before playing.
        /// </summary>
        public void Play(ulong delay) { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    /// <summary>A blank placeholder image with a name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }
}
