// Stand-in for Unity's built-in parts: 2D physics (Rigidbody2D, colliders, Physics2D.Raycast),
// Animator, audio, Camera, sprites and renderers. They hold the state the scripts set, for the
// scripts and a test to read; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>Degrees a second about z.</summary>
        public float angularVelocity;
        public float gravityScale = 1;
        public bool isKinematic;
        Vector2 force;

        /// <summary>
        /// No mass is kept, so a force changes velocity as it would with Unity's default mass of 1.
        /// </summary>
        public void AddForce(Vector2 force) => this.force += force;

        /// <summary>One fixed step: gravity and forces act unless kinematic, then the body moves and turns.</summary>
        internal void Step(float dt)
        {
            if (!isKinematic) velocity += (Physics2D.gravity * gravityScale + force) * dt;
            force = Vector2.zero;
            transform.position += (Vector3)(velocity * dt);
            transform.rotation = Quaternion.Euler(0, 0, angularVelocity * dt) * transform.rotation;
        }
    }

    public class Collider2D : Behaviour
    {
        /// <summary>The box the collider covers, centred on its object.</summary>
        public Vector2 size = Vector2.one;
    }

    /// <summary>
    /// Raycast treats it as the size box, not as its polygon, unlike Unity.
    /// </summary>
    public class PolygonCollider2D : Collider2D { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);

        /// <summary>The nearest active collider whose box lies across the ray.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            double length = Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            Vector2 d = direction / (float)length;
            RaycastHit2D best = new RaycastHit2D();
            double bestT = double.MaxValue;
            foreach (GameObject go in Engine.objects)
            {
                if (!go.inScene || !go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (!(c is Collider2D col) || !col.enabled) continue;
                    Vector3 p = go.transform.position;
                    double near = 0, far = distance;
                    if (!Slab(origin.x, d.x, p.x, col.size.x, ref near, ref far) || !Slab(origin.y, d.y, p.y, col.size.y, ref near, ref far)) continue;
                    if (near < bestT)
                    {
                        bestT = near;
                        best.collider = col;
                    }
                }
            }
            return best;
        }

        static bool Slab(float origin, float dir, float centre, float size, ref double near, ref double far)
        {
            double lo = centre - size / 2, hi = centre + size / 2;
            if (Math.Abs(dir) < 1e-9) return origin >= lo && origin <= hi;
            double t1 = (lo - origin) / dir, t2 = (hi - origin) / dir;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }

    /// <summary>Records the parameters the scripts set; plays no clip.</summary>
    public class Animator : Behaviour
    {
        public float speed = 1;
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>Every trigger set, in order.</summary>
        public List<string> triggers = new List<string>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void SetTrigger(string name) => triggers.Add(name);

        internal override void OnCloned()
        {
            bools = new Dictionary<string, bool>(bools);
            triggers = new List<string>(triggers);
        }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    /// <summary>Plays nothing; it is playing until its clip's length has passed, unless it loops.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        bool playing;
        float startedAt;

        public bool isPlaying => playing && (loop || (clip != null && Time.time - startedAt < clip.length));

        public void Play()
        {
            playing = true;
            startedAt = Time.time;
        }

        public void Stop() => playing = false;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// Fixed when the camera is made, unlike Unity, whose aspect follows the screen until it is
        /// set.
        /// </summary>
        public float aspect = (float)Screen.width / Screen.height;
        public Color backgroundColor;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                // The camera's enabled flag is not checked here; Unity picks only an enabled
                // camera.
                foreach (GameObject go in Engine.objects)
                    if (go.tag == "MainCamera" && go.inScene && go.activeInHierarchy && go.GetComponent<Camera>() is Camera cam) return cam;
                return null;
            }
        }
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;

        /// <summary>
        /// The pivot is dropped here; Unity keeps it on the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Material material = new Material();

        internal override void OnCloned() => material = new Material { color = material.color };
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => positions[index] = position;

        internal override void OnCloned() => positions = (Vector3[])positions.Clone();
    }
}
