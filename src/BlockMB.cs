/// <summary>
/// A breakable block; its statics find every live BlockMB, either to test whether none are left or
/// to destroy them all.
/// </summary>
public class BlockMB : SolidThingBreakable
{
    public static bool NoBlocksLeft => FindObjectsOfType<BlockMB>().Length == 0;

    public static void DestroyAllBlocks()
    {
        foreach (BlockMB block in FindObjectsOfType<BlockMB>())
        {
            Destroy(block.gameObject);
        }
    }
}
