/*
 * Projectile that takes the turret's direction on each enable and, on each hit, damages the block
 * owning the hit collider by abilityType's current value.
 */
using UnityEngine;

public class UniversallBall : Ball
{
    Movement movement;
    public AbilityType abilityType;
    BlockMB hittenBlock;

    private int Damage { get { return AbilitiesHolder.Instance.GetValue(abilityType); } }

    public override void OnEnable()
    {
        base.OnEnable();
        movement.SetDirection(Turret.Instance.direction);
    }

    public override void Awake()
    {
        base.Awake();
        // OnEnable needs this; Unity runs Awake before it.
        movement = GetComponent<Movement>();
        movement.onHit += OnHit;
    }

    public override void OnHit(RaycastHit2D hit)
    {
        base.OnHit(hit);
        hittenBlock = hit.transform.GetComponentInParent<BlockMB>();
        if (hittenBlock) hittenBlock.TakeDamage(Damage);
    }
}
