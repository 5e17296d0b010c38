// Stand-in for a Play Games sign-in type, which can't be had here; nothing uses it.
namespace GooglePlayGames.BasicApi
{
    public enum Gravity
    {
    }
}
