/*
 * Pairs a DropD with a count and works out from AbilitiesHolder's craft recipes which drops a cave
 * uses and how often. GetDropsHits counts how often each drop, or each drop it is made from,
 * appears in the recipes a cave unlocks. AllDropsHits caches that count for cave 1000 as the full
 * reference, and setting CurrentCaveNumber rescales a cave's counts against it into
 * currentCaveDrops. GetDropCount reads those scaled counts, and GetBlocksFromCage uses the cave's
 * drop list to select blocks.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Linq;

[Serializable]
public class DropDCount
{
    public DropD dropD;
    public int count;
    public const int maxDrop = 5;

    public DropDCount(DropD _dropD, int _count)
    {
        this.dropD = _dropD;
        this.count = _count;
    }

    #region All drop hits
    private static List<DropDCount> allDropsHits;

    /// <summary>
    /// Contains all types of drop in all caves. Is used as template for all other lists.
    /// </summary>
    public static List<DropDCount> AllDropsHits
    {
        get
        {
            // An empty list is treated like a missing one and is recomputed on the next access.
            if (allDropsHits == null || allDropsHits.Count < 1)
            {
                // GetDropsHits turns 1000 into 1005 before comparing it with caveRequired, so
                // every recipe unlocked by then counts.
                allDropsHits = GetDropsHits(1000);
            }

            return allDropsHits;
        }
    }
    #endregion

    #region Current cave drops
    private static List<DropDCount> currentCaveDrops;

    /// <summary>
    /// Contains types of drops in currect cage with counts calculated from a ratio of AllDropsHits counts.
    /// </summary>
    public static List<DropDCount> CurrentCaveDrops
    {
        get
        {
            if (currentCaveDrops == null)
            {
                // The first access builds the list for LevelManager.Cave through the setter; a
                // later cave change needs CurrentCaveNumber set again.
                CurrentCaveNumber = LevelManager.Cave;
            }
            return currentCaveDrops;
        }
    }
    #endregion

    #region Other List

    /// <summary>
    /// Setting it create currentCaveDrops list.
    /// </summary>
    public static int CurrentCaveNumber
    {
        set
        {
            currentCaveDrops = GetDropsHits(value);

            for (int i = 0; i < AllDropsHits.Count; i++)
            {
                DropDCount foundInCurrentCave = currentCaveDrops.Find(item => item.dropD == AllDropsHits[i].dropD);
                if (foundInCurrentCave != null)
                {
                    // E.g. a full count of 12 gives maxToCount ceil(12/5)=3, and a cave count of 7
                    // becomes ceil(7/3)=3. Since maxToCount is at least full/5, a cave count no
                    // larger than the full count ends between 1 and maxDrop.
                    int maxToCount = Mathf.CeilToInt((float)AllDropsHits[i].count / DropDCount.maxDrop);
                    foundInCurrentCave.count = Mathf.CeilToInt((float)foundInCurrentCave.count / maxToCount);
                }
            }
        }
    }

    public static List<BlockD> GetBlocksFromCage(int caveNumber)
    {
        List<DropD> _caveDrops = DropDCount.GetDropDs(caveNumber);
        List<BlockD> _blocks = new List<BlockD>();

        foreach (BlockD _block in BlockCreator.Instance.blockDs.order)
        {
            // Strictly greater, so a block is excluded in the cave equal to its
            // minCageLevelRequire.
            if (!_blocks.Contains(_block) && caveNumber > _block.minCageLevelRequire)
            {
                if (_block.drops != null && _block.drops.Length > 0)
                {
                    // Only the block's first drop decides; blocks with no drops pass once they
                    // clear the cave check.
                    if (_caveDrops.Contains(_block.drops[0]))
                    {
                        _blocks.Add(_block);
                    }
                }
                else
                {
                    _blocks.Add(_block);
                }
            }
        }

        return _blocks;
    }

    public static List<DropDCount> GetDropsHits(int caveNumber)
    {
        List<DropDCount> drops = new List<DropDCount>();

        DropD dropD;

        int currentCave;
        // Caves above 5 are shifted up by 5 before the recipe check, e.g. cave 6 compares as 11
        // while cave 5 stays 5.
        if (caveNumber > 5)
        {
            currentCave = caveNumber + 5;
        }
        else
        {
            currentCave = caveNumber;
        }

        for (int i = 0; i < AbilitiesHolder.Instance.craftDs.Count; i++)
        {
            if (currentCave >= AbilitiesHolder.Instance.craftDs[i].caveRequired)
            {
                for (int j = 0; j < AbilitiesHolder.Instance.craftDs[i].requirements.Length; j++)
                {
                    dropD = AbilitiesHolder.Instance.craftDs[i].requirements[j].dropD;
                    // A crafted ingredient counts one hit for each item it is made from, not for
                    // itself; those items are not expanded further.
                    if(dropD.madeFrom.Length > 0)
                    {
                        for (int k = 0; k < dropD.madeFrom.Length; k++)
                        {
                            AddHits(dropD.madeFrom[k], drops);
                        }
                    }
                    else
                    {
                        AddHits(dropD, drops);
                    }
                }
            }
        }

        return drops;
    }

    private static void AddHits(DropD _dropD, List<DropDCount> Todrops)
    {
        // The first sighting starts at 1 and repeats increment it, so each DropD appears once, in
        // order of first appearance.
        if (!Todrops.Exists(item => item.dropD == _dropD))
        {
            Todrops.Add(new DropDCount(_dropD, 1));
        }
        else
        {
            Todrops.Find(item => item.dropD == _dropD).count++;
        }
    }

    public static List<DropD> GetDropDs(int _caveNumber)
    {
        List<DropDCount> dropDCounts = DropDCount.GetDropsHits(_caveNumber);
        List<DropD> dropDs = new List<DropD>();

        for (int i = 0; i < dropDCounts.Count; i++)
        {
            dropDs.Add(dropDCounts[i].dropD);
        }

        return dropDs;
    }

    /// <summary>
    /// Returns drop count chance for current cage.
    /// </summary>
    public static int GetDropCount(DropD drop)
    {
        for (int i = 0; i < DropDCount.CurrentCaveDrops.Count; i++)
        {
            if (DropDCount.CurrentCaveDrops[i].dropD == drop)
            {
                return DropDCount.CurrentCaveDrops[i].count;
            }
        }
        // A drop not used in the current cave falls back to a count of 1.
        return 1;
    }
    #endregion
}
