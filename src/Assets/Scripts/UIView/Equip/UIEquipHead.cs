/*
 * A header icon for the general at one position. Init draws that general's icon, rank-based frame
 * and background, and stars, or a greyed NORMAL-quality empty slot. It wires clicks by method name
 * to OnHeadClick, which passes the stored general id to the callback. UpdateSelect shows the arrow
 * only on the head whose position matches.
 */
using UnityEngine;

//装备界面武将头
public class UIEquipHead : MonoBehaviour 
{
    //组件
    public UISprite _background; //背景
    public UISprite _icon; //武将头像
    public UISprite _frame; //武将框
    public GameObject _arrow;  //头部选择箭头
    public GameObject _stars;  //武将头像武将星级

    //保存武将id
    private long _gId;
    //头像点击回调
    private OnDelegateWithLong _clickDel;
    //位置
    private GeneralPosition _position;

    public void Init(GeneralPosition pos, OnDelegateWithLong clickDel)
    {
        _clickDel = clickDel;
        _position = pos;

        GeneralInfo generalInfo = Game.getGame()._playerInfo.GetGeneralWithPos(_position);
        if (generalInfo != null)
        {
            NGUITools.SetGrey(this.gameObject, false, true);

            _icon.gameObject.SetActive(true);
            _icon.spriteName = generalInfo._baseGeneralInfo._icon;

            _frame.spriteName = Global.GetIconFrame(generalInfo._rankLevel);
            _background.spriteName = Global.GetIconBackground(generalInfo._rankLevel);

            Global.SetStar(_stars, generalInfo._star, 0);
            _gId = generalInfo._gID;
        }
        else
        {
            _icon.gameObject.SetActive(false);

            _frame.spriteName = Global.GetIconFrame(ixteTro.OfficerQualityLevel.NORMAL);
            _background.spriteName = Global.GetIconBackground(ixteTro.OfficerQualityLevel.NORMAL);

            NGUITools.SetGrey(this.gameObject, true, false);
            Global.SetStar(_stars, 0, 0);
            // An empty position stores 0, so the click callback receives 0 for it.
            _gId = 0;
        }

        // Every Init clears the arrow; the caller must call UpdateSelect or SetSelect afterwards
        // to mark a selection.
        SetUnSelect();
        // Bound by a method-name string, so renaming OnHeadClick breaks the click.
        WSUITools.GetOrAddUIButtonMessage(this.gameObject, this.gameObject, "OnHeadClick");
    }

    public void SetSelect()
    {
        _arrow.SetActive(true);
    }

    public void SetUnSelect()
    {
        _arrow.SetActive(false);
    }

    //更新选中状态
    public void UpdateSelect(GeneralPosition curPos)
    {
        if (_position == curPos)
        {
            SetSelect();
        }
        else
        {
            SetUnSelect();
        }
    }

    private void OnHeadClick()
    {
        if (_clickDel != null)
        {
            _clickDel(_gId);
        }
    }
}
