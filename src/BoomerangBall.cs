/*
 * A ball that takes its starting direction from the turret each time it is enabled. On every hit
 * it plays a sound and deals the boomerang ability's damage to the block it struck, and OnPress
 * sends it back.
 */
using UnityEngine;

public class BoomerangBall : Ball
{
    private bool alive;
    private BounceMovement movement;
    public AudioSourcePlayOnEnable aSource;

    private BlockMB hittenBlock;

    /// <summary>
    /// Read from the ability holder on every hit, so a changed boomerang level applies from the
    /// next hit on.
    /// </summary>
    private int Damage => AbilitiesHolder.Instance.GetValue(AbilityType.boomerang);

    public override void Awake()
    {
        base.Awake();
        movement = GetComponent<BounceMovement>();
        movement.onHit += OnHit;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        movement.SetDirection(Turret.Instance.direction);
        alive = true;
    }
    
    public override void OnHit(RaycastHit2D hit)
    {
        base.OnHit(hit);
        aSource.Play();

        // Looked up in the parents because the collider that was hit can be a child of the block.
        hittenBlock = hit.transform.GetComponentInParent<BlockMB>();
        if (hittenBlock)
        {
            hittenBlock.TakeDamage(Damage);
        }
    }

    public void OnPress()
    {
        movement.MoveBack();
        if (alive)
        {
            alive = false;
        }
    }
}
