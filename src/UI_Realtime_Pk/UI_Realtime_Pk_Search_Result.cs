using UnityEngine;
using ixteTro;

/// <summary>
/// An opponent was found: the player's score and a countdown to get ready; "ready" (or the end of
/// the countdown) calls the panel back.
/// Prefab: /package_UI/PvpRealtime/UI_Realtime_Pk_Search_Result
/// </summary>
public class UI_Realtime_Pk_Search_Result : MonoBehaviour
{
    public UILabel _labelScore;
    public UILabel _labelCount;
    public GameObject _btnReady;
    public int _countSeconds = 10;

    private MatchingSuccessResponse _resp;
    private OnDelegateWithNoArgs _readyDel;
    private int _leftSeconds;
    private bool _isReady;

    public void Init(MatchingSuccessResponse resp, OnDelegateWithNoArgs readyDel, int myScore)
    {
        _resp = resp;
        _readyDel = readyDel;
        _isReady = false;
        _labelScore.text = Language.Get("积分:") + myScore;
        WSUITools.GetOrAddUIButtonMessage(_btnReady, gameObject, "Ready");
        NGUITools.SetActive(_btnReady, true);
        _leftSeconds = _countSeconds;
        UpdateCount();
        CancelInvoke("Tick");
        InvokeRepeating("Tick", 1.0f, 1.0f);
    }

    private void Tick()
    {
        _leftSeconds--;
        UpdateCount();
        if (_leftSeconds <= 0)
        {
            Ready();
        }
    }

    private void UpdateCount()
    {
        _labelCount.text = Mathf.Max(0, _leftSeconds).ToString();
    }

    private void Ready()
    {
        CancelInvoke("Tick");
        if (_isReady)
        {
            return;
        }
        _isReady = true;
        NGUITools.SetActive(_btnReady, false);
        _labelCount.text = Language.Get("等待对手准备...");
        if (_readyDel != null)
        {
            _readyDel();
        }
    }

    /// <summary>
    /// The match fell through (the opponent left): stop counting.
    /// </summary>
    public void StopCount()
    {
        CancelInvoke("Tick");
        NGUITools.SetActive(_btnReady, false);
        _labelCount.text = string.Empty;
    }

    public void Close()
    {
        CancelInvoke();
        PGResouceManage.Instance.DestroyRes(gameObject, 0f);
    }
}
