// Stand-in for the Unity engine: coroutine handles and the things a coroutine can wait for.
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    /// <summary>A running coroutine; yielding it waits until it ends.</summary>
    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal string m_methodName;
        internal object m_waitFor;
        internal float m_resumeTime;
        internal int m_lastStepFrame;
        internal bool m_done;

        internal bool IsReady()
        {
            if (m_lastStepFrame == Time.frameCount)
            {
                return false;
            }
            if (m_waitFor is WaitForSeconds)
            {
                return Time.time >= m_resumeTime;
            }
            if (m_waitFor is Coroutine)
            {
                return ((Coroutine)m_waitFor).m_done;
            }
            if (m_waitFor is WWW)
            {
                return ((WWW)m_waitFor).isDone;
            }
            return true;
        }

        internal void Step()
        {
            m_lastStepFrame = Time.frameCount;
            if (!m_routine.MoveNext())
            {
                m_done = true;
                return;
            }
            m_waitFor = m_routine.Current;
            if (m_waitFor is WaitForSeconds)
            {
                m_resumeTime = Time.time + ((WaitForSeconds)m_waitFor).m_Seconds;
            }
        }
    }

    /// <summary>An operation the stand-in finishes at once; yielding it resumes next frame.</summary>
    public class AsyncOperation : YieldInstruction
    {
    }
}
