using System.Collections.Generic;
using UnityEngine;

// Moves a transform along a path of points at a given speed, one step a frame, turning it
// to face where it goes; calls the finish delegate when the last point is reached.
// (The stand-in has no physics, so the character controller given to Init is not used to collide.)
public class ActionMove : MonoBehaviour
{
    public delegate void Delegate(Transform target);

    Transform _target;
    CharacterController _controller;
    List<Vector3> _path = new List<Vector3>();
    int _curIndex;
    float _speed;
    bool _running;
    Delegate _finishDelegate;
    Delegate _pointDelegate;

    public bool Running
    {
        get { return _running; }
    }

    public void Init(Transform target, CharacterController controller)
    {
        _target = target;
        _controller = controller;
        Stop();
    }

    // pointDelegate, when given, is called at each point of the path reached before the last
    public void Move(List<Vector3> path, float speed, Delegate finishDelegate, Delegate pointDelegate)
    {
        _path.Clear();
        if (path != null)
        {
            _path.AddRange(path);
        }
        _curIndex = 0;
        _speed = speed;
        _finishDelegate = finishDelegate;
        _pointDelegate = pointDelegate;
        _running = _target != null && _path.Count > 0;
        if (!_running)
        {
            Finish();
        }
    }

    // stops where it is; the finish delegate is not called
    public void Stop()
    {
        _running = false;
        _path.Clear();
        _finishDelegate = null;
        _pointDelegate = null;
    }

    // stops where it is and calls the finish delegate, as if the path were done
    public void StopYieldFinishDelegate()
    {
        _running = false;
        _path.Clear();
        Finish();
    }

    void Finish()
    {
        Delegate del = _finishDelegate;
        _finishDelegate = null;
        _pointDelegate = null;
        if (del != null)
        {
            del(_target);
        }
    }

    void Update()
    {
        if (!_running || _target == null)
        {
            return;
        }
        float step = _speed * Time.deltaTime;
        while (step > 0f && _running)
        {
            Vector3 pos = _target.position;
            Vector3 dest = _path[_curIndex];
            Vector3 delta = dest - pos;
            float dist = delta.magnitude;
            if (dist > 0.0001f)
            {
                Vector3 flat = new Vector3(delta.x, 0f, delta.z);
                if (flat.sqrMagnitude > 0.0001f)
                {
                    _target.LookAt(new Vector3(dest.x, pos.y, dest.z), Vector3.up);
                }
            }
            if (dist > step)
            {
                _target.position = pos + delta * (step / dist);
                step = 0f;
            }
            else
            {
                _target.position = dest;
                step -= dist;
                _curIndex++;
                if (_curIndex >= _path.Count)
                {
                    _running = false;
                    _path.Clear();
                    Finish();
                }
                else if (_pointDelegate != null)
                {
                    _pointDelegate(_target);
                }
            }
        }
    }
}
