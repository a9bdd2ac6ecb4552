using UnityEngine;

// On the battle camera: turns the picture grey at the end of a lost battle.
// StartFadeGray(from, step) starts at grey level 'from' (0 colour .. 1 grey) and adds 'step' each frame.
public class CameraFadeGray : MonoBehaviour
{
    public float _grayValue = 0f;
    float _step = 0f;

    public void StartFadeGray(int from, float step)
    {
        _grayValue = from < 0 ? 0f : (from > 1 ? 1f : from);
        _step = step;
    }

    void Update()
    {
        if (_step <= 0f || _grayValue >= 1f)
        {
            return;
        }
        _grayValue += _step;
        if (_grayValue > 1f)
        {
            _grayValue = 1f;
        }
    }
}
