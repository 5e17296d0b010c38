namespace SaveLoad
{
    /// <summary>
    /// A backpack slot; itemId -1 is empty.
    /// </summary>
    [System.Serializable]
    public class SlotData
    {
        public int count;
        public int itemId = -1;
    }
}
