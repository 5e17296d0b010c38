/*
 * The saved level of one ability, 0 in a new game.
 */
namespace SaveLoad
{
    [System.Serializable]
    public class AbilityData
    {
        public int level;
    }
}
