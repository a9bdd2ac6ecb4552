/*
 * Reports visibility changes to one callback. Unity calls OnBecameVisible and OnBecameInvisible
 * when any camera starts or stops rendering this object's renderer, and the delegate receives true
 * or false. Until Init sets a delegate, each event is only logged.
 */
using UnityEngine;

/// <summary>
/// 自动显示
/// </summary>
public class AutoShow : MonoBehaviour {
    /// <summary>
    /// 代理
    /// </summary>
    /// <param name="bShow"></param>
    public delegate void Delegate(bool bShow);
    private Delegate _Delegate;

    //初始化
    public void Init(Delegate delegaet)
    {
        _Delegate = delegaet;

    }

    void OnBecameVisible()
    {
        if (_Delegate != null)
        {
            _Delegate(true);
        }
        else
        {
            Debuger.Log(" OnBecameVisible 为：Null");
        }
    }

    void OnBecameInvisible()
    {
        if (_Delegate != null)
        {
            _Delegate(false);
        }
        else
        {
            Debuger.Log(" OnBecameInvisible 为：Null");
        }
    }
}
