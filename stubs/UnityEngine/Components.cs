// Stand-in of the Unity engine, which cannot run here: the built-in components, with no renderer or sound card.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    /// <summary>
    /// This stub has no velocity, mass or useGravity, so every non-kinematic body falls; Unity lets
    /// useGravity turn gravity off.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        internal float fall;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public class Camera : Component
    {
        // No renderer: every screen point gives the ray along the camera's forward direction.
        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.rotation * new Vector3(0, 0, 1));
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    public class Animator : Component
    {
        public string state;
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void Play(string stateName) => state = stateName;

        /// <summary>
        /// SetBool only stores the value in this stub; Unity's Animator also uses it to drive its
        /// state machine's transitions.
        /// </summary>
        public void SetBool(string parameter, bool value) => bools[parameter] = value;
    }

    public class Animation : Component
    {
        /// <summary>
        /// Plays nothing in this stub, unlike Unity, whose Animation.Play starts the default clip.
        /// </summary>
        public void Play()
        {
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        // No sound card: a played sound writes its name to the console.
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound " + clip.name);
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    // Sphere colliders only; a non-kinematic body falls until it touches a solid collider.
    public static class Physics
    {
        static HashSet<(Collider, Collider)> triggers = new HashSet<(Collider, Collider)>(), contacts = new HashSet<(Collider, Collider)>();

        static List<SphereCollider> Colliders()
        {
            var found = new List<SphereCollider>();
            foreach (GameObject g in Engine.objects)
            {
                if (!g.activeInHierarchy) continue;
                foreach (Component c in g.components)
                {
                    if (c is SphereCollider s && c.Alive) found.Add(s);
                }
            }
            return found;
        }

        static bool Overlap(SphereCollider a, SphereCollider b) => a.gameObject != b.gameObject && (a.transform.position - b.transform.position).magnitude < a.radius + b.radius;

        // The nearest collider the ray enters within the distance, triggers included.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            foreach (SphereCollider c in Colliders())
            {
                Vector3 oc = origin - c.transform.position;
                float b = Vector3.Dot(oc, d), inside = Vector3.Dot(oc, oc) - c.radius * c.radius, disc = b * b - inside;
                if (inside < 0 || disc < 0) continue;
                float t = -b - (float)Math.Sqrt(disc);
                if (t >= 0 && t <= maxDistance)
                {
                    maxDistance = t;
                    hitInfo.transform = c.transform;
                }
            }
            return hitInfo.transform != null;
        }

        internal static void Step()
        {
            List<SphereCollider> all = Colliders();
            var touching = new HashSet<(Collider, Collider)>();
            foreach (SphereCollider c in all)
            {
                Rigidbody body = c.GetComponent<Rigidbody>();
                if (c.isTrigger || body == null) continue;
                if (body.isKinematic)
                {
                    body.fall = 0;
                    continue;
                }
                // A body at rest keeps its speed, so that each step's try touches its support again.
                Vector3 before = c.transform.position;
                float fall = body.fall + 9.81f * Time.deltaTime;
                c.transform.position = before - new Vector3(0, fall * Time.deltaTime);
                SphereCollider solid = all.Find(o => !o.isTrigger && Overlap(c, o));
                if (solid == null)
                {
                    body.fall = fall;
                    continue;
                }
                // A blocked body is put back where it was this step, with no bounce or friction,
                // unlike Unity's contact solving.
                c.transform.position = before;
                touching.Add((c, solid));
                // Only OnCollisionEnter is sent in this stub; Unity also sends OnCollisionStay
                // during contact and OnCollisionExit when it ends.
                if (!contacts.Contains((c, solid))) Pair(c, solid, "OnCollisionEnter", true);
            }
            contacts = touching;

            var overlapping = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    SphereCollider a = all[i], b = all[j];
                    if ((a.isTrigger || b.isTrigger) && (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null) && Overlap(a, b))
                    {
                        overlapping.Add((a, b));
                        Pair(a, b, triggers.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter", false);
                    }
                }
            }
            foreach ((Collider a, Collider b) in triggers)
            {
                if (!overlapping.Contains((a, b)) && a.Alive && b.Alive) Pair(a, b, "OnTriggerExit", false);
            }
            triggers = overlapping;
        }

        static void Pair(Collider a, Collider b, string message, bool collision)
        {
            Engine.SendAll(a.gameObject, message, collision ? (object)new Collision { gameObject = b.gameObject } : b);
            Engine.SendAll(b.gameObject, message, collision ? (object)new Collision { gameObject = a.gameObject } : a);
        }

        internal static void Reset()
        {
            triggers.Clear();
            contacts.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
