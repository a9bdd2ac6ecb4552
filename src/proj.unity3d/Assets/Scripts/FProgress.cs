/*
 * Drives a sprite's fillAmount as a progress bar. SetValue either sets the bar at once or stores a
 * target and per-frame step. LateUpdate then moves _currentValue toward _endValue, calls
 * SetProgress (which clamps to 1), and fires the optional callback once the target is reached. A
 * target lower than the current value is reached by running forward past full and wrapping to
 * zero, so the bar never animates backwards.
 */
using UnityEngine;

/// <summary>
/// 进度条
/// </summary>
public class FProgress : MonoBehaviour
{
    public UISprite _fadeGround;            // 实现进度条的Sprite
    private OnDelegateWithNoArgs _delegate;
    private bool _animated = false;
    private float _currentValue = 0f;
    private float _endValue = 0f;
    private float _step = 0.1f;

    void Start () {
        
    }
    
    void LateUpdate()
    {
        if (_animated)
        {
            bool isFinish = false;
            _currentValue += _step;
            // Reaching or overshooting the target snaps to it and ends the animation, so the step
            // need not divide the distance evenly.
            if (_currentValue - _endValue >= 0)
            {
                _currentValue = _endValue;
                _animated = false;
                isFinish = true;
            }
            // Wraps past full. Example: current 0.8, target 0.3, step 0.1 gives _endValue 1.3,
            // then 0.9, then 1.0 wraps to 0 with target 0.3, then 0.1, 0.2, 0.3 and the callback
            // fires.
            if (_currentValue-1 >= 0)
            {
                _currentValue--;
                _endValue--;
            }
            SetProgress(_currentValue);

            if (isFinish && _delegate != null)
            {
                _delegate();
            }
        }
    }

    /// <summary>
    /// 设置进度条的值 (百分比 (0.0f -- 1.0f))
    /// step 表示每帧增加的步长
    /// </summary>
    public void SetValue(float value, float step = 0.1f, bool animated = false, OnDelegateWithNoArgs del = null)
    {
        // Keeps only the fractional part, so 2.3 becomes 0.3, while exactly 1.0 stays 1.0.
        if (value > 1.0f)
        {
            int i = (int)value;
            value -= i;
        }

        _animated = animated;
        _delegate = del;
        _step = step;

        if (animated)
        {
            _endValue = value;
            // Adding one makes the target lie ahead, which the wrap in LateUpdate brings back into
            // 0–1.
            if (value < _currentValue)
            {
                _endValue++;
            }
        }
        else
        {
            _currentValue = value;
            _endValue = value;
            SetProgress(_endValue);
        }
    }

    private void SetProgress(float progress)
    {
        if (progress > 1f)
        {
            progress = 1f;
        }

        _fadeGround.fillAmount = progress;
    }
}
