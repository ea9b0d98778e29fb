// Stand-in for Unity's components (not the real engine): no rendering, audio output or full
// physics; what a player would see or hear is printed as one line.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// Play here only logs the clip name at volume 1 through PlayClipAtPoint, unlike Unity,
        /// which plays the clip through this source with its own settings.
        /// </summary>
        public void Play() { PlayClipAtPoint(clip, transform.position); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            Engine.Log("sound " + (clip ? clip.name : "(none)") + " at volume " + volume);
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools;
        public void SetTrigger(string name) { Engine.Log(gameObject.name + " animator trigger " + name); }
        public void SetBool(string name, bool value)
        {
            if (bools == null) bools = new Dictionary<string, bool>();
            bool old;
            if (!bools.TryGetValue(name, out old) || old != value) Engine.Log(gameObject.name + " animator " + name + " = " + value);
            bools[name] = value;
        }
    }

    public class Renderer : Behaviour
    {
        public string sortingLayerName;
    }

    public class SpriteRenderer : Renderer
    {
    }

    public class ParticleSystem : Component
    {
        public void Play() { Engine.Log(gameObject.name + " particles play"); }
    }

    public class ParticleAnimator : Component
    {
        Vector3 drift;
        public Vector3 force
        {
            get { return drift; }
            set
            {
                drift = value;
                Engine.Log(gameObject.name + " drift " + value);
            }
        }
    }

    public class GUIText : Behaviour
    {
        string shown;
        public int fontSize;
        public string text
        {
            get { return shown; }
            set
            {
                if (value != shown) Engine.Log(gameObject.name + " shows \"" + value + "\"");
                shown = value;
            }
        }
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        /// <summary>
        /// HitTest here checks only pixelInset against the point, unlike Unity, which also shifts
        /// and scales the rectangle by the object's transform.
        /// </summary>
        public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f, mass = 1f;
        internal Vector2 force;
        /// <summary>Applied over the next physics step, as a force in the engine.</summary>
        public void AddForce(Vector2 f) { force = force + f; }
    }

    /// <summary>A plain box of the given size, centred on its object.</summary>
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            return Engine.Running().Where(g => (layerMask & (1 << g.layer)) != 0)
                .SelectMany(g => g.components.OfType<Collider2D>()).FirstOrDefault(c =>
                {
                    Vector3 at = c.transform.position;
                    float dx = System.Math.Max(System.Math.Abs(point.x - at.x) - c.size.x / 2, 0);
                    float dy = System.Math.Max(System.Math.Abs(point.y - at.y) - c.size.y / 2, 0);
                    return c.enabled && dx * dx + dy * dy <= radius * radius;
                });
        }
    }

    public class CharacterController : Component
    {
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
