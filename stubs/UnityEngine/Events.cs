// Stand-in for Unity's UnityEngine.Events (the engine is not rebuilt): UnityEvent keeps the listeners
// added from code and calls them in order on Invoke. Inspector (persistent) listeners do not exist here.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        // Runtime listeners are not serialized: a clone starts without them, as in Unity.
        [NonSerialized] private List<Delegate> _listeners;

        private protected List<Delegate> Listeners => _listeners ??= new List<Delegate>();

        // A copy, so listeners added or removed during a call only count from the next call.
        private protected Delegate[] CurrentListeners() => Listeners.ToArray();

        public void RemoveAllListeners() => Listeners.Clear();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Listeners.Add(call);

        public void Invoke()
        {
            foreach (Delegate d in CurrentListeners())
            {
                ((UnityAction)d)();
            }
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Listeners.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in CurrentListeners())
            {
                ((UnityAction<T0>)d)(arg0);
            }
        }
    }
}
