using SaveLoad;

/// <summary>
/// Caves and their waves, kept in the saved level data.
/// </summary>
public static class LevelManager
{
    public const int WavesInCave = 10;

    public static LevelStage LevelStage;

    public static int Cave { get => LoadingData.levelData.stage; set => LoadingData.levelData.stage = value; }

    public static int CaveMax { get => LoadingData.levelData.stageMax; set => LoadingData.levelData.stageMax = value; }

    public static int CaveMaxHighScore { get => LoadingData.levelData.stageMaxHighScore; set => LoadingData.levelData.stageMaxHighScore = value; }

    public static int WaveLevel { get => LoadingData.levelData.wave; set => LoadingData.levelData.wave = value; }

    /// <summary>
    /// Cave 1 runs from wave 0 to 10, cave 2 from 10 to 20.
    /// </summary>
    public static int StartWave => (Cave - 1) * WavesInCave;

    public static int FinalWave => Cave * WavesInCave;

    public static bool WavesCleared => WaveLevel >= FinalWave;

    public static void NextWave()
    {
        WaveLevel++;
        EventManager.OnNextWave.Invoke();
    }
}
