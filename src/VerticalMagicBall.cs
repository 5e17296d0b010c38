/*
 * Deals damage through its damager colliders rather than on hit. Each enable aims it along the
 * turret direction and copies the current ability value into every damager, so upgrades apply from
 * the next enable.
 */
using UnityEngine;

public class VerticalMagicBall : Ball
{
    private Movement movement;

    public BlockDamagableCollider[] damagers;

    public int Damage
    {
        get { return AbilitiesHolder.Instance.GetValue(AbilityType.magicBall); }
    }
    public override void Awake()
    {
        base.Awake();
        movement = GetComponent<Movement>();
    }
    public override void OnEnable()
    {
        base.OnEnable();
        movement.SetDirection(Turret.Instance.direction);

        foreach (var item in damagers)
        {
            item.damage = Damage;
        }
    }
}
