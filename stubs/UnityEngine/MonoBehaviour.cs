// Plain stand-in of the Unity engine (written from the callers in src/): MonoBehaviour with coroutines and Invoke, and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Runs the routine up to its first yield now; the player loop resumes it once a frame.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (m_GameObject.m_IsAsset || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine(this, routine);
            PlayerLoop.s_Coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.m_Owner == this)
                routine.m_Done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in PlayerLoop.s_Coroutines)
                if (c.m_Owner == this)
                    c.m_Done = true;
        }

        // Calls the named method (public or not, no parameters) after time seconds of scaled time.
        public void Invoke(string methodName, float time)
        {
            MethodInfo method = PlayerLoop.FindMethod(GetType(), methodName);
            if (method == null)
            {
                Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            PlayerLoop.s_Invokes.Add(new PlayerLoop.Invocation(this, method, Time.s_Time + time, Time.s_FrameCount));
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        object m_Waiting;
        double m_ResumeAt;
        int m_Frame;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Stack.Push(routine);
        }

        internal bool Ready
        {
            get
            {
                if (m_Frame >= Time.s_FrameCount)
                    return false;
                switch (m_Waiting)
                {
                    case WaitForSeconds _: return Time.s_Time >= m_ResumeAt - 1e-6;
                    case Coroutine other: return other.m_Done;
                    case AsyncOperation operation: return operation.isDone;
                    default: return true;
                }
            }
        }

        // Runs until the next yield (at most once a frame); a yielded enumerator (a nested routine,
        // WaitUntil, ...) runs inside this one, and the outer routine goes on as soon as it ends.
        internal void Step()
        {
            m_Frame = Time.s_FrameCount;
            while (!m_Done)
            {
                IEnumerator top = m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    m_Done = true;
                    Debug.Exception(e);
                    return;
                }
                if (!moved)
                {
                    m_Stack.Pop();
                    m_Done = m_Stack.Count == 0;
                    continue;
                }
                m_Waiting = top.Current;
                if (m_Waiting is IEnumerator nested)
                {
                    m_Stack.Push(nested);
                    continue;
                }
                if (m_Waiting is WaitForSeconds wait)
                    m_ResumeAt = Time.s_Time + wait.m_Seconds;
                return;
            }
        }
    }

    // Waits in scaled time: with Time.timeScale at 0 it never ends.
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds) => m_Seconds = seconds;
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public virtual void Reset()
        {
        }
    }

    // Waits in unscaled time.
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float m_Seconds;
        double m_Until = -1;

        public WaitForSecondsRealtime(float time) => m_Seconds = time;

        public override bool keepWaiting
        {
            get
            {
                if (m_Until < 0)
                    m_Until = Time.s_UnscaledTime + m_Seconds;
                if (Time.s_UnscaledTime < m_Until - 1e-6)
                    return true;
                m_Until = -1;
                return false;
            }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;

        public WaitUntil(Func<bool> predicate) => m_Predicate = predicate;

        public override bool keepWaiting => !m_Predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;

        public WaitWhile(Func<bool> predicate) => m_Predicate = predicate;

        public override bool keepWaiting => m_Predicate();
    }

    // Done at the start of the frame after the one that made it.
    public class AsyncOperation : YieldInstruction
    {
        bool m_IsDone;
        Action<AsyncOperation> m_Completed;

        internal AsyncOperation() => PlayerLoop.s_Operations.Add(this);

        public bool isDone => m_IsDone;

        public float progress => m_IsDone ? 1f : 0f;

        // A handler added after the end is called at once, as in Unity.
        public event Action<AsyncOperation> completed
        {
            add
            {
                if (m_IsDone)
                    value(this);
                else
                    m_Completed += value;
            }
            remove => m_Completed -= value;
        }

        internal virtual void Complete()
        {
            m_IsDone = true;
            try
            {
                m_Completed?.Invoke(this);
            }
            catch (Exception e)
            {
                Debug.Exception(e);
            }
        }
    }
}
