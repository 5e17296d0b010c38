// Stand-in for Unity's UnityEvent<T0>.
namespace UnityEngine.Events
{
    [System.Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            Add(call);
        }

        /// <summary>
        /// Removes only the first match; Unity removes every matching listener.
        /// </summary>
        public void RemoveListener(UnityAction<T0> call)
        {
            Remove(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in Calls) call(arg0);
        }
    }
}
