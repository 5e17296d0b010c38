/*
 * Invokes unityEvent every time this component becomes disabled.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnDisableDo : MonoBehaviour
{
    public UnityEvent unityEvent = new UnityEvent ();

    private void OnDisable()
    {
        unityEvent.Invoke();
    }
}
