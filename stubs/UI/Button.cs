// Stand-in for Unity UI's Button: a host click runs onClick while it is active and interactable.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();

        /// <summary>The host's click on the button.</summary>
        public void OnPointerClick()
        {
            if (isActiveAndEnabled && interactable) onClick.Invoke();
        }
    }
}
