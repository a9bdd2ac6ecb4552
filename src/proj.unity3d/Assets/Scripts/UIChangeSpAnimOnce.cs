/*
 * Plays a numbered sprite sequence once. StartAnim is ignored while running; it shows _spName+1
 * through _spName+_count, the first after _timeDelay and then one every _time seconds. Afterwards
 * it clears the sprite and calls the optional callback. Example: "fx" with count 3 shows fx1, fx2,
 * fx3, then blank.
 */
using UnityEngine;

public class UIChangeSpAnimOnce : MonoBehaviour
{
    public UISprite _sp;
    public string _spName;
    public int _count;
    private OnDelegateWithNoArgs _finishDel;
    private int _curIndex = 1;
    private bool _isAnim;
    /// <summary>
    /// 显示下一帧所需要时间
    /// </summary>
    public float _time = 0.2f;
    public float _timeDelay = 0.5f;

    public void StartAnim(OnDelegateWithNoArgs del = null)
    {
        if (_isAnim)
        {
            return;
        }

        _curIndex = 1;
        _finishDel = del;
        _isAnim = true;
        InvokeRepeating("UpdateSp", _timeDelay, _time);
    }

    void Start()
    {
        // The sprite stays blank until the first tick.
        _sp.spriteName = string.Empty;
    }

    void OnEnable()
    {
    }

    void UpdateSp()
    {
        // This check runs one tick after the last frame, so the last sprite stays up for a full
        // interval.
        if (_curIndex > _count)
        {
            CancelInvoke("UpdateSp");
            _sp.spriteName = string.Empty;
            _curIndex = 1;
            _isAnim = false;
            if (_finishDel != null)
            {
                _finishDel();
            }
            return;
        }

        _sp.spriteName = _spName + _curIndex.ToString();
        _curIndex++;
    }
}
