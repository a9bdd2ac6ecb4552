/*
 * Offers switch-account and logout actions that do the same thing: log out of the SDK, call the
 * optional logout delegate, and close after a 0.3 s shrink tween.
 */
using UnityEngine;
using System.Collections;

public class UITencentUserCenter : MonoBehaviour
{
    public TweenScale _tweenScale;
    private OnDelegateWithNoArgs _logoutDel;

    public void Init(OnDelegateWithNoArgs del)
    {
        _logoutDel = del;
    }

    public void ClickSwitchAccount()
    {
		SDKManage.getInstance().Logout();
		if(_logoutDel != null)
		{
			_logoutDel();
		}
        Close();
    }

    public void ClickLogout()
    {
		SDKManage.getInstance().Logout();
		if(_logoutDel != null)
		{
			_logoutDel();
		}
        Close();
    }

    public void Close()
    {
        _tweenScale.Play(false);
        StartCoroutine(CloseDelay());
    }

    IEnumerator CloseDelay()
    {
        yield return new WaitForSeconds(0.3f);
        PGResouceManage.Instance.DestroyRes(this.gameObject);
    }
}
