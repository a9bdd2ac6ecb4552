/*
 * Fills one exchange row: the material item with the player's held count against the required
 * count, the target item with its count, and an exchange button that is greyed out when no
 * exchanges remain or materials fall short. Init must run before ClickGet, which repeats those
 * checks and passes the row's condition id to the callback.
 */
using UnityEngine;

public class UIActivityExchangeCell : OWTableViewCell
{
    public UIActivityItem _itemMaterial;
    public UILabel _countMaterial;
    public UIActivityItem _itemTarget;
    public UILabel _countTarget;
    public GameObject _btnExchange;
    public UILabel _labelExchange;
    public UILabel _countExchange;

    private ixteTro.ActivityExchangeAwardInfo _info;
    private OnDelegateWithInt _getDel;

    /// <summary>
    /// Read once in Init and not refreshed, so ClickGet checks against the count held when Init
    /// last ran.
    /// </summary>
    private int _materialCount;

    public void Init(ixteTro.ActivityExchangeAwardInfo info, OnDelegateWithInt getDel)
    {
        _info = info;

        _getDel = getDel;

        DropItem itemMaterial = Game.getGame().GetItemDisplayInfo(_info.itemId);
        _itemMaterial.Init(itemMaterial);
        DropItem itemTarget = Game.getGame().GetItemDisplayInfo(_info.targetItemId);
        _itemTarget.Init(itemTarget);
        _countTarget.text = _info.targetItemCount.ToString();

        _materialCount = Game.getGame()._playerInfo.GetItemCount(_info.itemId);
        // Holding 5 of 3 required shows "5/3" inside an NGUI green colour tag; holding 2 shows a
        // plain "2/3".
        if (_materialCount >= _info.itemCount)
        {
            _countMaterial.text = "[00FF00]" + _materialCount + "/" + _info.itemCount + "[-]";
        }
        else
        {
            _countMaterial.text = _materialCount + "/" + _info.itemCount;
        }

        _countExchange.text = Language.Get("（可兑换{0}次）", _info.leftCount);
        if (_info.leftCount > 0)
        {
            _labelExchange.text = Language.Get("兑换");
            if (_materialCount >= _info.itemCount)
            {
                NGUITools.SetGrey(_btnExchange, false, true);
            }
            else
            {
                NGUITools.SetGrey(_btnExchange, true, true);
            }
        }
        else
        {
            _labelExchange.text = Language.Get("已兑完");
            NGUITools.SetGrey(_btnExchange, true, true);
        }
    }

    //领取
    public void ClickGet()
    {
        // Before Init runs, _info is null and a click does nothing.
        if (null != _info && null != _getDel)
        {
            // Running out of exchanges is ignored silently, while too few materials shows a modal
            // message.
            if (_info.leftCount <= 0)
            {
                return;
            }

            if (_materialCount < _info.itemCount)
            {
                WSMessageDlg.DoModal(Language.Get("数量不足"), true);
                return;
            }

            _getDel(_info.conditionId);
        }
    }
}
