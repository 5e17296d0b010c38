/*
 * Saves and restores level blocks through the static LoadingData.blocks. SaveAllBlocks snapshots
 * every BlockSaver in the scene that also carries a ThingMB; when saveEnabled is false, it stores
 * an empty array instead. LoadBlocks recreates each entry through BlockCreator, using the saved
 * title to choose among regular blocks, power-ups and special blocks, matched by id.
 */
using DraveVikDefinitions;
using SaveLoad;
using UnityEngine;


public class BlockSaver : MonoBehaviour
{
    public static bool saveEnabled = true;

    public static void SaveAllBlocks()
    {
        if (saveEnabled)
        {
            BlockSaver[] blocks = FindObjectsOfType<BlockSaver>();
            // Sized to all savers; entries without a ThingMB are dropped after the loop.
            LoadingData.blocks = new DataBlock[blocks.Length];
            if (blocks != null)
            {
                for (int i = 0; i < blocks.Length; i++)
                {
                    ThingMB thingMB = blocks[i].GetComponent<ThingMB>();
                    if (thingMB)
                    {
                        LoadingData.blocks[i] = new DataBlock();
                        LoadingData.blocks[i].blockIdTitle = thingMB.id;
                        LoadingData.blocks[i].title = thingMB.title;
                        LoadingData.blocks[i].hp = thingMB.hp;
                        LoadingData.blocks[i].initialHp = thingMB.initialHp;
                        // The int casts truncate x and y toward zero (2.7 becomes 2, -1.5 becomes
                        // -1), so blocks reload on whole-unit positions; z is kept as is.
                        LoadingData.blocks[i].pos.V3 = new Vector3((int)thingMB.transform.position.x, (int)thingMB.transform.position.y, thingMB.transform.position.z);
                    }
                }
                // Compacts out the slots left null by savers without a ThingMB, e.g. 5 savers with
                // 2 lacking one give 3 entries.
                LoadingData.blocks = System.Array.FindAll(LoadingData.blocks, block => block != null);
            }
        }
        else
        {
            LoadingData.blocks = new DataBlock[0];
        }
    }

    public static BlockD GetBlockD(string title)
    {
        for (int i = 0; i < BlockCreator.Instance.blockDs.order.Length; i++)
        {
            // Titles are compared by hash code; the first BlockD in order with a matching hash is
            // returned, or null when none matches.
            if(BlockCreator.Instance.blockDs.order[i].title.GetHashCode() == title.GetHashCode())
            {
                return BlockCreator.Instance.blockDs.order[i];
            }
        }

        return null;
    }

    public static void LoadBlock(DataBlock blockData)
    {
        // A regular block is created only when its id resolves to a BlockD; otherwise the entry is
        // skipped.
        if (blockData != null && blockData.title.GetHashCode() == "Block".GetHashCode())
        {
            BlockD blockD = GetBlockD(blockData.blockIdTitle);
            if (blockD != null)
            {
                BlockCreator.CreateBlock(blockData.pos.V3, blockD, blockData.hp, blockData.initialHp);
            }
        }
        if (blockData.title == "PowerUp")
        {
            // Every power-up prefab whose ThingMB id hash matches the saved id is instantiated at
            // the saved position with the saved hp values.
            for (int j = 0; j < BlockCreator.Instance.powerUps.Length; j++)
            {
                if (BlockCreator.Instance.powerUps[j].GetComponent<ThingMB>().id.GetHashCode() == blockData.blockIdTitle.GetHashCode())
                {
                    BlockCreator.CreateThing(BlockCreator.Instance.powerUps[j], blockData.pos.V3, blockData.hp, blockData.initialHp);
                }
            }
        }
        if (blockData.title == "Special")
        {
            // Same matching as for power-ups, over the special block prefabs.
            for (int i = 0; i < BlockCreator.Instance.specialBlocks.Length; i++)
            {
                if (BlockCreator.Instance.specialBlocks[i].GetComponent<ThingMB>().id.GetHashCode() == blockData.blockIdTitle.GetHashCode())
                {
                    BlockCreator.CreateThing(BlockCreator.Instance.specialBlocks[i], blockData.pos.V3, blockData.hp, blockData.initialHp);
                }
            }
        }
    }

    public static void LoadBlocks()
    {
        // Does nothing when no block array was saved or loaded.
        if (LoadingData.blocks != null)
        {
            for (int i = 0; i < LoadingData.blocks.Length; i++)
            {
                BlockSaver.LoadBlock(LoadingData.blocks[i]);
            }
        }
    }
}
