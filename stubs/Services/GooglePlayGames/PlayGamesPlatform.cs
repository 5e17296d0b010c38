// Stand-in for the Play Games sign-in service, which can't be had here: there is no account,
// so it answers not signed in.
using System;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public void Authenticate(Action<bool> callback)
        {
            callback(false);
        }
    }
}
