// Stand-in for the Unity engine (UnityEngine.Coroutine and the yield instructions): a routine stepped
// once a frame by the player loop, after Update. It waits on null (one frame), WaitForSeconds (scaled
// time), a CustomYieldInstruction such as WaitUntil, or runs a nested IEnumerator.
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
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// This stub does not implement IEnumerator, unlike Unity's, so an instruction can only be
    /// yielded, not iterated.
    /// </summary>
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;

        public WaitUntil(Func<bool> predicate)
        {
            _predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !_predicate(); }
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private readonly MonoBehaviour _owner;
        private long _resumeAt = -1;
        private CustomYieldInstruction _waitInstruction;
        private int _lastStepFrame = -1;

        internal bool finished;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            _stack.Push(routine);
        }

        internal void Stop()
        {
            finished = true;
        }

        /// <summary>
        /// True when the routine may go on this frame.
        /// </summary>
        internal bool Ready
        {
            get
            {
                if (finished || _lastStepFrame == EngineHost.FrameCount)
                    return false;
                if (_resumeAt >= 0)
                    return EngineHost.TimeTicks >= _resumeAt;
                if (_waitInstruction != null)
                    return !_waitInstruction.keepWaiting;
                return true;
            }
        }

        internal void Step()
        {
            _lastStepFrame = EngineHost.FrameCount;
            _resumeAt = -1;
            _waitInstruction = null;
            while (_stack.Count > 0 && !finished)
            {
                IEnumerator top = _stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }
                if (!moved)
                {
                    _stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is WaitForSeconds wait)
                    _resumeAt = EngineHost.TimeTicks + EngineHost.ToTicks(wait.seconds);
                else if (current is CustomYieldInstruction instruction)
                    _waitInstruction = instruction;
                else if (current is IEnumerator nested)
                {
                    _stack.Push(nested);
                    continue;
                }
                // Any other yielded value, a started Coroutine included, resumes on the next
                // frame, while Unity waits for a yielded Coroutine to finish.
                return;
            }
            finished = true;
            _owner.CoroutineFinished(this);
        }
    }
}
