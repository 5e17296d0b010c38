/*
 * Keeps a current and a maximum hp, both starting at 100; Instance finds the scene's bar on first
 * use and caches it.
 */
using UnityEngine;

public class HPBar : MonoBehaviour
{
    static HPBar instance;

    public static HPBar Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<HPBar>();
            return instance;
        }
    }

    public int MaximumHp = 100;
    public int HP = 100;
}
