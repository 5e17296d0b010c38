using UnityEngine;

/// <summary>
/// Bounces off what it hits; MoveBack sends it to the turret, where the ball is killed.
/// </summary>
public class BounceMovement : Movement
{
    private bool back;

    public void MoveBack()
    {
        back = true;
    }

    protected override void Update()
    {
        if (!back)
        {
            base.Update();
            return;
        }
        Vector3 target = Turret.Instance.transform.position;
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if (transform.position == target)
        {
            GetComponent<Ball>().Kill();
        }
    }

    protected override bool Reach(RaycastHit2D hit)
    {
        transform.position = hit.point;
        direction = Vector2.Reflect(direction, hit.normal);
        // Only the collider it bounced off is passed until the next bounce.
        reached.Clear();
        reached.Add(hit.collider);
        return true;
    }

    // A launch starts moving out, even after a call-back pressed while the ball rested.
    private void OnEnable()
    {
        back = false;
    }
}
