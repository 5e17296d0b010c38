using UnityEngine;

public class Roulette : MonoBehaviour
{
    public static Roulette instance;

    /// <summary>
    /// Set once the roulette's reward was taken.
    /// </summary>
    public bool Rewarded;

    private void Awake()
    {
        instance = this;
    }
}
