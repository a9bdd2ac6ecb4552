/*
 * Update moves on at most one frame per call once the gathered time passes 1/_fps, and keeps the
 * remainder, so a long frame is caught up over the next calls.
 */
using UnityEngine;

/// <summary>
/// A frame animation on a UITexture: shows _frames one after another at _fps;
/// Reset starts it again from the first frame.
/// </summary>
public class UITextureAnimationA : MonoBehaviour
{
    public UITexture _texture;
    public Texture[] _frames = new Texture[0];
    public float _fps = 15f;
    public bool _loop = true;

    int _curFrame;
    float _frameTime;
    /// <summary>
    /// Playing starts without Reset, but frame 0 reaches the texture only through Reset; otherwise
    /// the first change shows frame 1.
    /// </summary>
    bool _playing = true;

    public void Reset()
    {
        _curFrame = 0;
        _frameTime = 0f;
        _playing = true;
        ShowFrame();
    }

    void Update()
    {
        if (!_playing || _fps <= 0f || _frames.Length == 0)
        {
            return;
        }
        _frameTime += Time.deltaTime;
        // At 15 fps the step is about 0.067 s, so a 0.1 s frame leaves 0.033 s.
        float step = 1f / _fps;
        if (_frameTime < step)
        {
            return;
        }
        _frameTime -= step;
        _curFrame++;
        if (_curFrame >= _frames.Length)
        {
            if (_loop)
            {
                _curFrame = 0;
            }
            else
            {
                // Without looping it stays on the last frame until Reset.
                _curFrame = _frames.Length - 1;
                _playing = false;
            }
        }
        ShowFrame();
    }

    void ShowFrame()
    {
        if (_texture != null && _curFrame < _frames.Length)
        {
            _texture.mainTexture = _frames[_curFrame];
        }
    }
}
