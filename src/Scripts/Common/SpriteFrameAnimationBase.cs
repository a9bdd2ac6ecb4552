using UnityEngine;

// Plays a frame animation: after Init(frame count) it steps through the frames at _fps
// and asks the subclass to show each one in UpdateFrame.
public abstract class SpriteFrameAnimationBase : MonoBehaviour
{
    public float _fps = 10f;
    public bool _loop = true;

    int _frameCount;
    int _curFrame;
    float _frameTime;
    bool _playing;

    protected void Init(int frameCount)
    {
        _frameCount = frameCount;
        _curFrame = 0;
        _frameTime = 0f;
        _playing = _frameCount > 0;
        if (_playing)
        {
            UpdateFrame(0);
        }
    }

    public abstract void UpdateFrame(int ainmIndex);

    void Update()
    {
        if (!_playing || _fps <= 0f)
        {
            return;
        }
        _frameTime += Time.deltaTime;
        float step = 1f / _fps;
        while (_frameTime >= step && _playing)
        {
            _frameTime -= step;
            _curFrame++;
            if (_curFrame >= _frameCount)
            {
                if (!_loop)
                {
                    _curFrame = _frameCount - 1;
                    _playing = false;
                    break;
                }
                _curFrame = 0;
            }
            UpdateFrame(_curFrame);
        }
    }
}
