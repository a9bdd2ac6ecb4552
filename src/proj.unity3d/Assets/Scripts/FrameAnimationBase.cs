/*
 * Steps a looping frame index on a timer for subclasses. They call Init with the frame count, then
 * Update calls UpdateFrame with 0, 1, …, count−1 repeatedly, once per _ainmDeltaTime seconds.
 */
using UnityEngine;

/// <summary>
/// 需要帧动画的UI脚本需要继承此类，然后调用其Init方法初始化，之后再重写UpdateFrame方法最为关键
/// </summary>
public class FrameAnimationBase : MonoBehaviour
{
    private int _ainmIndex;
    private float _passTime;
    /// <summary>
    /// 显示下一帧所需要时间
    /// </summary>
    public float _ainmDeltaTime = 0.5f;
    private int _animFrameCount = -1;

    void OnEnable()
    {
        // Starting at −1 makes the first frame shown after each enable frame 0.
        _ainmIndex = -1;
    }

    void Update()
    {
        // −1 means Init has not run yet, so no frames advance.
        if (_animFrameCount < 0)
        {
            Debug.LogError("Method Init hasn't called !");
            return;
        }

        _passTime += Time.deltaTime;
        if (_passTime > _ainmDeltaTime)
        {
            // Time past the interval is dropped rather than carried over.
            _passTime = 0;
            _ainmIndex = (_ainmIndex + 1) % _animFrameCount;
            UpdateFrame(_ainmIndex);
        }
    }

    protected void Init(int animFrameCount)
    {
        _animFrameCount = animFrameCount;
    }

    /// <summary>
    /// 更新当前帧
    /// </summary>
    /// <param name="ainmIndex">当前帧</param>
    public virtual void UpdateFrame(int ainmIndex)
    {

    }
}
