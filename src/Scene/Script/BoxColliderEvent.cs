/*
 * Forwards drag deltas and clicks on this object to two delegates set through SetDelegate. An
 * event with no delegate set is ignored.
 */
using UnityEngine;

/// <summary>
/// 画像盒子的上的事件
/// </summary>
public class BoxColliderEvent : MonoBehaviour
{
    private OnDelegateWithVector2 _dragDelegate;//拖
    private OnDelegateWithNoArgs _clickDelegate;//点击
    //设置事件
    public void SetDelegate(OnDelegateWithVector2 drag, OnDelegateWithNoArgs click)
    {
        // A later call replaces both delegates; passing null turns that event off.
        _dragDelegate = drag;
        _clickDelegate = click;
    }
    //拖
    private void OnDrag(Vector2 delta)
    {
        if (_dragDelegate != null)
        {
            _dragDelegate(delta);
        }
    }
    //点击
    private void OnClick()
    {
        if (_clickDelegate != null)
        {
            _clickDelegate();
        }
    }
}
