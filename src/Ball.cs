using UnityEngine;

/// <summary>
/// A turret's projectile; killing it ends the shot.
/// </summary>
public class Ball : MonoBehaviour
{
    public virtual void Awake()
    {
    }

    public virtual void OnEnable()
    {
    }

    public virtual void OnHit(RaycastHit2D hit)
    {
    }

    public void Kill()
    {
        gameObject.SetActive(false);
    }

    private void Update()
    {
        if (!Playground.Contains(transform.position))
        {
            Kill();
        }
    }
}
