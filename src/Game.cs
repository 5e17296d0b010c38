using GooglePlayGames;
using UnityEngine;

public class Game : MonoBehaviour
{
    public static Game instance;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Signs in to Play Games and keeps the answer.
    /// </summary>
    public void AutomaticInitGPG()
    {
        PlayGamesPlatform.Instance.Authenticate(success => GPGPanel.SingedIn = success);
    }
}
