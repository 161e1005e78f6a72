// Stand-in for Unity's 2D physics (the engine is not rebuilt): colliders are axis-aligned boxes
// (transform position + offset, size times the absolute lossy scale). Each frame overlapping enabled
// colliders on active live objects raise OnTriggerEnter2D/Stay2D/Exit2D on both objects' components;
// Raycast tests a ray against the boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        [SerializeField] private Vector2 m_Offset;
        [SerializeField] private bool m_IsTrigger;

        public bool isTrigger { get => m_IsTrigger; set => m_IsTrigger = value; }

        internal virtual Vector2 BoxSize => new Vector2(1f, 1f);

        internal void GetBox(out Vector2 center, out Vector2 half)
        {
            center = transform.TransformPoint(m_Offset);
            Vector3 scale = transform.lossyScale;
            // Only the centre follows the object's rotation. The extents stay on the world axes,
            // so a turned object keeps an upright box here, while Unity turns the collider shape
            // with the object.
            half = new Vector2(BoxSize.x * Math.Abs(scale.x), BoxSize.y * Math.Abs(scale.y)) * 0.5f;
        }
    }

    /// <summary>
    /// Overlaps and ray hits use the capsule's whole size rectangle, including the corners outside
    /// its rounded ends, where Unity tests the real capsule shape.
    /// </summary>
    public sealed class CapsuleCollider2D : Collider2D
    {
        [SerializeField] private Vector2 m_Size = new Vector2(0.5f, 1f);

        public Vector2 size { get => m_Size; set => m_Size = value; }

        internal override Vector2 BoxSize => m_Size;
    }

    // Not called by the game; lets a scene builder give an object a plain box.
    public sealed class BoxCollider2D : Collider2D
    {
        [SerializeField] private Vector2 m_Size = new Vector2(1f, 1f);

        public Vector2 size { get => m_Size; set => m_Size = value; }

        internal override Vector2 BoxSize => m_Size;
    }

    public struct ContactFilter2D
    {
        public bool useTriggers;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Clear() => touching.Clear();

        static List<Collider2D> ActiveColliders()
        {
            var list = new List<Collider2D>();
            foreach (GameObject go in Engine.LiveObjects)
            {
                if (!Engine.Runs(go)) continue;
                foreach (Component c in go.components)
                {
                    if (c is Collider2D col && col.enabled) list.Add(col);
                }
            }
            return list;
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            a.GetBox(out Vector2 ca, out Vector2 ha);
            b.GetBox(out Vector2 cb, out Vector2 hb);
            return Math.Abs(ca.x - cb.x) < ha.x + hb.x && Math.Abs(ca.y - cb.y) < ha.y + hb.y;
        }

        // Called once a frame by the Engine, after FixedUpdate.
        internal static void UpdateTriggers()
        {
            List<Collider2D> cols = ActiveColliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    // Overlapping colliders pair up whether or not either is a trigger, so two
                    // solid colliders also get OnTrigger messages in this stub. Unity sends
                    // trigger messages only when one of the pair is a trigger and gives solid
                    // pairs collision messages instead.
                    if (cols[i].go != cols[j].go && Overlap(cols[i], cols[j])) now.Add(Pair(cols[i], cols[j]));
                }
            }
            HashSet<(Collider2D, Collider2D)> before = touching;
            touching = now;
            foreach ((Collider2D a, Collider2D b) in now)
            {
                string message = before.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Notify(a, b, message);
                Notify(b, a, message);
            }
            foreach ((Collider2D a, Collider2D b) in before)
            {
                if (now.Contains((a, b))) continue;
                Notify(a, b, "OnTriggerExit2D");
                Notify(b, a, "OnTriggerExit2D");
            }
        }

        static (Collider2D, Collider2D) Pair(Collider2D a, Collider2D b) => a.id < b.id ? (a, b) : (b, a);

        // Trigger messages reach every component of the object, enabled or not (as in Unity).
        static void Notify(Collider2D self, Collider2D other, string message)
        {
            if (self.destroyed || !Engine.Runs(self.go)) return;
            foreach (Component c in self.go.components.ToArray())
            {
                if (!c.destroyed) Engine.Send(c, message, other);
            }
        }

        public static int Raycast(Vector2 origin, Vector2 direction, ContactFilter2D contactFilter, RaycastHit2D[] results, float distance = float.PositiveInfinity)
        {
            float length = direction.magnitude;
            if (length < 1e-6f) return 0;
            Vector2 dir = direction / length;
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D col in ActiveColliders())
            {
                if (col.isTrigger && !contactFilter.useTriggers) continue;
                col.GetBox(out Vector2 center, out Vector2 half);
                if (RayBox(origin, dir, center - half, center + half, out float t) && t <= distance)
                {
                    hits.Add(new RaycastHit2D { collider = col, distance = t });
                }
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            int count = Math.Min(hits.Count, results.Length);
            for (int i = 0; i < count; i++) results[i] = hits[i];
            return count;
        }

        // Slab test; a ray starting inside the box hits it at 0.
        static bool RayBox(Vector2 o, Vector2 d, Vector2 min, Vector2 max, out float t)
        {
            float tmin = 0f, tmax = float.PositiveInfinity;
            t = 0f;
            for (int axis = 0; axis < 2; axis++)
            {
                float oa = axis == 0 ? o.x : o.y, da = axis == 0 ? d.x : d.y;
                float lo = axis == 0 ? min.x : min.y, hi = axis == 0 ? max.x : max.y;
                if (Math.Abs(da) < 1e-8f)
                {
                    if (oa < lo || oa > hi) return false;
                    continue;
                }
                float t1 = (lo - oa) / da, t2 = (hi - oa) / da;
                if (t1 > t2) (t1, t2) = (t2, t1);
                tmin = Math.Max(tmin, t1);
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            t = tmin;
            return true;
        }
    }
}
