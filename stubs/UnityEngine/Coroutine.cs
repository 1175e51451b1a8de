// Stand-in for UnityEngine.Coroutine: a running IEnumerator stepped by the player loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal readonly string m_MethodName;
        internal object m_Wait;          // what the routine waits on now
        internal int m_WaitFrame;        // frame in which it yielded
        internal float m_WaitUntil;      // for WaitForSeconds
        internal bool m_Done;
        readonly List<Coroutine> m_Waiters = new List<Coroutine>();

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_MethodName = methodName;
        }

        // Runs the routine to its next yield; a nested IEnumerator or Coroutine is waited on, and its end resumes this one.
        internal void Step()
        {
            while (!m_Done)
            {
                object cur;
                try
                {
                    if (!m_Routine.MoveNext()) { Finish(); return; }
                    cur = m_Routine.Current;
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish();
                    return;
                }
                if (cur is IEnumerator nested) cur = m_Owner.StartCoroutineInternal(nested, null);
                if (cur is Coroutine child)
                {
                    if (child.m_Done) continue;
                    m_Wait = child;
                    child.m_Waiters.Add(this);
                    return;
                }
                m_Wait = cur;
                m_WaitFrame = Time.frameCount;
                if (cur is WaitForSeconds w) m_WaitUntil = Time.time + w.m_Seconds;
                return;
            }
        }

        // True when what it waits on is over (checked in the loop's coroutine phase, or at the end of the frame).
        internal bool Ready(bool endOfFrame)
        {
            object w = m_Wait;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (w is Coroutine) return false;
            if (w is WaitForSeconds) return Time.time >= m_WaitUntil;
            if (w is WWW www) return www.isDone;
            if (w is AsyncOperation op) return op.isDone;
            return Time.frameCount > m_WaitFrame;
        }

        void Finish()
        {
            m_Done = true;
            Coroutine[] waiters = m_Waiters.ToArray();
            m_Waiters.Clear();
            foreach (Coroutine c in waiters) if (!c.m_Done) c.Step();
        }

        internal void Stop()
        {
            m_Done = true;
            m_Waiters.Clear();
        }
    }
}
