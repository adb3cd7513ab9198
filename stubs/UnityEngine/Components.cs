// Stand-in for the Unity engine, not the engine's code: the components that src/ reads and sets.
// Nothing is drawn, heard or solved here: bodies move by their velocity each step, and hits, clips
// and clicks come from the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezeRotation = 2
    }

    /// <summary>
    /// Mass 1 and no gravity or collisions: each step moves the transform by velocity, and a frozen
    /// X keeps velocity.x at 0.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyConstraints2D constraints;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.deltaTime;
        }

        internal void Move()
        {
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0)
            {
                velocity.x = 0;
            }
            transform.position += (Vector3)(velocity * Time.deltaTime);
        }
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        public Collider2D collider { get; }
        public Transform transform { get; }

        public Collision2D(GameObject other)
        {
            collider = other.GetComponent<Collider2D>();
            transform = other.transform;
        }
    }

    public class Renderer : Component
    {
        /// <summary>
        /// Active and inside the main camera's view: 6.67 either side and 5 up and down.
        /// </summary>
        public bool isVisible
        {
            get
            {
                Camera main = Camera.main;
                if (main == null || !gameObject.activeSelf)
                {
                    return false;
                }
                Vector3 offset = transform.position - main.transform.position;
                return Math.Abs(offset.x) <= 6.67f && Math.Abs(offset.y) <= 5f;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public bool flipX;
        public Sprite sprite;
    }

    /// <summary>
    /// An empty placeholder: there is no art here.
    /// </summary>
    public class Sprite : Object
    {
    }

    /// <summary>
    /// Keeps the name of the last state played and the bools; no clips run.
    /// </summary>
    public class Animator : Behaviour
    {
        public string state { get; private set; }
        public Dictionary<string, bool> bools { get; private set; } = new Dictionary<string, bool>();

        public void Play(string stateName)
        {
            state = stateName;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }

        internal override Component CopyTo(GameObject target)
        {
            Animator copy = (Animator)base.CopyTo(target);
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }
    }

    /// <summary>
    /// Play starts at time 0 and plays on, since there are no clip lengths; volume stays in 0..1.
    /// </summary>
    public class AudioSource : Behaviour
    {
        float level = 1;

        public bool isPlaying { get; private set; }
        public float time;

        public float volume
        {
            get => level;
            set => level = Math.Clamp(value, 0f, 1f);
        }

        public void Play()
        {
            isPlaying = true;
            time = 0;
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The Camera on the first live object tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Find(found => found.tag == "MainCamera" && !found.destroyed)?.GetComponent<Camera>();
    }
}
