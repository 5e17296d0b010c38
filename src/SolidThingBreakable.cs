using UnityEngine;

public class SolidThingBreakable : ThingMB
{
    /// <summary>
    /// Highlight shown while a bomb area covers it; can be null.
    /// </summary>
    public GameObject cursor;

    public void TakeDamage(int damage)
    {
        hp -= damage;
        if (hp <= 0)
        {
            Destroy(gameObject);
        }
    }

    public void CursorIt()
    {
        if (cursor) cursor.SetActive(true);
    }

    public void UncursorIt()
    {
        if (cursor) cursor.SetActive(false);
    }
}
