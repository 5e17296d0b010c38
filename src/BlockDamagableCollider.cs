/*
 * On a 2D trigger entry, deals `damage` to a BlockMB on the colliding object or its parents;
 * colliders without one are ignored.
 */
using UnityEngine;

public class BlockDamagableCollider : MonoBehaviour
{
    private BlockMB block;

    public int damage;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision)
        {
            block = collision.GetComponentInParent<BlockMB>();

            if (block)
            {                
                block.TakeDamage(damage);
            }
        }        
    }
}
