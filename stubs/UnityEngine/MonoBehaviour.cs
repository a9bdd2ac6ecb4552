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

        public bool useGUILayout { get; set; }

        internal override void OnEnabledChanged()
        {
            Engine.OnBehaviourEnabledChanged(this);
        }

        public static void print(object message) { Debug.Log(message); }

        #region Coroutines

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: routine is null");
                return null;
            }
            return Engine.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator routine = Engine.CallByName(this, methodName, value, true) as IEnumerator;
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: no coroutine named " + methodName + " on " + GetType().Name);
                return null;
            }
            return Engine.StartCoroutine(this, routine, methodName);
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c._root == routine); }

        public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }

        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c._methodName == methodName); }

        public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }

        #endregion

        #region Invoke

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }

        public void CancelInvoke() { Engine.CancelInvokes(this, null); }

        public void CancelInvoke(string methodName) { Engine.CancelInvokes(this, methodName); }

        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

        public bool IsInvoking() { return Engine.IsInvoking(this, null); }

        #endregion
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _root;
        internal string _methodName;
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

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext() { return keepWaiting; }

        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;

        public WaitUntil(Func<bool> predicate) { _predicate = predicate; }

        public override bool keepWaiting { get { return !_predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;

        public WaitWhile(Func<bool> predicate) { _predicate = predicate; }

        public override bool keepWaiting { get { return _predicate(); } }
    }

    // a level load (or other background work) that finishes at the end of a frame
    public class AsyncOperation : YieldInstruction
    {
        internal bool _isDone;
        internal float _progress;

        public bool isDone { get { return _isDone; } }

        public float progress { get { return _isDone ? 1f : _progress; } }

        public int priority { get; set; }

        public bool allowSceneActivation { get; set; }

        public AsyncOperation()
        {
            allowSceneActivation = true;
        }
    }
}
