// Stand-in for Unity's RaycastHit2D: false when the ray hit nothing.
namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public Vector2 normal;
        public float distance;

        public Transform transform => collider ? collider.transform : null;

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider;
        }
    }
}
