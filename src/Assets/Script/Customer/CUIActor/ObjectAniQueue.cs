/*
 * Plays a sequence of iTween animations on a target, one step at a time. Each queue entry is an
 * ObjectAniItem whose cells start together; a single cell per step carries iTween callbacks into
 * AnimationStart, AnimationUpdate and AnimationEnd on this object. AnimationEnd calls Play, which
 * dequeues and starts the next step, so the whole chain advances through iTween's completion
 * callbacks. The queue comes either from a caller's list through the static Play, which creates a
 * helper object, or from the _objList components through the instance Play. When the queue is
 * empty, End clears the running flag, fires the end delegate and may destroy this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 队列动画
/// </summary>
public class ObjectAniQueue : MonoBehaviour
{
    /// <summary>
    /// One step of the sequence: Play starts all of its cells in the same frame, so they run in
    /// parallel.
    /// </summary>
    public class ObjectAniItem
    {
        public class ObjectAniCell
        {
            public ObjectAniBase.EAniType _type;
            /// <summary>
            /// iTween argument table, passed as is to MoveTo, RotateTo or ScaleTo. SetQueue
            /// rewrites its callback keys.
            /// </summary>
            public Hashtable _args;
        }
        public List<ObjectAniCell> _list = new List<ObjectAniCell>();
        public void Add(ObjectAniBase.EAniType type, Hashtable args)
        {
            ObjectAniCell cell = new ObjectAniCell();
            cell._type = type;
            cell._args = args;
            _list.Add(cell);
        }
    }
    /// <summary>
    /// DEFAULT builds the queue from a caller's list through SetQueue. AUTO builds it from _objList
    /// through CreateQueue and first resets the target's pose.
    /// </summary>
    enum EAniQueueType
    {
        E_ANI_QUEUE_TYPE_DEFAULT = 0,
        E_ANI_QUEUE_TYPE_AUTO = 1,
    }
    //执行目标
    public GameObject _target;
    public GameObject _lookTarget;
    /// <summary>
    /// Auto mode puts the target at this position, and at this rotation given as Euler degrees,
    /// before each run, so every run starts from the same pose.
    /// </summary>
    public Vector3 _originalPosition = new Vector3();
    public Vector3 _originalRotate = new Vector3();
    /// <summary>
    /// Each non-null entry must carry an ObjectAniBase component. Move and rotate entries become
    /// one-cell steps in list order; other types are skipped.
    /// </summary>
    public GameObject[] _objList;
    /// <summary>
    /// 代理
    /// </summary>
    /// <param name="go"></param>
    public delegate void OnDelegateMove(GameObject go);
    private OnDelegateMove _onStart;
    private OnDelegateMove _onEnd;
    private OnDelegateMove _onUpdate;
    private EAniQueueType _queueType;
    /// <summary>
    /// Non-generic queue of ObjectAniItem; Play casts each entry back when it dequeues it.
    /// </summary>
    Queue _aniQueue = new Queue();
    /// <summary>
    /// Set for the length of a run and cleared only in End, so Play calls made in between return
    /// without effect.
    /// </summary>
    bool _running;
    bool _isAutoDestroy = true;

    /// <summary>
    /// Creates a new "objectAniQueue" GameObject on every call, so sequences started this way never
    /// share queue or delegate state. A null target does nothing. aniList must not be null because
    /// the default-mode check reads its Count; an empty list returns before setup, so no callbacks
    /// fire and auto-destroy never runs.
    /// </summary>
    public static void Play(GameObject target, List<ObjectAniItem> aniList, bool isAutoDestroy = true, OnDelegateMove onEnd = null, OnDelegateMove onStart = null, OnDelegateMove onUpdate = null)
    {
        if (target != null)
        {
            //新建辅助对象
            GameObject obj = new GameObject();
            obj.name = "objectAniQueue";
            ObjectAniQueue ani = obj.AddComponent<ObjectAniQueue>();
            if (ani != null)
            {
                ani._queueType =  EAniQueueType.E_ANI_QUEUE_TYPE_DEFAULT;
                ani.Play(target, null, aniList, isAutoDestroy, onEnd, onStart, onUpdate);
            }
        }
    }

    /// <summary>
    /// Both instance overloads switch to auto mode, so the queue is built from _objList; this one
    /// passes no look target.
    /// </summary>
    public void Play(GameObject target, bool isAutoDestroy = true, OnDelegateMove onEnd = null, OnDelegateMove onStart = null, OnDelegateMove onUpdate = null)
    {
        _queueType = EAniQueueType.E_ANI_QUEUE_TYPE_AUTO;
        Play(target, null, null, isAutoDestroy, onEnd, onStart, onUpdate);
    }
    public void Play(GameObject target, GameObject lookTarget, bool isAutoDestroy = true,OnDelegateMove onEnd = null, OnDelegateMove onStart = null, OnDelegateMove onUpdate = null)
    {
        _queueType = EAniQueueType.E_ANI_QUEUE_TYPE_AUTO;
        Play(target,lookTarget, null, isAutoDestroy, onEnd, onStart, onUpdate);
    }
    private void Play(GameObject target, GameObject lookTarget, List<ObjectAniItem> aniList, bool isAutoDestroy, OnDelegateMove onEnd = null, OnDelegateMove onStart = null, OnDelegateMove onUpdate = null)
    {
        if (target == null)
        {
            Debug.LogError("move target is null !");
            return;
        }
        //手动模式下
        if (_queueType == EAniQueueType.E_ANI_QUEUE_TYPE_DEFAULT && aniList.Count == 0)
        {
            return;
        }
        // Returning here, before the fields below are overwritten, keeps the target and delegates
        // of the run already in progress.
        if (_running)
            return;
        _running = true;
        //执行目标
        _target = target;
        _isAutoDestroy = isAutoDestroy;
        _lookTarget = lookTarget;
        //执行事件
        _onEnd = onEnd;
        _onStart = onStart;
        _onUpdate = onUpdate;
        if (_queueType == EAniQueueType.E_ANI_QUEUE_TYPE_AUTO)
        {
            _target.transform.position = _originalPosition;
            _target.transform.rotation = Quaternion.Euler(_originalRotate);
            CreateQueue();
        }
        else if (_queueType == EAniQueueType.E_ANI_QUEUE_TYPE_DEFAULT)
        {
            SetQueue(aniList);
        }
        // Starts only the first step; every later step is started by AnimationEnd.
        Play();
    }
    private void SetQueue(List<ObjectAniItem> aniList)
    {
        //新建队列
        if (_aniQueue == null)
            _aniQueue = new Queue();
        // Discards any steps left from an earlier run.
        _aniQueue.Clear();
        foreach (ObjectAniItem item in aniList)
        {
            // Picks the cell with the largest "time" to carry the callbacks, so the step ends when
            // its longest tween ends. For cells with times 1.0 and 2.5 the second is picked; on a
            // tie the earlier cell stays, because the test is a strict greater-than. With two or
            // more cells, each "time" must be stored as a boxed float: the cast throws on an int,
            // a double or a missing key.
            ObjectAniItem.ObjectAniCell maxTimeCell = null;
            foreach (ObjectAniItem.ObjectAniCell cell in item._list)
            {
                //是否CELL是最长的CELL
                Hashtable ht = cell._args;
                if (maxTimeCell == null)
                {
                    maxTimeCell = cell;
                }
                else
                {
                    float time0 = (float)maxTimeCell._args["time"];
                    float time1 = (float)cell._args["time"];
                    if (time1 > time0)
                    {
                        maxTimeCell = cell;
                    }
                }
                // Callback keys are removed from every cell first so that only the chosen cell
                // reports back. Otherwise AnimationEnd would run once per cell and dequeue several
                // steps at once. The removal also keeps Hashtable.Add below from throwing on a
                // duplicate key.
                if (ht.ContainsKey("oncomplete"))
                {
                    ht.Remove("oncomplete");
                }
                if (ht.ContainsKey("oncompleteparams"))
                {
                    ht.Remove("oncompleteparams");
                }
                if (ht.ContainsKey("oncompletetarget"))
                {
                    ht.Remove("oncompletetarget");
                }
                if (ht.ContainsKey("onupdate"))
                {
                    ht.Remove("onupdate");
                }
                if (ht.ContainsKey("onupdatetarget"))
                {
                    ht.Remove("onupdatetarget");
                }
                if (ht.ContainsKey("onupdateparams"))
                {
                    ht.Remove("onupdateparams");
                }
                if (ht.ContainsKey("onstart"))
                {
                    ht.Remove("onstart");
                }
                if (ht.ContainsKey("onstartparams"))
                {
                    ht.Remove("onstartparams");
                }
                if (ht.ContainsKey("onstarttarget"))
                {
                    ht.Remove("onstarttarget");
                }
            }
            //添加结束事件
            if (maxTimeCell != null)
            {
                Hashtable ht = maxTimeCell._args;
                ht.Add("oncomplete", "AnimationEnd");
                ht.Add("oncompleteparams", "end");
                ht.Add("oncompletetarget", this.gameObject);
                //添加更新事件
                ht.Add("onupdate", "AnimationUpdate");
                ht.Add("onupdatetarget", this.gameObject);
                // These values are passed to the named methods, so their types must match: a
                // string for AnimationEnd, a bool for AnimationUpdate and a float for
                // AnimationStart.
                ht.Add("onupdateparams", true);
                //添加第一次执行事件
                ht.Add("onstart", "AnimationStart");
                ht.Add("onstartparams", 5.0f);
                ht.Add("onstarttarget", this.gameObject);
            }
            //加入队列
            if (item != null)
                _aniQueue.Enqueue(item);
        }
    }
    private void CreateQueue()
    {
        //新建队列
        if (_aniQueue == null)
            _aniQueue = new Queue();
        _aniQueue.Clear();
        foreach (GameObject go in _objList)
        {
            if (go != null)
            {
                ObjectAniBase obj = go.GetComponent<ObjectAniBase>();
                ObjectAniItem item = null;
                // A component of scale type, or any other type, yields no step.
                if (obj._type == ObjectAniBase.EAniType.OBJECT_ANI_TYPE_MOVE)
                {
                    item = Move((ObjectAniMove)obj);
                }
                else if (obj._type == ObjectAniBase.EAniType.OBJECT_ANI_TYPE_ROTATE)
                {
                    item = Rotate((ObjectAniRotate)obj);
                }
                //动画元素加入队列
                if (item != null)
                    _aniQueue.Enqueue(item);
            }
        }
    }
    /// <summary>
    /// 移动
    /// </summary>
    /// <param name="obj"></param>
    private ObjectAniItem Move(ObjectAniMove obj)
    {
        //添加播放动作
        Hashtable args = new Hashtable();
        args.Add("easeType", obj._easeType);
        //添加循环动作
        if (obj._loopType == ObjectAniMove.ITweenLoopType.LOOP_TYPE_LOOP)
        {
            args.Add("loopType", "loop");
        }
        else if (obj._loopType == ObjectAniMove.ITweenLoopType.LOOP_TYPE_NONE)
        {
            args.Add("loopType", "none");
        }
        else if (obj._loopType == ObjectAniMove.ITweenLoopType.LOOP_TYPE_PINGPONG)
        {
            args.Add("loopType", "pingPong");
        }
        //添加路径点
        args.Add("path", obj.Paths());
        //循环结束时间
        args.Add("time", obj._time);
        //执行延迟时间
        args.Add("delay", obj._delayTime);
        // Stores the look object's position at build time, so the target faces a fixed point even
        // if that object moves later.
        if (_lookTarget != null )
            args.Add("looktarget", _lookTarget.transform.position);
        //移动到路径
        args.Add("movetopath", obj._movetopath);
        //变向至路线旋转 
        args.Add("orienttopath", false);
        //添加结束事件
        args.Add("oncomplete", "AnimationEnd");
        args.Add("oncompleteparams", "end");
        args.Add("oncompletetarget", this.gameObject);
        //添加更新事件
        args.Add("onupdate", "AnimationUpdate");
        args.Add("onupdatetarget", this.gameObject);
        args.Add("onupdateparams", true);
        //添加第一次执行事件
        args.Add("onstart", "AnimationStart");
        args.Add("onstartparams", 5.0f);
        args.Add("onstarttarget", this.gameObject);

        ObjectAniItem item = new ObjectAniItem();
        item.Add(obj._type, args);
        return item;
    }
    /// <summary>
    /// 旋转
    /// </summary>
    /// <param name="obj"></param>
    private ObjectAniItem Rotate(ObjectAniRotate obj)
    {
        //添加播放动作
        Hashtable args = new Hashtable();
        args.Add("easeType", obj._rotateEaseType);
        //添加循环动作
        args.Add("loopType", "none");
        //循环结束时间
        args.Add("time", obj._rotateTime);
        //旋转度数
        args.Add("rotation", obj._rotate);
        //执行延迟时间
        args.Add("delay", obj._rotateDelayTime);
        //添加结束事件
        args.Add("oncomplete", "AnimationEnd");
        args.Add("oncompleteparams", "end");
        args.Add("oncompletetarget", this.gameObject);
        //添加更新事件
        args.Add("onupdate", "AnimationUpdate");
        args.Add("onupdatetarget", this.gameObject);
        args.Add("onupdateparams", true);
        //添加第一次执行事件
        args.Add("onstart", "AnimationStart");
        args.Add("onstartparams", 5.0f);
        args.Add("onstarttarget", this.gameObject);

        ObjectAniItem item = new ObjectAniItem();
        item.Add(obj._type, args);
        return item;
    }
    /// <summary>
    /// 动画执行开始事件
    /// </summary>
    /// <param name="param"></param>
    private void AnimationStart(float param)
    {
        if (_onStart != null)
        {
            _onStart(this.gameObject);
        }
    }
    /// <summary>
    /// 动画执行结束事件
    /// </summary>
    /// <param name="param"></param>
    private void AnimationEnd(string param)
    {
        // Completion of the longest cell of a step moves the sequence on to the next step.
        Play();
    }
    /// <summary>
    /// 动画执行更新事件
    /// </summary>
    /// <param name="param"></param>
    private void AnimationUpdate(bool param)
    {
        if (_onUpdate != null)
        {
            _onUpdate(this.gameObject);
        }
    }
    /// <summary>
    /// 播放
    /// </summary>
    private void Play()
    {
        // Calls OFF on the main camera's CameraFinger, when one exists, before every step and
        // before End.
        if (Camera.main!=null && Camera.main.gameObject.GetComponent<CameraFinger>() != null)
            Camera.main.gameObject.GetComponent<CameraFinger>().OFF();
        if (_aniQueue.Count > 0)
        {
            //取出第一条动画
            ObjectAniItem item = (ObjectAniItem)_aniQueue.Dequeue();
            foreach (ObjectAniItem.ObjectAniCell cell in item._list)
            {
                if (cell._type == ObjectAniBase.EAniType.OBJECT_ANI_TYPE_MOVE)
                {
                    iTween.MoveTo(_target, cell._args);
                }
                else if (cell._type == ObjectAniBase.EAniType.OBJECT_ANI_TYPE_ROTATE)
                {
                    iTween.RotateTo(_target, cell._args);
                }
                else if (cell._type == ObjectAniBase.EAniType.OBJECT_ANI_TYPE_SCALE)
                {
                    // Scale cells can only come from caller-built lists, because CreateQueue never
                    // makes them.
                    iTween.ScaleTo(_target, cell._args);
                }
            }
        }
        else
        {
            End();
        }
    }
    /// <summary>
    /// 结束
    /// </summary>
    private void End()
    {
        // The flag is cleared before _onEnd runs, so that delegate can call Play again on this
        // component.
        _running = false;
        //结束事件
        if (_onEnd != null)
        {
            _onEnd(this.gameObject);
        }
        //Destroy
        if (_isAutoDestroy)
            destroy();
    }
    /// <summary>
    /// 销毁
    /// </summary>
    private void destroy()
    {
        // Destruction waits 0.2 seconds after End instead of happening at once.
        Destroy(this.gameObject, 0.2f);
    }
    void OnGUI()
    {
    }
}
