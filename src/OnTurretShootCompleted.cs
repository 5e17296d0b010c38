/*
 * Runs actions after every EventManager.OnShootCompleted, from Awake until destroy, even while
 * disabled; an object whose Awake never ran is not subscribed.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnTurretShootCompleted : MonoBehaviour
{
    public UnityEvent actions = new UnityEvent();
    private void Awake()
    {
        // Subscribed for this object's lifetime.
        EventManager.OnShootCompleted.AddListener(Execute);
    }

    private void OnDestroy()
    {
        EventManager.OnShootCompleted.RemoveListener(Execute);
    }

    void Execute()
    {
        actions.Invoke();
    }
}
