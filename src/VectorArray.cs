/*
 * Moves the object to one of its stored local positions, chosen by index.
 */
using UnityEngine;

public class VectorArray : MonoBehaviour
{
    public Vector3[] vectors;

    public void SetLocalPosFromVector(int index)
    {
        transform.localPosition = vectors[index];
    }
}
