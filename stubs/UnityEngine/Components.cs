// Stand-in for the Unity engine: 2D physics, camera, audio, animator, sprites, gizmos, GL.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        internal Vector2 force;

        public void AddForce(Vector2 force) => this.force += force;
    }

    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            var pair = LayerPair(layer1, layer2);
            if (ignore) ignored.Add(pair); else ignored.Remove(pair);
        }

        static (int, int) LayerPair(int layer1, int layer2) => (System.Math.Min(layer1, layer2), System.Math.Max(layer1, layer2));

        /// <summary>Moves the bodies, then sends OnTriggerEnter2D for each pair of circles that begins to overlap.</summary>
        internal static void Simulate(float dt, HashSet<(Collider2D, Collider2D)> touching)
        {
            foreach (GameObject go in EngineHost.Scene().Where(go => go.activeInHierarchy).ToList())
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body == null) continue;
                body.velocity += body.force / body.mass * dt;
                body.force = Vector2.zero;
                go.transform.position += (Vector3)(body.velocity * dt);
            }
            List<CircleCollider2D> circles = EngineHost.Scene()
                .Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<CircleCollider2D>())
                .Where(c => c.enabled && !c.destroyed).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < circles.Count; i++)
                for (int j = i + 1; j < circles.Count; j++)
                {
                    CircleCollider2D a = circles[i], b = circles[j];
                    if (a.gameObject == b.gameObject || ignored.Contains(LayerPair(a.gameObject.layer, b.gameObject.layer))) continue;
                    if (Vector2.Distance(a.transform.position, b.transform.position) < a.radius + b.radius) now.Add((a, b));
                }
            foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)).ToList())
            {
                EngineHost.Send(a.gameObject, "OnTriggerEnter2D", b);
                EngineHost.Send(b.gameObject, "OnTriggerEnter2D", a);
            }
            touching.Clear();
            touching.UnionWith(now);
        }
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);

        public static Camera main => EngineHost.FindAllActive(go => go.CompareTag("MainCamera"))
            .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public float volume = 1f;
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class Animator : Behaviour
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    /// <summary>Editor drawing: does nothing here.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    /// <summary>Renderer call: does nothing here.</summary>
    public static class GL
    {
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
    }
}
