// Stand-in for the Unity engine: MonoBehaviour (script lifecycle, coroutines, Invoke) and the yield instructions
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken;
        internal bool _started;
        internal bool _enableCalled;

        internal override void OnEnabledChanged()
        {
            Engine.OnBehaviourEnabledChanged(this);
        }

        #region Coroutines

        /// <summary>
        /// This stub only takes an IEnumerator here. Unity's MonoBehaviour also has
        /// StartCoroutine(string), StopCoroutine(string) and StopCoroutine(Coroutine).
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: routine is null");
                return null;
            }
            return Engine.StartCoroutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c._root == routine); }

        public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }

        #endregion

        #region Invoke

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }

        public void CancelInvoke() { Engine.CancelInvokes(this, null); }

        public void CancelInvoke(string methodName) { Engine.CancelInvokes(this, methodName); }

        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

        #endregion
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _root;
        internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal bool _done;
        // what the coroutine waits for
        internal int _waitFrame;
        internal float _waitUntil;
        // when it began waiting: Unity resumes due coroutines by due time, then in the order they began waiting
        internal float _dueTime;
        internal long _waitSeq;
        internal bool _endOfFrame;
        internal Func<bool> _until;

        internal Coroutine()
        {
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float _seconds;

        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    // a level load (or other background work) that finishes at the end of a frame
    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Unity's AsyncOperation also has allowSceneActivation and priority, which this stub does
        /// not have.
        /// </summary>
        internal bool _isDone;
        internal float _progress;

        public bool isDone { get { return _isDone; } }

        public float progress { get { return _isDone ? 1f : _progress; } }
    }
}
