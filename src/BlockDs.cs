using UnityEngine;

/// <summary>
/// Every kind of block, in order.
/// </summary>
public class BlockDs : ScriptableObject
{
    public BlockD[] order;
}
