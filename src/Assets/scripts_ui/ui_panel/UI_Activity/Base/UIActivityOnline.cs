/*
 * Online-time reward button that counts down in MM:SS to an end time, then switches to a claimable
 * state. While waiting, pressing it shows a pop-up of the rewards, and releasing removes it. Once
 * it is claimable, a click calls ClickAward instead, the animator runs and a claim request goes to
 * the server. UpdateInfo can be called again to restart from the stored end time.
 */
using System;
using UnityEngine;

public class UIActivityOnline : MonoBehaviour
{
    public UILabel _labelTime;
    public UIEventTrigger _uiEventTrigger;
    public Animator _animator;
    public GameObject _tip;
    public GameObject _timeObj;
    private WSActivityOnlineInfo _onlineInfo;
    private long _endTime;
    private int _leftSeconds;

    private GameObject _objPop;

    public void Init(long endTime, int curId)
    {
        // With no prototype for curId, UpdateInfo returns at once and the button is left as it
        // was.
        _onlineInfo = Game.getGame()._wsActivityOnlineContainer.GetPrototype(curId);

        _endTime = endTime;
        UpdateInfo();
    }

    public void UpdateInfo()
    {
        if (null == _onlineInfo)
        {
            return;
        }

        // Cancels any running countdown, so a repeat call does not start a second one.
        CancelInvoke("UpdateTime");

        TimeSpan span = Game.getGame().GetLeftTime(_endTime);
        _leftSeconds = (int)span.TotalSeconds;
        // Already due: hides the timer, shows the tip and makes the button claimable without
        // counting.
        if (span.TotalSeconds <= 0)
        {
            _timeObj.SetActive(false);
            _labelTime.text = string.Empty;
            _tip.SetActive(true);

            SetGetable(true);
        }
        else
        {
            _timeObj.SetActive(true);
            // Ticks every second after a one-second delay; the UpdateTime call below shows the
            // first value at once.
            InvokeRepeating("UpdateTime", 1, 1);

            SetGetable(false);
            _tip.SetActive(false);

            UpdateTime();
        }
    }

    void UpdateTime()
    {
        // Shows MM:SS with minutes not capped at 59; for example, 125 seconds shows 02:05 and 3700
        // shows 61:40.
        _labelTime.text = string.Format("{0:00}", _leftSeconds / 60) + ":" + string.Format("{0:00}", _leftSeconds % 60);
        _leftSeconds--;

        // The switch happens once the decremented value reaches 0, so the label last reads 00:01.
        if (_leftSeconds <= 0)
        {
            _timeObj.SetActive(false);
            _labelTime.text = string.Empty;
            _tip.SetActive(true);

            CancelInvoke("UpdateTime");
            SetGetable(true);
        }
    }

    void SetGetable(bool getable)
    {
        if (getable)
        {
            // Removes any open reward pop-up before the press handlers are dropped, because the
            // release that would close it no longer fires.
            OnPressEnd();

            _uiEventTrigger.onPress.Clear();
            _uiEventTrigger.onRelease.Clear();

            EventDelegate clickAward = new EventDelegate(this, "ClickAward");
            _uiEventTrigger.onClick.Clear();
            _uiEventTrigger.onClick.Add(clickAward);

            // The animator runs only in the claimable state.
            _animator.enabled = true;
        }
        else
        {
            _uiEventTrigger.onClick.Clear();

            EventDelegate pressBegin = new EventDelegate(this, "OnPressBegin");
            _uiEventTrigger.onPress.Clear();
            _uiEventTrigger.onPress.Add(pressBegin);

            EventDelegate pressEnd = new EventDelegate(this, "OnPressEnd");
            _uiEventTrigger.onRelease.Clear();
            _uiEventTrigger.onRelease.Add(pressEnd);

            _animator.enabled = false;
        }
    }

    //信息
    public void OnPressBegin()
    {
        GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Online_Pop", ".prefab", typeof(GameObject), false);
        _objPop = UIRootManage.AddChild(this.gameObject, obj);
        UIActivityOnlinePop onlinePop = _objPop.GetComponent<UIActivityOnlinePop>();
        if (null != _onlineInfo && null != onlinePop)
        {
            onlinePop.Init(_onlineInfo._dropId);
        }
    }

    //关闭
    public void OnPressEnd()
    {
        if (null != _objPop)
        {
            PGResouceManage.Instance.DestroyRes(_objPop);
        }
    }

    //领取
    public void ClickAward()
    {
        if (null != _onlineInfo)
        {
            // A claim made before the countdown ends shows a message instead of sending a request.
            if (_leftSeconds > 0)
            {
                WSMessageDlg.DoModal(Language.Get("未到时间"), true);
                return;
            }

            Game.getGame().SendActivityOnlineGet(_onlineInfo._id);
        }
    }
}
