// Stand-in for Unity (UnityEngine): plain 2D physics with axis-aligned boxes in world units, rotation and scale aside.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Mass 1; a force acts for one fixed step of 0.02 s.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;

        public void AddForce(Vector2 force)
        {
            velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal Vector2 center => new Vector2(transform.position.x + offset.x, transform.position.y + offset.y);

        // How far this box reaches into the other along x and y; not touching where either is 0 or less.
        internal Vector2 Overlap(BoxCollider2D other)
        {
            Vector2 a = center, b = other.center;
            return new Vector2((size.x + other.size.x) / 2 - Math.Abs(a.x - b.x), (size.y + other.size.y) / 2 - Math.Abs(a.y - b.y));
        }
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // One step: gravity, motion, pushing solid bodies out of solid boxes, then OnTriggerEnter2D for new trigger overlaps.
        public static void Simulate(float step)
        {
            List<BoxCollider2D> boxes = GameObject.loaded.SelectMany(g => g.GetComponents<BoxCollider2D>()).ToList();
            foreach (BoxCollider2D box in boxes)
            {
                Rigidbody2D body = box.GetComponent<Rigidbody2D>();
                if (body == null || box != box.GetComponent<BoxCollider2D>()) continue;
                body.velocity.y -= 9.81f * body.gravityScale * step;
                box.transform.position.x += body.velocity.x * step;
                box.transform.position.y += body.velocity.y * step;
                if (box.isTrigger) continue;
                foreach (BoxCollider2D other in boxes)
                {
                    if (other.isTrigger || other.gameObject == box.gameObject) continue;
                    Vector2 o = box.Overlap(other);
                    if (o.x <= 0 || o.y <= 0) continue;
                    if (o.x < o.y)
                    {
                        box.transform.position.x += box.center.x < other.center.x ? -o.x : o.x;
                        body.velocity.x = 0;
                    }
                    else
                    {
                        box.transform.position.y += box.center.y < other.center.y ? -o.y : o.y;
                        body.velocity.y = 0;
                    }
                }
            }
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    Vector2 o = a.Overlap(b);
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || o.x <= 0 || o.y <= 0) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    a.gameObject.SendMessage("OnTriggerEnter2D", b);
                    b.gameObject.SendMessage("OnTriggerEnter2D", a);
                }
            }
            touching = now;
        }

        // True where the segment touches a box whose GameObject's layer is in the mask.
        public static bool Linecast(Vector2 start, Vector2 end, LayerMask layerMask)
        {
            foreach (GameObject g in GameObject.loaded)
            {
                if ((layerMask.value & (1 << g.layer)) == 0) continue;
                foreach (BoxCollider2D box in g.GetComponents<BoxCollider2D>())
                {
                    Vector2 c = box.center;
                    float t0 = 0, t1 = 1;
                    if (Clip(start.x, end.x - start.x, c.x - box.size.x / 2, c.x + box.size.x / 2, ref t0, ref t1)
                        && Clip(start.y, end.y - start.y, c.y - box.size.y / 2, c.y + box.size.y / 2, ref t0, ref t1))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        // Narrows [t0, t1], the part of the segment p + t d inside lo..hi on one axis; false where nothing is left.
        static bool Clip(float p, float d, float lo, float hi, ref float t0, ref float t1)
        {
            if (d == 0) return p >= lo && p <= hi;
            float u = (lo - p) / d, v = (hi - p) / d;
            t0 = Math.Max(t0, Math.Min(u, v));
            t1 = Math.Min(t1, Math.Max(u, v));
            return t0 <= t1;
        }
    }
}
