// Stand-in for Unity's KeyCode: the keys that the game reads.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        F = 102
    }
}
