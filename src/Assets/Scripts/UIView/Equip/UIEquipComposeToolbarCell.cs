/*
 * A toolbar icon for one equipment in the compose chain. A click passes the equipment id back
 * through the callback from Init, and selection is shown by scaling _headUI to 1.2.
 */
using UnityEngine;

public class UIEquipComposeToolbarCell : MonoBehaviour 
{
    public UISprite _background;
    public UISprite _icon;
    public UISprite _frame;
    public GameObject _headUI;


    /// <summary>
    /// Public because UIEquipCompose compares its _id to find the selected cell.
    /// </summary>
    public WSEquipInfo _info;
    //回调
    private OnDelegateWithInt _clickDel;


    public void  Init(WSEquipInfo equipInfo, OnDelegateWithInt del)
    {
        _info = equipInfo;
        _clickDel = del;

        _background.spriteName = Global.GetIconBackground(equipInfo._equipQuality);
        _icon.spriteName = equipInfo._icon;
        _frame.spriteName = Global.GetIconFrame(equipInfo._equipQuality);
    }

    public void OnCellClick()
    {
        _clickDel(_info._id);
    }

    public void SetSelect()
    {
        _headUI.transform.localScale = Vector3.one * 1.2f;
    }

    public void SetUnSelect()
    {
        _headUI.transform.localScale = Vector3.one;
    }
}
