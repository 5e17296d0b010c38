/*
 * A panel that asks whether to sign in, storing the choice in PlayerPrefs as 1 or 0. Signing in
 * calls the game's automatic init and closes the panel; declining stores false and closes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GPGPanel : MonoBehaviour
{
    public const string key = "singedIn";

    public GameObject panel;

    public static bool SingedIn
    {
        // A missing key reads as 0, so a fresh install counts as not signed in.
        get => PlayerPrefs.GetInt(key, 0) == 1;

        set
        {
            if (value)
            {
                PlayerPrefs.SetInt(key, 1);
            }
            else
            {
                PlayerPrefs.SetInt(key, 0);
            }
        }
    }

    IEnumerator Start()
    {
        yield return null;
    }

    public void SingIn()
    {
        Game.instance.AutomaticInitGPG();
        panel.SetActive(false);
    }

    public void NotSingIn()
    {
        SingedIn = false;
        panel.SetActive(false);
    }
}
