// Stand-in for Unity's Time: the player loop sets deltaTime, scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }
}
