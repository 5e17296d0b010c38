public class GoldCounter : Counter<GoldCounter>
{
    /// <summary>
    /// The saved gold; setting it redraws every gold label.
    /// </summary>
    public static int Gold
    {
        get => SaveLoad.LoadingData.levelData.gold;
        set => ValueSet(value);
    }

    public override int value
    {
        get => SaveLoad.LoadingData.levelData.gold;
        set
        {
            SaveLoad.LoadingData.levelData.gold = value;
        }
    }
}
