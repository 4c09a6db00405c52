// Plain stand-in of the Unity engine (written from the callers in src/): UnityEngine.Events, UnityAction and UnityEvent with runtime and persistent listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    // Listeners run in the order they were added; one removed or added during Invoke takes effect
    // from the next Invoke. Runtime listeners are not serialized, so Instantiate does not copy them.
    // The calls wired in the editor ("m_PersistentCalls": an object and a method name) are, and run
    // first: the method is called by name on the object's MonoBehaviours.
    [Serializable]
    public abstract class UnityEventBase
    {
        [Serializable]
        sealed class PersistentCall
        {
            public GameObject m_Target;
            public string m_MethodName;
        }

        [SerializeField]
        PersistentCall[] m_PersistentCalls = new PersistentCall[0];
        [NonSerialized]
        internal List<Delegate> m_Listeners = new List<Delegate>();

        internal void InvokePersistent()
        {
            foreach (PersistentCall call in m_PersistentCalls)
                if (call.m_Target != null)
                    PlayerLoop.Send(call.m_Target, call.m_MethodName, null);
        }

        public void RemoveAllListeners() => Listeners.Clear();

        // Created lazily: Instantiate makes the copy without running the constructor.
        internal List<Delegate> Listeners => m_Listeners ?? (m_Listeners = new List<Delegate>());
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Listeners.Add(call);

        public void RemoveListener(UnityAction call) => Listeners.Remove(call);

        public void Invoke()
        {
            InvokePersistent();
            foreach (Delegate call in Listeners.ToArray())
                ((UnityAction)call)();
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Listeners.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (Delegate call in Listeners.ToArray())
                ((UnityAction<T0>)call)(arg0);
        }
    }
}
