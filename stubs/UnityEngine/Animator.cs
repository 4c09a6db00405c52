// Plain stand-in of the Unity engine (written from the callers in src/): Animator with a parameter store and stand-in states, AnimatorStateInfo and StateMachineBehaviour.
using System.Collections.Generic;

namespace UnityEngine
{
    // There is no controller asset: a state is a name. Play(name) enters that state at once and
    // SetTrigger(name) enters the state of the trigger's name at the animator's next update, after
    // Update; ResetTrigger before then cancels it. A state so entered plays for its stand-in length
    // (one second), then the animator goes back to its entry state ("m_EntryState", "" by default),
    // which does not end. Entering and leaving a state call OnStateEnter and OnStateExit of the
    // StateMachineBehaviours ("m_Behaviours": Resources paths in a prefab, each animator gets its own
    // copies), and each update calls OnStateUpdate. A state's animation events ("m_Events": a state
    // and a method name) call that method on the object's MonoBehaviours when the state ends, as
    // SendMessage does. Parameters read back what was set.
    public sealed class Animator : Behaviour
    {
        internal const float StateLength = 1f;

        [System.Serializable]
        sealed class StateEvent
        {
            public string state;
            public string function;
        }

        [SerializeField]
        StateMachineBehaviour[] m_Behaviours = new StateMachineBehaviour[0];
        [SerializeField]
        StateEvent[] m_Events = new StateEvent[0];
        [SerializeField]
        string m_EntryState = "";
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        readonly List<string> m_Triggers = new List<string>();
        bool m_Copied;
        string m_State;
        float m_StateTime;

        public void SetFloat(string name, float value) => m_Floats[name] = value;

        public float GetFloat(string name) => m_Floats.TryGetValue(name, out float value) ? value : 0f;

        public void SetBool(string name, bool value) => m_Bools[name] = value;

        public bool GetBool(string name) => m_Bools.TryGetValue(name, out bool value) && value;

        public void SetTrigger(string name)
        {
            if (!m_Triggers.Contains(name))
                m_Triggers.Add(name);
        }

        public void ResetTrigger(string name) => m_Triggers.Remove(name);

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            Enter(stateName);
            if (!float.IsNegativeInfinity(normalizedTime))
                m_StateTime = normalizedTime * StateLength;
        }

        // A hash of 0 restarts the current state at normalizedTime; other hashes name no state here.
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            if (stateNameHash != 0)
            {
                Debug.LogWarning("Animator.GotoState: State could not be found");
                return;
            }
            if (m_State == null)
                Enter(m_EntryState);
            m_StateTime = (float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime) * StateLength;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (m_State == null)
                Enter(m_EntryState);
            return new AnimatorStateInfo(m_State, m_StateTime / StateLength, StateLength);
        }

        // Called by the player loop once a frame while the animator is enabled and active.
        internal void Advance(float deltaTime)
        {
            if (m_State == null)
                Enter(m_EntryState);
            if (m_Triggers.Count > 0)
            {
                string trigger = m_Triggers[0];
                m_Triggers.RemoveAt(0);
                Enter(trigger);
            }
            m_StateTime += deltaTime;
            foreach (StateMachineBehaviour b in Behaviours())
                b.OnStateUpdate(this, GetCurrentAnimatorStateInfo(0), 0);
            if (m_State != m_EntryState && m_StateTime >= StateLength)
            {
                string ended = m_State;
                Enter(m_EntryState);
                foreach (StateEvent e in m_Events)
                    if (e.state == ended)
                        PlayerLoop.Send(gameObject, e.function, null);
            }
        }

        void Enter(string state)
        {
            if (m_State != null)
                foreach (StateMachineBehaviour b in Behaviours())
                    b.OnStateExit(this, new AnimatorStateInfo(m_State, m_StateTime / StateLength, StateLength), 0);
            m_State = state;
            m_StateTime = 0f;
            foreach (StateMachineBehaviour b in Behaviours())
                b.OnStateEnter(this, new AnimatorStateInfo(m_State, 0f, StateLength), 0);
        }

        StateMachineBehaviour[] Behaviours()
        {
            if (!m_Copied)
            {
                m_Copied = true;
                m_Behaviours = System.Array.ConvertAll(m_Behaviours, b => b == null ? null : Instantiate(b));
            }
            return System.Array.FindAll(m_Behaviours, b => b != null);
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string m_Name;

        internal AnimatorStateInfo(string name, float normalizedTime, float length)
        {
            m_Name = name;
            this.normalizedTime = normalizedTime;
            this.length = length;
        }

        // The state's name, or its path under the layer ("Base Layer.Name").
        public bool IsName(string name) => name == m_Name || name == "Base Layer." + m_Name;

        public float normalizedTime { get; }
        public float length { get; }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}
