/*
 * Builds blocks and things on the field and picks block kinds. CreateBlock makes a block object
 * with its collider on a child and fills a BlockMB from the kind, while CreateThing clones a
 * prefab and sets its hp. ChooseBlockdByPercent draws a kind by weight, and ExplodeBlocks deals
 * each block its whole hp. Instance finds the scene's creator on first use and caches it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BlockCreator : MonoBehaviour
{
    static BlockCreator instance;

    public static BlockCreator Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<BlockCreator>();
            return instance;
        }
    }

    public BlockDs blockDs;

    /// <summary>
    /// Prefabs, each with a ThingMB.
    /// </summary>
    public GameObject[] powerUps;
    public GameObject[] specialBlocks;

    public List<BlockD> blocksInCave => DropDCount.GetBlocksFromCage(LevelManager.Cave);

    /// <summary>
    /// The block's collider sits on a child, as the damage dealers look for the block in the parent.
    /// </summary>
    public static BlockMB CreateBlock(Vector3 position, BlockD blockD, int hp, int initialHp)
    {
        var blockObject = new GameObject(blockD.title);
        var colliderObject = new GameObject("Collider");
        colliderObject.transform.SetParent(blockObject.transform);
        blockObject.transform.position = position;
        colliderObject.AddComponent<Collider2D>();
        BlockMB block = blockObject.AddComponent<BlockMB>();
        // id carries the kind's title, and title names the group.
        block.id = blockD.title;
        block.title = "Block";
        block.hp = hp;
        block.initialHp = initialHp;
        blockObject.AddComponent<BlockSaver>();
        return block;
    }

    public static ThingMB CreateThing(GameObject prefab, Vector3 position, int hp, int initialHp)
    {
        ThingMB thing = Instantiate(prefab).GetComponent<ThingMB>();
        thing.transform.position = position;
        thing.hp = hp;
        thing.initialHp = initialHp;
        return thing;
    }

    public static int GetBlockHp(BlockD blockD)
    {
        return blockD.hp;
    }

    /// <summary>
    /// Picks one block, weighted by percent.
    /// </summary>
    public BlockD ChooseBlockdByPercent(List<BlockD> blocks)
    {
        // Worked example with Stone 70 and Iron 30: the roll is 0 to 99, so 0 to 69 takes Stone
        // below zero and 70 to 99 goes on to Iron. On an empty list the sum is 0, Range(0, 0)
        // returns 0, the loop runs no times, and indexing at -1 throws.
        int roll = Random.Range(0, blocks.Sum(block => block.percent));
        foreach (BlockD block in blocks)
        {
            roll -= block.percent;
            if (roll < 0)
                return block;
        }
        // With every weight zero the roll is 0 and never drops below zero, so the last block is
        // picked.
        return blocks[blocks.Count - 1];
    }

    /// <summary>
    /// The lightning storm breaks every block on the field.
    /// </summary>
    public void ExplodeBlocks()
    {
        foreach (BlockMB block in FindObjectsOfType<BlockMB>())
        {
            // Damage equal to hp brings it to 0, which destroys the block; Unity's Destroy takes
            // effect at the end of the frame, so the blocks still count until then.
            block.TakeDamage(block.hp);
        }
    }

    public void StormTut()
    {
        foreach (OneTimeWindow window in FindObjectsOfType<OneTimeWindow>())
        {
            if (window.type == OneTimeWindow.WindowType.stormUsed)
                window.Open();
        }
    }
}
