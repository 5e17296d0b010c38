/*
 * Tracks the breakable things touching this collider and damages them all at once. A thing is the
 * SolidThingBreakable on the touching collider's parent, and it stays listed and highlighted until
 * its last touching child leaves. DamageIt hits every listed thing, drops those at zero hp or
 * below, deactivates this object and returns the survivors.
 */
using System.Collections.Generic;
using UnityEngine;

public class DamageObject : MonoBehaviour
{
    public List<SolidThingBreakable> objects;

    private SolidThingBreakable thing;
    /// <summary>
    /// Counts how many of each thing's child colliders are touching, so a thing with several
    /// colliders is added once and removed only when the last one leaves.
    /// </summary>
    private Dictionary<SolidThingBreakable, int> touching = new Dictionary<SolidThingBreakable, int>();

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision != null)
        {
            if(collision.transform.parent != null)
            {
                thing = collision.transform.parent.GetComponent<SolidThingBreakable>();
                if (thing)
                {
                    touching[thing] = touching.GetValueOrDefault(thing) + 1;
                    thing.CursorIt();

                    if (!objects.Contains(thing))
                    {
                        objects.Add(thing);
                    }
                }
            }
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision != null)
        {
            if (collision.transform.parent != null)
            {
                thing = collision.transform.parent.GetComponent<SolidThingBreakable>();
                if (thing)
                {
                    // Stays while another of its child colliders still touches.
                    touching[thing] = touching.GetValueOrDefault(thing) - 1;
                    if (touching[thing] > 0) return;
                    thing.UncursorIt();
                    if (objects.Contains(thing))
                    {
                        objects.Remove(thing);
                    }
                }
            }
        }
    }

    public List<SolidThingBreakable> DamageIt(int _damage)
    {
        if(objects != null)
        {
            // All entries take damage first; then a separate pass prunes the destroyed ones from
            // the back, so removals don't shift indices still to be visited.
            for (int i = 0; i < objects.Count; i++)
            {
                if (objects[i])
                {
                    objects[i].TakeDamage(_damage);
                }
            }

            for (int i = objects.Count - 1; i >= 0; i--)
            {
                if (objects[i].hp <= 0)
                {
                    objects.Remove(objects[i]);
                }
            }
        }

        gameObject.SetActive(false);

        // Returns the component's own list, not a copy, so callers see any later changes to it.
        return objects;
    }

    private void OnDisable()
    {
        
    }

    public void Damage()
    {
        
    }
}
