using UnityEngine;

/// <summary>
/// Searching for a sky-ladder opponent: the expected wait and the time waited so far, a cancel
/// button, and the "found" moment that hands over to the result.
/// Prefab: /package_UI/PvpRealtime/UI_Realtime_Pk_Search
/// </summary>
public class UI_Realtime_Pk_Search : MonoBehaviour
{
    public UILabel _labelTime;
    public UILabel _labelExpect;
    public UILabel _labelState;
    public GameObject _btnCancel;
    public float _finishAnimSeconds = 1.0f;

    private OnDelegateWithNoArgs _finishDel;
    private int _seconds;
    private bool _isFinish;

    public void Init(OnDelegateWithNoArgs finishDel)
    {
        _finishDel = finishDel;
        _seconds = 0;
        _isFinish = false;
        WSUITools.GetOrAddUIButtonMessage(_btnCancel, gameObject, "Cancel");
        _labelState.text = Language.Get("正在匹配对手...");
        _labelExpect.text = string.Empty;
        UpdateTime();
        CancelInvoke("Tick");
        InvokeRepeating("Tick", 1.0f, 1.0f);
    }

    /// <summary>
    /// The server's expected matching time in seconds.
    /// </summary>
    public void InitTime(int matchingTime)
    {
        _labelExpect.text = Language.Get("预计等待时间:") + FormatSeconds(matchingTime);
    }

    private void Tick()
    {
        _seconds++;
        UpdateTime();
    }

    private void UpdateTime()
    {
        _labelTime.text = FormatSeconds(_seconds);
    }

    private static string FormatSeconds(int seconds)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
    }

    /// <summary>
    /// An opponent was found: stop the clock, show it, then tell the panel.
    /// </summary>
    public void SearchFinish()
    {
        if (_isFinish)
        {
            return;
        }
        _isFinish = true;
        CancelInvoke("Tick");
        NGUITools.SetActive(_btnCancel, false);
        _labelState.text = Language.Get("匹配成功！");
        Invoke("FinishAnim", _finishAnimSeconds);
    }

    private void FinishAnim()
    {
        if (_finishDel != null)
        {
            _finishDel();
        }
        Close();
    }

    private void Cancel()
    {
        if (_isFinish)
        {
            return;
        }
        Game.getGame().SendSkyLadderSearchCancel();
        Close();
    }

    public void Close()
    {
        CancelInvoke();
        PGResouceManage.Instance.DestroyRes(gameObject, 0f);
    }
}
