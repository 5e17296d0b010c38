/*
 * Forwards a Button's clicks to an Inspector-configured UnityEvent while this component is active
 * and enabled. The forwarding listener lives only between enable and disable.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AdditionalFunctionsForButton : MonoBehaviour
{
    public Button button;
    public UnityEvent additionalEvents = new UnityEvent();

    private void OnEnable()
    {
        // Added on each enable, as OnDisable removes all listeners.
        button.onClick.AddListener(delegate { RunAdditionalEvents(); });
    }

    private void OnDisable()
    {
        // Removes all runtime onClick listeners, including other scripts' ones; persistent
        // listeners set in the Inspector are kept.
        button.onClick.RemoveAllListeners();
    }

    private void OnDestroy()
    {
        button.onClick.RemoveAllListeners();
    }

    public void RunAdditionalEvents()
    {
        if (isActiveAndEnabled)
        {
            additionalEvents.Invoke();
        }
    }

    public void DestroyIt()
    {
        // Removes only this component, not its GameObject.
        Destroy(this);
    }

}
