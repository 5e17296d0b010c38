// Stand-in for Unity's UnityEventBase: a list of listeners, called in order on Invoke.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> calls = new List<Delegate>();

        protected void Add(Delegate call)
        {
            calls.Add(call);
        }

        protected void Remove(Delegate call)
        {
            calls.Remove(call);
        }

        public void RemoveAllListeners()
        {
            calls.Clear();
        }

        // Called on a copy, so listeners may add or remove listeners while it runs.
        protected IEnumerable<Delegate> Calls => calls.ToArray();
    }
}
