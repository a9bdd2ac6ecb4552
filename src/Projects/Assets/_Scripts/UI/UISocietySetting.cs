/*
 * Popup for editing the player society's join rules: who may join and the minimum level. Init
 * copies the saved values from the player's society base info, and the left and right buttons step
 * these copies and show them. Sure sends a setting request only when something changed, then
 * closes through a reverse scale tween.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UISocietySetting : MonoBehaviour
{
    public GameObject _btnSure;

    public GameObject _btnLimitTypeLeft;
    public GameObject _btnLimitTypeRight;
    public GameObject _btnLimitLevelLeft;
    public GameObject _btnLimitLevelRight;

    public TweenScale _tweenScale;

    public UILabel _labelLimitType;
    public UILabel _labelLimitLevel;

    private ixteTro.SociatyJoinLimit _limitType;
    private int _limitLevel;

    /// <summary>
    /// Must run before the steppers are used, since they step from these copies. Sure compares
    /// against the same source.
    /// </summary>
    public void init()
    {
        PlayerInfo info = Game.getGame()._playerInfo;
        PGSocietyBaseInfo baseInfo = info._societyInfo._baseInfo;
        _limitType = baseInfo._joinLimitType;
        _limitLevel = baseInfo._joinLimitLevel;
        UpdateLimitInfo();
    }

    private void Start()
    {
        WSUITools.GetOrAddUIButtonMessage(_btnLimitTypeLeft, gameObject, "SwitchLimitTypeToLeft");
        WSUITools.GetOrAddUIButtonMessage(_btnLimitTypeRight, gameObject, "SwitchLimitTypeToRight");
        WSUITools.GetOrAddUIButtonMessage(_btnLimitLevelLeft, gameObject, "SwitchLimitLevelToLeft");
        WSUITools.GetOrAddUIButtonMessage(_btnLimitLevelRight, gameObject, "SwitchLimitLevelToRight");
        WSUITools.GetOrAddUIButtonMessage(_btnSure, gameObject, "Sure");
    }

    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }


    /// <summary>
    /// Plays the scale tween backwards and waits 0.3 seconds, so the closing animation can show
    /// before the object is destroyed.
    /// </summary>
    private IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        PGResouceManage.Instance.DestroyRes(gameObject);
    }

    public void OnScaleAniFinished(Transform target)
    {

    }

    private void UpdateLimitInfo()
    {
        _labelLimitType.text = Global.GetSocietyJoinLimitIntro(_limitType);
        _labelLimitLevel.text = _limitLevel.ToString();
    }

    /// <summary>
    /// Steps the join type down. Stepping below value 1 sets Nobody, and the right button sets
    /// Everyone above 3, so the type wraps around instead of leaving the 1 to 3 range.
    /// </summary>
    private void SwitchLimitTypeToLeft()
    {
        _limitType--;
        if ((int)_limitType < 1)
        {
            _limitType = ixteTro.SociatyJoinLimit.Nobody;
        }
        UpdateLimitInfo();
    }

    private void SwitchLimitTypeToRight()
    {
        _limitType++;
        if ((int)_limitType > 3)
        {
            _limitType = ixteTro.SociatyJoinLimit.Everyone;
        }
        UpdateLimitInfo();
    }

    /// <summary>
    /// The lower bound is the level at which the society feature opens, read on each press. For
    /// example, with that level at 20 and the value at 20, a press leaves 20. A value copied in by
    /// init is not clamped until a press.
    /// </summary>
    private void SwitchLimitLevelToLeft()
    {
        _limitLevel--;
        int limitLevel = Game.getGame()._wsOpenLevelContainer.GetLimitLevelByType(WSOpenType.SOCIETY);
        if (_limitLevel < limitLevel)
        {
            _limitLevel = limitLevel;
        }
        UpdateLimitInfo();
    }

    /// <summary>
    /// The upper bound is 100: at 100 a press keeps 100.
    /// </summary>
    private void SwitchLimitLevelToRight()
    {
        _limitLevel++;
        if (_limitLevel > 100)
        {
            _limitLevel = 100;
        }
        UpdateLimitInfo();
    }

    /// <summary>
    /// Sends a setting request only when the level or the type differs from the saved info, then
    /// closes either way. The saved info itself is not changed here.
    /// </summary>
    private void Sure()
    {
        PlayerInfo info = Game.getGame()._playerInfo;
        PGSocietyBaseInfo baseInfo = info._societyInfo._baseInfo;
        if (_limitLevel != baseInfo._joinLimitLevel || _limitType != baseInfo._joinLimitType)
        {
            Game.getGame().SendRequestSocietySetting(_limitType, _limitLevel);
        }
        Close();
    }
}
