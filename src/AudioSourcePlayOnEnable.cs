/*
 * Plays the object's AudioSource each time the object is enabled, and again whenever Play is
 * called.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioSourcePlayOnEnable : MonoBehaviour
{
    private void OnEnable()
    {
        Play();
    }

    public void Play()
    {
        GetComponent<AudioSource>().Play();
    }
}
