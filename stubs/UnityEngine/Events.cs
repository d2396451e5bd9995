// Stand-in for the Unity engine: UnityEngine.Events (UnityAction, UnityEvent).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        /// <summary>
        /// Runtime listeners only; Unity also keeps persistent, Inspector-set ones, which
        /// RemoveAllListeners leaves in place.
        /// </summary>
        internal List<Delegate> m_listeners = new List<Delegate>();

        public void RemoveAllListeners() => m_listeners.Clear();

        internal UnityEventBase CloneWith(Func<Delegate, Delegate> repoint)
        {
            UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            foreach (Delegate d in m_listeners) copy.m_listeners.Add(repoint(d));
            return copy;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => m_listeners.Add(call);
        public void Invoke() { foreach (UnityAction a in m_listeners.ToArray()) a(); }
    }
}
