/*
 * OnFire sets up the flight state and places the bullet at the source. Update then advances
 * _progress, a fraction from 0 to 1 of the straight-line distance, and places the bullet with
 * PositionAt. PositionAt adds an arc lift for the two parabola types. Arrive snaps the bullet to
 * the target, stops the flight and calls the finish delegate once with the handle.
 */
using UnityEngine;

// On a bullet prefab: OnFire flies it from the source to the target over frames
// (straight, or on an arc for the parabola types), then calls back with its handle.
public class BulletManage : MonoBehaviour
{
    public delegate void Delegate(int handle);

    // arc height as a part of the flight's length
    public float _parabolaHeight = 0.25f;
    public float _parabola2Height = 0.5f;

    BulletInfo _info;
    Delegate _finishDelegate;
    int _handle;
    float _distance;
    float _progress;
    bool _flying;

    public void OnFire(BulletInfo info, Delegate finishDelegate, int handle)
    {
        _info = info;
        _finishDelegate = finishDelegate;
        _handle = handle;
        _distance = Vector3.Distance(info._source, info._target);
        _progress = 0f;
        _flying = true;
        gameObject.SetActive(true);
        transform.position = info._source;
        // A zero-length flight or a speed of 0 or less lands at once, which also keeps Update from
        // dividing by zero.
        if (_distance <= 0.0001f || info._speed <= 0f)
        {
            Arrive();
        }
    }

    void Update()
    {
        if (!_flying)
        {
            return;
        }
        // Example: 10 units apart at speed 20 and a frame of 0.05 s gives 0.1 per frame, so the
        // bullet lands after 10 frames.
        _progress += _info._speed * Time.deltaTime / _distance;
        if (_progress >= 1f)
        {
            Arrive();
            return;
        }
        Vector3 pos = PositionAt(_progress);
        // A point slightly further along the path sets the bullet's facing, so an arrow tilts
        // along its arc. With the parabola type over 10 units, the peak is 0.25 × 10 = 2.5 units
        // at mid-flight.
        Vector3 next = PositionAt(_progress + 0.01f);
        transform.position = pos;
        if ((next - pos).sqrMagnitude > 0.000001f)
        {
            transform.LookAt(next, Vector3.up);
        }
    }

    Vector3 PositionAt(float t)
    {
        Vector3 pos = _info._source + (_info._target - _info._source) * t;
        float height = 0f;
        if (_info._type == BulletType.BULLET_TYPE_PARABOLA)
        {
            height = _parabolaHeight * _distance;
        }
        else if (_info._type == BulletType.BULLET_TYPE_PARABOLA2)
        {
            height = _parabola2Height * _distance;
        }
        return pos + Vector3.up * (height * 4f * t * (1f - t));
    }

    void Arrive()
    {
        _flying = false;
        transform.position = _info._target;
        // The delegate is cleared before it is called, so it runs only once, even if the callback
        // fires the bullet again.
        Delegate del = _finishDelegate;
        _finishDelegate = null;
        if (del != null)
        {
            del(_handle);
        }
    }
}
