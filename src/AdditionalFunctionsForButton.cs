using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AdditionalFunctionsForButton : MonoBehaviour
{
    public Button button;
    public UnityEvent additionalEvents = new UnityEvent();

    private void Awake()
    {
        // Added only once in Awake, yet OnDisable removes all listeners, so after a disable the
        // button no longer runs these events or inspector ones.
        button.onClick.AddListener(delegate { RunAdditionalEvents(); });
    }

    private void OnDisable()
    {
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
        Destroy(this);
    }

}
