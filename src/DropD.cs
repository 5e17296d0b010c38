using UnityEngine;

/// <summary>
/// A drop; a crafted one lists what it is made from.
/// </summary>
public class DropD : ScriptableObject
{
    public int id;
    public DropD[] madeFrom;
}
