/*
 * Holds per-ability value tables and looks up an ability's value at its saved level. GetValue
 * indexes values first by the AbilityType's number, then by the level GetLevel reads from the
 * saved abilitiesData. Instance finds the scene's holder on first use and caches it.
 */
using System.Collections.Generic;
using UnityEngine;

public class AbilitiesHolder : MonoBehaviour
{
    static AbilitiesHolder instance;

    public static AbilitiesHolder Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<AbilitiesHolder>();
            return instance;
        }
    }

    public List<CraftD> craftDs;

    /// <summary>
    /// Per AbilityType, the ability's value at each level.
    /// </summary>
    public int[][] values;

    public int GetLevel(AbilityType type)
    {
        return SaveLoad.LoadingData.abilitiesData[(int)type].level;
    }

    public int GetValue(AbilityType type)
    {
        return values[(int)type][GetLevel(type)];
    }
}
