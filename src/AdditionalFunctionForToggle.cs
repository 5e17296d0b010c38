/*
 * Forwards a Toggle's value changes to an Inspector-configured UnityEvent, but only while this
 * component is active and enabled. The listener is added on enable and cleared on disable and
 * destroy.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AdditionalFunctionForToggle : MonoBehaviour
{
    public Toggle toggle;
    public UnityEvent additionalEvents = new UnityEvent();

    private void OnEnable()
    {
        toggle.onValueChanged.AddListener( a => RunAdditionalEvents());
    }

    private void OnDisable()
    {
        // Clears every runtime listener on the toggle, not only the one added here.
        toggle.onValueChanged.RemoveAllListeners();
    }

    private void OnDestroy()
    {
        toggle.onValueChanged.RemoveAllListeners();
    }

    public void RunAdditionalEvents()
    {
        if (isActiveAndEnabled)
        {
            additionalEvents.Invoke();
        }
    }

    public void Destroy()
    {
        Destroy(this);
    }
}
