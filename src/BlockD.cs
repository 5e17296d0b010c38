using UnityEngine;

/// <summary>
/// A kind of block: its drops, the cave it needs, its base hp and its spawn weight.
/// </summary>
public class BlockD : ScriptableObject
{
    public string title;
    public int minCageLevelRequire;
    public DropD[] drops;
    public int percent;
    public int hp;
}
