/*
 * Popup for a fief whose seed is still growing. It shows the seed's art, its output per 60 units
 * of _time, the fief's percentage bonus, the boosted total, and a countdown that ticks once a
 * second while enabled. The change button hands control back through the delegate from Init, but
 * only while time remains.
 */
using UnityEngine;
using System.Collections;

public class UI_Fief_Detail : MonoBehaviour {

    public UISprite _background;
    public UISprite _icon;
    public UISprite _frame;
    public GameObject _btnClose;
    public GameObject _btnChange;
    public GameObject _btnMask;
    public UILabel _labelTitle;
    public UILabel _labelSeedOutput;
    public UILabel _labelSeedTime;
    public UILabel _labelFiefAdd;
    public UILabel _labelTotal;
    public UISprite _spOutput;
    public UISprite _spTotal;

    public TweenScale _tweenScale;

    private PGFiefItem _fiefItem;
    private long _leftTime;
    private OnDelegateWithNoArgs _changeDel;

	public void Init(PGFiefItem fiefItem,long leftTime,OnDelegateWithNoArgs changeDel)
    {
        _fiefItem = fiefItem;
        _leftTime = leftTime;
        _changeDel = changeDel;

        WSSeedInfo info = _fiefItem.SeedInfo;
        _icon.spriteName = info._icon;
        _background.spriteName = info._background;
        _frame.spriteName = info._frame;
        _spTotal.spriteName = info._resultSpriteName;
        _spOutput.spriteName = info._resultSpriteName;
        _labelTitle.text = Language.Get("{0}生产中",info._name);
        // When _time is at least 60, the result is divided by the whole number of 60s in it: _time
        // 120 with result 30 gives 15, and result 25 gives 12.5, shown with one decimal.
        if (info._time >= 60)
        {
            int num = info._time / 60;
            if (info._result % num == 0)
            {
                _labelSeedOutput.text = string.Empty + info._result / num;
            }
            else
            {
                _labelSeedOutput.text = string.Format("{0:N1}", info._result * 1.0f / (num * 1.0f));
            }
        }
        else
        {
            _labelSeedOutput.text = string.Format("{0}",info._result);
        }
        _labelFiefAdd.text = string.Empty + (int)_fiefItem._baseInfo._addPercent + "%";
        // The total is the result raised by the bonus percentage and truncated: result 30 with a
        // 20% bonus gives 36.
        _labelTotal.text = string.Empty + (int)(info._result * (1 + _fiefItem._baseInfo._addPercent * 1.0f / 100));
        _labelSeedTime.text = string.Empty;

        WSUITools.GetOrAddUIButtonMessage(_btnChange, gameObject, "ChangeSeed");
        WSUITools.GetOrAddUIButtonMessage(_btnMask, gameObject, "Close");
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");		
	}
    void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }

    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }
    public void OnScaleAniFinished(Transform target)
    {
    }
    void ChangeSeed()
    {
        // Once the countdown reaches zero the seed can no longer be changed, and the player is
        // told to harvest instead.
        if (_leftTime > 0)
        {
            if (_changeDel != null)
            {
                _changeDel();
            }
            Close();
        }
        else
        {
            WSMessageDlg.DoModal(Language.Get("已成熟，先收获吧"), true);
        }
    }

    public void OnEnable()
    {
        // The first tick comes after 0.1 s, then one every second; OnDisable cancels it.
        InvokeRepeating("UpdateTime",0.1f,1f);
    }

    public void OnDisable()
    {
        CancelInvoke("UpdateTime");
    }

    void UpdateTime()
    {
        if (_labelSeedTime != null)
        {
            if (_leftTime > 0)
            {
                // _leftTime is in milliseconds and shown as hh:mm:ss, e.g. 3725000 gives 01:02:05;
                // it is lowered by one second after each display.
                _labelSeedTime.text = string.Empty + string.Format("{0:00}", _leftTime / (3600000)) + ":" + string.Format("{0:00}", (_leftTime % 3600000) / 60000) + ":" + string.Format("{0:00}", (_leftTime % 60000) / 1000);
                _leftTime -= 1000;
            }
            else
            {
                _labelSeedTime.text =Language.Get("已成熟");
            }
        }
    }
}
