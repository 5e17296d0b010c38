/*
 * Invokes unityEvent on each enable, or instead on each disable when onDisable is set.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnEnableDo : MonoBehaviour
{
    public bool onDisable;
    public UnityEvent unityEvent = new UnityEvent ();

    private void OnEnable()
    {
        if (!onDisable) unityEvent.Invoke();
    }
    private void OnDisable()
    {
        if (onDisable) unityEvent.Invoke();
    }
}
