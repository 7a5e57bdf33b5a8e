// Stand-in for Unity's 2D physics: box and circle colliders in world units (times the object's
// scale, rotation left out), overlap messages, ray casts and the mouse pick.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal Vector3 Half => Vector3.Scale(transform.lossyScale, this is BoxCollider2D box ? new Vector3(box.size.x / 2, box.size.y / 2, 0) : default);
        internal float Radius => this is CircleCollider2D c ? c.radius * Math.Max(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y)) : 0;

        /// <summary>Distance from the point to the collider's shape (0 inside).</summary>
        internal float Gap(Vector2 p)
        {
            Vector3 c = transform.position, h = Half;
            float dx = Math.Max(Math.Abs(p.x - c.x) - Math.Abs(h.x), 0), dy = Math.Max(Math.Abs(p.y - c.y) - Math.Abs(h.y), 0);
            return Math.Max(MathF.Sqrt(dx * dx + dy * dy) - Radius, 0);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        internal Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public static implicit operator bool(RaycastHit2D hit) => !(hit.collider is null);
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore) { ignored.Add((layer1, layer2)); ignored.Add((layer2, layer1)); }
            else { ignored.Remove((layer1, layer2)); ignored.Remove((layer2, layer1)); }
        }

        static List<Collider2D> Colliders() =>
            Engine.Live().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is BoxCollider2D && b is BoxCollider2D)
            {
                Vector3 pa = a.transform.position, pb = b.transform.position, ha = a.Half, hb = b.Half;
                return Math.Abs(pa.x - pb.x) < Math.Abs(ha.x) + Math.Abs(hb.x) && Math.Abs(pa.y - pb.y) < Math.Abs(ha.y) + Math.Abs(hb.y);
            }
            if (a is BoxCollider2D) (a, b) = (b, a);
            return b.Gap(a.transform.position) < a.Radius;
        }

        /// <summary>One physics step: pairs that start to overlap get OnCollisionEnter2D, pairs that stop
        /// get OnCollisionExit2D.</summary>
        internal static HashSet<(Collider2D, Collider2D)> Step(HashSet<(Collider2D, Collider2D)> touching)
        {
            var all = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    // Any two enabled colliders on different objects whose layers are not ignored
                    // make a pair, with no Rigidbody2D or trigger flag involved, whereas Unity
                    // sends collision messages only when at least one side has a Rigidbody2D.
                    if (a.gameObject != b.gameObject && !ignored.Contains((a.gameObject.layer, b.gameObject.layer)) && Overlap(a, b))
                        now.Add((a, b));
                }
            foreach ((Collider2D a, Collider2D b) in now.Where(p => !touching.Contains(p) && !touching.Contains((p.Item2, p.Item1))).ToList())
                Tell(a, b, "OnCollisionEnter2D");
            foreach ((Collider2D a, Collider2D b) in touching.Where(p => !now.Contains(p) && !now.Contains((p.Item2, p.Item1))).ToList())
                if (!a.destroyed && !b.destroyed) Tell(a, b, "OnCollisionExit2D");
            return now;
        }

        static void Tell(Collider2D a, Collider2D b, string message)
        {
            foreach (var s in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Send(s, message, new Collision2D(b.gameObject));
            foreach (var s in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Send(s, message, new Collision2D(a.gameObject));
        }

        /// <summary>The nearest collider on the mask's layers along the ray.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            float length = MathF.Sqrt(direction.x * direction.x + direction.y * direction.y);
            Collider2D best = null;
            float bestT = float.MaxValue;
            foreach (var c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
                // Marches along the ray; a step never passes over the shape's edge.
                for (float t = 0; t <= distance && t < bestT; )
                {
                    float gap = c.Gap(new Vector2(origin.x + direction.x / length * t, origin.y + direction.y / length * t));
                    if (gap < 0.01f) { best = c; bestT = t; break; }
                    t += Math.Max(gap, 0.01f);
                }
            // Only the collider is set; Unity's hit also carries point, normal, distance and
            // fraction, which this stub does not fill.
            return new RaycastHit2D { collider = best };
        }

        /// <summary>The pointer went down: the nearest collider under it (smallest z, the newest on a tie),
        /// leaving out layer 2 (Ignore Raycast) as Unity does, gets OnMouseDown.</summary>
        internal static void MouseDown()
        {
            var camera = Engine.Live().Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => !(c is null));
            if (camera is null) return;
            var point = camera.ScreenToWorldPoint(Input.mousePosition);
            var hit = Colliders().Where(c => c.gameObject.layer != 2 && c.Gap(point) == 0)
                .OrderBy(c => c.transform.position.z).ThenByDescending(c => c.gameObject.id).FirstOrDefault();
            if (hit is null) return;
            foreach (var s in hit.gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Send(s, "OnMouseDown");
        }
    }
}
