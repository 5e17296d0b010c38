namespace DraveVikDefinitions
{
    /// <summary>
    /// A saved block, power-up or special thing and its cell.
    /// </summary>
    [System.Serializable]
    public class DataBlock
    {
        public string blockIdTitle;
        public string title;
        public int hp;
        public int initialHp;
        public DataVector3 pos = new DataVector3();
    }
}
