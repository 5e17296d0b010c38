/*
 * A counter whose value is the gear count in the saved level data, so setting it writes straight
 * into that save.
 */
using UnityEngine;

public class GearCounter : Counter<GearCounter>
{
    public override int value
    {
        get => SaveLoad.LoadingData.levelData.gears;
        set
        {
            SaveLoad.LoadingData.levelData.gears = value;
        }
    }
}
