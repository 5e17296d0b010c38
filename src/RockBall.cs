/*
 * Projectile that damages blocks on five hits, shrinking and playing its effects on each, and dies
 * on the next hit. OnEnable resets hit points, scale and direction, so a reused ball starts fresh.
 */
using UnityEngine;

public class RockBall : Ball
{
    const int initialHp = 5;

    public AudioSourcePlayOnEnable audioSource;
    public Movement movement;

    public GameObject hitVfx;

    public Transform model;

    int hp;
    BlockMB hittenBlock;

    /// <summary>
    /// Read on every hit, so an upgrade during flight applies to later hits.
    /// </summary>
    private int damage { get { return AbilitiesHolder.Instance.GetValue(AbilityType.rockBall); } }

    public override void OnEnable()
    {
        base.OnEnable();
        movement.SetDirection(Turret.Instance.direction);
        hp = initialHp;
        model.localScale = Vector3.one;
    }

    public override void Awake()
    {
        base.Awake();
        movement.onHit += OnHit;
        // Replaces any inspector value with the first child.
        model = transform.GetChild(0);
    }

    public override void OnHit(RaycastHit2D hit)
    {
        base.OnHit(hit);
        if (hp > 0)
        {
            hitVfx.SetActive(true);
            hp--;
            audioSource.Play();
            // Scale goes 1, 0.8, 0.6, 0.4 and then stays, since 0.4 is not above 0.5.
            if (model.localScale.x > 0.5f)
                model.localScale -= Vector3.one * 0.2f;
            hittenBlock = hit.transform.GetComponentInParent<BlockMB>();
            if (hittenBlock)
            {
                hittenBlock.TakeDamage(damage);
            }
        }
        else
        {
            Kill();
        }
    }
}
