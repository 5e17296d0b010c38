/*
 * Snaps this object to targetTransform's world position whenever enabled.
 */
using UnityEngine;

public class OnEnableSetPosition : MonoBehaviour
{
    public Transform targetTransform;

    private void OnEnable()
    {
        transform.position = targetTransform.position;
    }
}
