using UnityEngine;

/// <summary>
/// The stunned mark on a general's head in the battle bar: stars turning round while it plays.
/// </summary>
public class SPVertigoAni : MonoBehaviour
{
    public Transform _stars;            // what turns; the object itself when not set
    public float _degreesPerSecond = 180f;

    bool _animation = false;

    public void Play()
    {
        _animation = true;
        gameObject.SetActive(true);
    }

    public void Stop()
    {
        _animation = false;
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (!_animation)
        {
            return;
        }
        Transform t = _stars != null ? _stars : transform;
        Vector3 angles = t.localEulerAngles;
        // Turns around z only. At 180 degrees per second and 30 frames per second that is 6
        // degrees a frame. The angle is kept across Stop and Play, not reset.
        t.localEulerAngles = new Vector3(angles.x, angles.y, angles.z - _degreesPerSecond * Time.deltaTime);
    }
}
