// Stand-in for Unity's Physics2D: rays against the boxes of the active colliders.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
        {
            return RaycastAll(origin, direction, distance).FirstOrDefault();
        }

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
        {
            direction = direction.normalized;
            // No layer mask, unlike Unity, whose default mask skips the Ignore Raycast layer.
            return PlayerLoop.AllComponents().OfType<Collider2D>().Where(c => c.isActiveAndEnabled)
                .Select(c => Cast(c, origin, direction, distance)).Where(h => h.collider != null)
                .OrderBy(h => h.distance).ToArray();
        }

        // Slab test; a ray that starts inside a box hits it at distance 0.
        private static RaycastHit2D Cast(Collider2D collider, Vector2 origin, Vector2 direction, float distance)
        {
            float enter = 0f, exit = distance;
            Vector2 normal = -direction;
            for (int axis = 0; axis < 2; axis++)
            {
                float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? direction.x : direction.y;
                float min = axis == 0 ? collider.Min.x : collider.Min.y, max = axis == 0 ? collider.Max.x : collider.Max.y;
                if (Math.Abs(d) < 1e-6f)
                {
                    if (o < min || o > max) return default(RaycastHit2D);
                    continue;
                }
                float t1 = (min - o) / d, t2 = (max - o) / d;
                if (Math.Min(t1, t2) > enter)
                {
                    enter = Math.Min(t1, t2);
                    normal = axis == 0 ? new Vector2(-Math.Sign(d), 0) : new Vector2(0, -Math.Sign(d));
                }
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            if (enter > exit) return default(RaycastHit2D);
            return new RaycastHit2D { collider = collider, distance = enter, point = origin + direction * enter, normal = normal };
        }
    }
}
