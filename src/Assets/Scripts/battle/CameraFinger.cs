using System.Collections;
using UnityEngine;

// On the battle camera. It follows a target (the centre of the generals, later the last blow)
// keeping its angle and its distance to the ground, shakes on heavy hits, and takes a short shot
// of a point for a general's skill (move in, stay, move back, then call back).
// ON/OFF switch it (OFF while a camera path animation drives the camera); LockMove keeps
// following but no longer lets the player move it.
public class CameraFinger : MonoBehaviour
{
    enum EStatus
    {
        E_STATUS_OFF = 1,
        E_STATUS_ON,
        E_STATUS_LOCK_FINGER
    }

    const float SHOT_ZOOM = 0.6f;   // part of the usual distance the skill shot comes in to

    EStatus _status = EStatus.E_STATUS_ON;
    Transform _myTransform;
    Transform _followTarget;
    float _followSpeed = 4f;
    float _distance = -1f;          // from the camera to what it looks at, along its forward

    bool _inShot;

    Vector3 _shakeOffset = Vector3.zero;
    float _shakeAmount;
    float _shakeTimeLeft;
    float _shakeInterval;
    float _shakeNext;

    void Awake()
    {
        _myTransform = transform;
    }

    public void ON()
    {
        _status = EStatus.E_STATUS_ON;
    }

    public void OFF()
    {
        _status = EStatus.E_STATUS_OFF;
    }

    public void LockMove()
    {
        _status = EStatus.E_STATUS_LOCK_FINGER;
    }

    public void FollowTarget(Transform target, int speed)
    {
        if (_status == EStatus.E_STATUS_OFF)
        {
            return;
        }
        _followTarget = target;
        _followSpeed = speed;
        _distance = DistanceTo(target.position);
    }

    // distance along the camera's forward to the ground height of 'point'
    float DistanceTo(Vector3 point)
    {
        Vector3 forward = _myTransform.forward;
        if (forward.y < -0.01f)
        {
            return (_myTransform.position.y - point.y) / -forward.y;
        }
        return Vector3.Distance(_myTransform.position, point);
    }

    Vector3 LookPosition(Vector3 point, float distance)
    {
        return point - _myTransform.forward * distance;
    }

    // amount: how far it jolts (tenths of a unit); time: how long; interval: seconds between jolts
    public void ShakeCamera(float amount, float time, float interval)
    {
        _shakeAmount = amount * 0.1f;
        _shakeTimeLeft = time;
        _shakeInterval = interval;
        _shakeNext = 0f;
    }

    // the camera comes in on 'point' in moveTime, stays stayTime, goes back in backTime, then calls finish
    public void MoveShot(Vector3 point, OnDelegateWithGO finish, float moveTime, float stayTime, float backTime)
    {
        StartCoroutine(PlayShot(point, finish, moveTime, stayTime, backTime));
    }

    IEnumerator PlayShot(Vector3 point, OnDelegateWithGO finish, float moveTime, float stayTime, float backTime)
    {
        _inShot = true;
        Vector3 from = _myTransform.position;
        Vector3 to = LookPosition(point, DistanceTo(point) * SHOT_ZOOM);
        yield return StartCoroutine(MoveTo(from, to, moveTime));
        yield return new WaitForSeconds(stayTime);
        yield return StartCoroutine(MoveTo(to, from, backTime));
        _inShot = false;
        if (finish != null)
        {
            finish(gameObject);
        }
    }

    IEnumerator MoveTo(Vector3 from, Vector3 to, float time)
    {
        float elapsed = 0f;
        while (elapsed < time)
        {
            elapsed += Time.deltaTime;
            float t = time > 0f ? elapsed / time : 1f;
            if (t > 1f)
            {
                t = 1f;
            }
            _myTransform.position = from + (to - from) * t;
            yield return null;
        }
        _myTransform.position = to;
    }

    void LateUpdate()
    {
        // take back last frame's jolt before moving
        _myTransform.position -= _shakeOffset;
        _shakeOffset = Vector3.zero;

        if (_status != EStatus.E_STATUS_OFF && !_inShot && _followTarget != null)
        {
            Vector3 dest = LookPosition(_followTarget.position, _distance);
            Vector3 delta = dest - _myTransform.position;
            float sqr = delta.sqrMagnitude;
            if (sqr > 0.01f)
            {
                float step = (sqr * 0.1f + _followSpeed) * Time.deltaTime;
                if (step * step >= sqr)
                {
                    _myTransform.position = dest;
                }
                else
                {
                    _myTransform.position += delta.normalized * step;
                }
            }
        }

        if (_shakeTimeLeft > 0f)
        {
            _shakeTimeLeft -= Time.deltaTime;
            _shakeNext -= Time.deltaTime;
            if (_shakeNext <= 0f)
            {
                _shakeNext = _shakeInterval;
                _shakeOffset = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f) * _shakeAmount;
            }
            else
            {
                _shakeOffset = Vector3.zero;
            }
            _myTransform.position += _shakeOffset;
        }
    }
}
