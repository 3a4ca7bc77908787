// Stand-ins for Unity's coroutine types: YieldInstruction, Coroutine (a running IEnumerator with
// its nested ones, resumed by Engine.Step), WaitForSeconds (scaled time), WaitForEndOfFrame and
// AsyncOperation (a level load, done after the build at the end of the frame).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float mSeconds;

        public WaitForSeconds(float seconds)
        {
            mSeconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }

        /// <summary>
        /// Jumps from 0 straight to 1 when the operation is done, unlike Unity, where progress
        /// rises in between while the load runs.
        /// </summary>
        public float progress
        {
            get { return isDone ? 1f : 0f; }
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour Owner;
        private readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        private object mWait;
        private float mResumeAt;
        private int mFrame;
        internal bool mDone;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            mStack.Push(routine);
        }

        internal bool AtEndOfFrame
        {
            get { return !mDone && mWait is WaitForEndOfFrame; }
        }

        // Ready to resume in the frame's coroutine phase.
        internal bool Ready
        {
            get
            {
                if (mDone || mWait is WaitForEndOfFrame)
                {
                    return false;
                }
                if (mWait is WaitForSeconds)
                {
                    return Time.time >= mResumeAt;
                }
                if (mWait is Coroutine c)
                {
                    return c.mDone;
                }
                if (mWait is AsyncOperation op)
                {
                    return op.isDone;
                }
                return Time.frameCount > mFrame;
            }
        }

        internal bool Runs(IEnumerator routine)
        {
            return mStack.Contains(routine);
        }

        internal void Stop()
        {
            mDone = true;
        }

        // Runs to the next yield; a yielded IEnumerator runs nested in place.
        internal void Advance()
        {
            while (!mDone)
            {
                IEnumerator top = mStack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    mDone = true;
                    return;
                }
                if (!more)
                {
                    mStack.Pop();
                    if (mStack.Count == 0)
                    {
                        // Done: whoever waits on this coroutine goes on in the same frame.
                        mDone = true;
                        foreach (Coroutine waiter in Engine.sCoroutines.ToArray())
                        {
                            if (waiter.mWait == this && !waiter.mDone)
                            {
                                waiter.Advance();
                            }
                        }
                    }
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    mStack.Push(nested);
                    continue;
                }
                mWait = top.Current;
                mFrame = Time.frameCount;
                if (mWait is WaitForSeconds w)
                {
                    mResumeAt = Time.time + w.mSeconds;
                }
                return;
            }
        }
    }
}
