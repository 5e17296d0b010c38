// Stand-in for Unity's Collision2D: the other side of a contact.
namespace UnityEngine
{
    public class Collision2D
    {
        public Collision2D(Collider2D other)
        {
            collider = other;
        }

        public Collider2D collider { get; }

        public Transform transform => collider.transform;

        public GameObject gameObject => collider.gameObject;
    }
}
