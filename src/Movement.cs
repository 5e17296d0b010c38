using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves straight and rolls through what it reaches, raising onHit once for each collider.
/// </summary>
public class Movement : MonoBehaviour
{
    public float speed = 10f;
    public event Action<RaycastHit2D> onHit;
    protected Vector3 direction;
    protected readonly List<Collider2D> reached = new List<Collider2D>();

    public void SetDirection(Vector3 direction)
    {
        this.direction = direction.normalized;
        reached.Clear();
    }

    protected virtual void Update()
    {
        float step = speed * Time.deltaTime;
        foreach (RaycastHit2D hit in Physics2D.RaycastAll(transform.position, direction, step))
        {
            // Its own colliders, and what it already reached, are passed.
            if (hit.transform.IsChildOf(transform) || reached.Contains(hit.collider))
                continue;
            reached.Add(hit.collider);
            onHit?.Invoke(hit);
            if (Reach(hit))
                return;
        }
        transform.position += direction * step;
    }

    /// <summary>
    /// True when the hit ends this frame's move.
    /// </summary>
    protected virtual bool Reach(RaycastHit2D hit)
    {
        return false;
    }
}
