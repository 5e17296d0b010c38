/*
 * Invokes functions on each SmelterGO.OnOreSmelted while enabled; Destroy unsubscribes and removes
 * only this component.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnOreSmelted : MonoBehaviour
{
    public UnityEvent functions = new UnityEvent();
    private void OnEnable()
    {
        SmelterGO.OnOreSmelted.AddListener(Run);
    }

    private void OnDisable()
    {
        SmelterGO.OnOreSmelted.RemoveListener(Run);
    }

    private void Run ()
    {
        if (isActiveAndEnabled) functions.Invoke();
    }

    public void Destroy ()
    {
        OnDisable();
        Destroy(this);
    }
}
