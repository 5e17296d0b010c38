/*
 * A craft recipe: the cave it needs and the drop counts it requires.
 */
using UnityEngine;

public class CraftD : ScriptableObject
{
    public int caveRequired;
    public DropDCount[] requirements;
}
