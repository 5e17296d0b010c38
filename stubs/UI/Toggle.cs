// Stand-in for Unity UI's Toggle: onValueChanged runs when isOn changes.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Toggle : MonoBehaviour
    {
        private bool value;
        public bool interactable = true;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get { return value; }
            set
            {
                if (value == this.value) return;
                this.value = value;
                onValueChanged.Invoke(value);
            }
        }

        /// <summary>The host's click on the toggle.</summary>
        public void OnPointerClick()
        {
            if (isActiveAndEnabled && interactable) isOn = !isOn;
        }
    }
}
