using UnityEngine;
public class AnimatorHelper : MonoBehaviour
{

    public Animator animator;
    // Use this for initialization
    void Awake()
    {
        animator = this.GetComponent<Animator>();
    }
    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// StopPlayback only leaves the animator's playback mode; it does not stop normal animation.
    /// </summary>
    public void StopIt()
    {
        animator.StopPlayback();

    }

    public void PlayIt()
    {

        animator.StartPlayback();
    }
    public void DisableAnimator()
    {
        animator.enabled = false;
    }
}
