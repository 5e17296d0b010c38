// Stand-in for Unity's Transform: position, scale and the hierarchy; a world position adds
// the parents' positions (no rotation, and scale does not carry to children).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get; private set; }

        public int childCount => children.Count;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        public bool IsChildOf(Transform other)
        {
            for (Transform t = this; t != null; t = t.parent)
            {
                if (t == other) return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the input unchanged, where Unity turns it by the transform's rotation.
        /// </summary>
        public Vector3 TransformDirection(Vector3 direction)
        {
            return direction;
        }
    }
}
