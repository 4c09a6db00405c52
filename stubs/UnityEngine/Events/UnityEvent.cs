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
    // The calls wired in the editor ("m_PersistentCalls": an object, a method name and an int argument
    // in "m_Arguments") are, and run first: the method is called by name on the object's
    // MonoBehaviours, with the argument where it takes one.
    [Serializable]
    public abstract class UnityEventBase
    {
        [Serializable]
        sealed class PersistentCall
        {
            public GameObject m_Target;
            public string m_MethodName;
            public ArgumentCache m_Arguments = new ArgumentCache();
        }

        [Serializable]
        sealed class ArgumentCache
        {
            public int m_IntArgument;
        }

        [SerializeField]
        PersistentCall[] m_PersistentCalls = new PersistentCall[0];
        [NonSerialized]
        internal List<Delegate> m_Listeners = new List<Delegate>();

        internal void InvokePersistent()
        {
            foreach (PersistentCall call in m_PersistentCalls)
                if (call.m_Target != null)
                    PlayerLoop.Send(call.m_Target, call.m_MethodName, call.m_Arguments.m_IntArgument);
        }

        // For the player: whether a call wired in the editor sends that method, with that argument
        // where one is given, to an object with a component of that type.
        public bool Sends(Type type, string methodName, string argument)
        {
            foreach (PersistentCall call in m_PersistentCalls)
                if (call.m_Target != null && call.m_Target.GetComponent(type) != null && call.m_MethodName == methodName
                    && (argument == null || argument == call.m_Arguments.m_IntArgument.ToString()))
                    return true;
            return false;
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
