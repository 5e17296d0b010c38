// Stand-in for Unity's UnityEvent.
namespace UnityEngine.Events
{
    [System.Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            Add(call);
        }

        /// <summary>
        /// Removes only the first match; Unity removes every matching listener.
        /// </summary>
        public void RemoveListener(UnityAction call)
        {
            Remove(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in Calls) call();
        }
    }
}
