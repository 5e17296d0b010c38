// Stand-in for Unity's 2D collider: an axis-aligned box of size, centred on its object.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 size = Vector2.one;
        public bool isTrigger;

        internal Vector2 Min => (Vector2)transform.position - size / 2f;

        internal Vector2 Max => (Vector2)transform.position + size / 2f;

        internal bool Overlaps(Collider2D other)
        {
            return Min.x < other.Max.x && other.Min.x < Max.x && Min.y < other.Max.y && other.Min.y < Max.y;
        }
    }
}
