/*
 * Shows one equipment slot. It is either an owned equipment with quality-based background and
 * frame and a level label, or, for null input, an empty greyed slot with the placeholder object
 * shown. Clicks forward the equipment's _id to the callback given to Init.
 */
using UnityEngine;

public class UIEquipCell : MonoBehaviour 
{
    //组件
    public UISprite _icon; //装备头像
    public UISprite _background;
    public UISprite _frame; //装备框
    public UILabel _labelLevel; //装备等级
    public GameObject _levelObj;
    public GameObject _noneObj;
    public SPLoopAni _effect;
    public SPLoopAni _effectHammer;

    //装备信息
    private CEquipInfo _equipInfo;
    //装备点击事件
    private OnDelegateWithLong _clickDel;
    private bool _isPlaying;

    /// <summary>
    /// level is shown as passed in, not read from equipInfo; the null branch leaves the background
    /// and frame sprites as they were.
    /// </summary>
    public void Init(CEquipInfo equipInfo, int level, OnDelegateWithLong del)
    {
        _equipInfo = equipInfo;
        _clickDel = del;

        if (equipInfo == null)
        {
            _icon.spriteName = string.Empty;
            _labelLevel.text = string.Empty;
            _levelObj.SetActive(false);
            NGUITools.SetGrey(this.gameObject, true, true);
            NGUITools.SetActive(_noneObj, true);
        }
        else
        {
            WSEquipInfo info = equipInfo._baseEquipInfo;
            _icon.spriteName = info._icon;
            _background.spriteName = Global.GetIconBackground(info._equipQuality);
            _frame.spriteName = Global.GetIconFrame(info._equipQuality);
            _labelLevel.text = level.ToString();
            _levelObj.SetActive(true);
            NGUITools.SetGrey(this.gameObject, false, true);

            NGUITools.SetActive(_noneObj, false);
        }
    }

    /// <summary>
    /// Does nothing for an empty slot or when no callback was given.
    /// </summary>
    public void OnCellClick()
    {
        if (_equipInfo != null && _clickDel != null)
        {
            _clickDel(_equipInfo._id);
        }
    }

    /// <summary>
    /// Returns 0 for an empty slot.
    /// </summary>
    public long GetEquipId()
    {
        if (_equipInfo != null)
        {
            return _equipInfo._id;
        }
        return 0;
    }

    public void PlayUpEffect()
    {
        _effect.Play(this.PlayUpEffectCallback);
    }

    private void PlayUpEffectCallback()
    {
        _isPlaying = false;
    }
}
