using UnityEngine;
using UnityEngine.Events;

// CALLS EACH TIME TURRET SHOOTS

public class OnTurretShoot : MonoBehaviour
{
    public UnityEvent actions = new UnityEvent();
    private void Awake()
    {
        // Subscribed in Awake and removed on destroy.
        EventManager.OnShoot.AddListener(Execute);
    }

    private void OnDestroy()
    {
        EventManager.OnShoot.RemoveListener(Execute);
    }

    void Execute ()
    {
        actions.Invoke();
    }

    /// <summary>
    /// Removes only this component, stopping its relays.
    /// </summary>
    public void DestroyIt ()
    {
        Destroy(this);
    }
}
