using SaveLoad;
using UnityEngine;

public class Backpack : MonoBehaviour
{
    public static Backpack instance;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Stacks onto the slot holding this drop, else takes the first empty slot; slot is -1 when
    /// the backpack is full.
    /// </summary>
    public void AddItem(DropD dropD, int count, out int slot)
    {
        slot = LoadingData.slotData.FindIndex(item => item.itemId == dropD.id);
        if (slot < 0)
            slot = LoadingData.slotData.FindIndex(item => item.itemId == -1);
        if (slot >= 0)
        {
            LoadingData.slotData[slot].itemId = dropD.id;
            LoadingData.slotData[slot].count += count;
        }
    }
}
