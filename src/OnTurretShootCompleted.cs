using UnityEngine;
using UnityEngine.Events;

public class OnTurretShootCompleted : MonoBehaviour
{
    public UnityEvent actions = new UnityEvent();
    private void Awake()
    {
        // Subscribed for this object's lifetime; no removal is shown.
        EventManager.OnShootCompleted.AddListener(Execute);
    }

    void Execute()
    {
        actions.Invoke();
    }
}
