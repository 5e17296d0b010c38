/*
 * While enabled, copies gameSpeed into Time.timeScale every frame. Up and Down enable it and play
 * a clip on the Animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSpeed : MonoBehaviour
{
    public static GameSpeed instance;

    public float gameSpeed = 1;

    private Animator anim;

    private void Awake()
    {
        instance = this;
        anim = GetComponent<Animator>();
        // Starts disabled so the time scale is left alone until Up or Down is called.
        enabled = false;
    }

    void Update()
    {
        Time.timeScale = gameSpeed;
    }

    public void Up()
    {
        instance.enabled = true;
        anim.enabled = true;
        anim.Play("GameSpeedUp");
    }

    public void Down()
    {
        instance.enabled = true;
        anim.enabled = true;
        anim.Play("GameSpeedSlowDown");
    }

    public void Disable()
    {
        // Time.timeScale keeps the last value written; it is not reset here.
        instance.enabled = false;
    }
}
