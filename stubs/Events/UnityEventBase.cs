// Stand-in for Unity's UnityEventBase: the listeners a scene wires in the inspector, then those
// added in code, called in order on Invoke.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> persistentCalls = new List<Delegate>();
        private readonly List<Delegate> calls = new List<Delegate>();

        internal void AddPersistent(Delegate call)
        {
            persistentCalls.Add(call);
        }

        protected void Add(Delegate call)
        {
            calls.Add(call);
        }

        protected void Remove(Delegate call)
        {
            calls.Remove(call);
        }

        // Keeps the inspector's listeners, as Unity does.
        public void RemoveAllListeners()
        {
            calls.Clear();
        }

        // Called on a copy, so listeners may add or remove listeners while it runs. A listener
        // whose target object is destroyed is skipped.
        protected IEnumerable<Delegate> Calls => persistentCalls.Concat(calls).Where(call => !(call.Target is Object target) || target).ToArray();
    }
}
