using System.Collections.Generic;
using DraveVikDefinitions;

namespace SaveLoad
{
    /// <summary>
    /// The saved game, kept in memory and sized for a new game.
    /// </summary>
    public static class LoadingData
    {
        public static LevelData levelData = new LevelData();

        public static DataBlock[] blocks;

        /// <summary>
        /// One purchased flag per SkinType.
        /// </summary>
        public static List<bool> skins = new List<bool>(new bool[Skin.SkinsCount]);

        public static bool[] rewards = new bool[4];

        /// <summary>
        /// One shown flag per OneTimeWindow.WindowType.
        /// </summary>
        public static bool[] tutorialStates = new bool[System.Enum.GetNames(typeof(OneTimeWindow.WindowType)).Length];

        /// <summary>
        /// Level per prestige SkillButton id.
        /// </summary>
        public static int[] prestige = new int[2];

        /// <summary>
        /// One entry per AbilityType.
        /// </summary>
        public static List<AbilityData> abilitiesData = new List<AbilityData> { new AbilityData(), new AbilityData(), new AbilityData() };

        public static List<SlotData> slotData = new List<SlotData> { new SlotData(), new SlotData(), new SlotData(), new SlotData(), new SlotData(), new SlotData() };

        public static int chosenSkin;
    }
}
