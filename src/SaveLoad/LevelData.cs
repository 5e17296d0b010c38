/*
 * Saved progress and currencies; the cave fields start at 1 and the rest at 0, and LevelManager
 * and the counters read and write them directly.
 */
namespace SaveLoad
{
    [System.Serializable]
    public class LevelData
    {
        public int gears;
        public int tools;
        public int gold;
        public int prestige;

        /// <summary>
        /// The current cave, from 1.
        /// </summary>
        public int stage = 1;
        public int stageMax = 1;
        public int stageMaxHighScore = 1;
        public int wave;
        public int bossShootsLeft;
    }
}
