/*
 * A serializable copy of a Vector3's three floats; V3 converts to and from Vector3 field by field.
 */
using UnityEngine;

namespace DraveVikDefinitions
{
    [System.Serializable]
    public class DataVector3
    {
        public float x, y, z;

        public Vector3 V3
        {
            get { return new Vector3(x, y, z); }
            set
            {
                x = value.x;
                y = value.y;
                z = value.z;
            }
        }
    }
}
