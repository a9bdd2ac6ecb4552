/*
 * A table cell that offers one material for strengthening equipment: either an experience book
 * item or a spare piece of equipment, depending on which Init overload was called. A tap goes
 * through ClickUpgrade. It refuses when the remaining experience limit is 1 or less, and asks for
 * confirmation when the material's experience exceeds that limit. For blue, purple or orange
 * equipment it asks a second time before passing the choice to the UIArmyEquipDetailStrengthen
 * delegate. Holding a book cell for half a second starts fast upgrading, and release stops it.
 * _realLongPress then swallows the click that follows the hold.
 */
using UnityEngine;

public class UIEquipUpgradeCell : OWTableViewCell
{
    /// <summary>
    /// Records which Init ran, and so which data field is filled: EXP_BOOK uses _cItem and EQUIP
    /// uses _cEquipInfo.
    /// </summary>
    enum UIEquipUpgradeCellType
    {
        EXP_BOOK = 1,       // 强化书
        EQUIP = 2,          // 装备
    }

    public UISprite _background;
    public UISprite _icon;
    public UISprite _frame;
    public UILabel _exp;
    public UILabel _count;

    private CItem _cItem;
    private CEquipInfo _cEquipInfo;
    private UIArmyEquipDetailStrengthen _delegate;
    private int _cellIndex;
    /// <summary>
    /// Experience the equipment can still take. A value of 1 or less is treated as the level cap,
    /// and every upgrade path is refused.
    /// </summary>
    private int _totalExpLimit;
    private UIEquipUpgradeCellType _type;
    
    /// <summary>
    /// Set while a press is held and cleared on release, so a delayed OnLongPressDelay that fires
    /// after release does nothing.
    /// </summary>
    private bool _longPress = false;
    /// <summary>
    /// True once a hold has really started fast upgrading. OnSingleClick consumes it to skip one
    /// click.
    /// </summary>
    private bool _realLongPress = false;
        
    public void Init(CItem cItem, int index, UIArmyEquipDetailStrengthen del, int expLimit)
    {
        _cItem = cItem;
        _cellIndex = index;
        _delegate = del;
        _type = UIEquipUpgradeCellType.EXP_BOOK;
        _totalExpLimit = expLimit;

        // The book's sprites, experience value and stack count all come from its base item info,
        // read as WSEquipExpBookInfo.
        WSEquipExpBookInfo expBookInfo = _cItem._baseItemInfo as WSEquipExpBookInfo;

        _background.spriteName = expBookInfo._background;
        _icon.spriteName = expBookInfo._icon;
        _frame.spriteName = expBookInfo._frame;
        _exp.text = "+" + expBookInfo._exp;
        _count.text = _cItem._count.ToString();
    }

    public void Init(CEquipInfo cEquipInfo, UIArmyEquipDetailStrengthen del, int expLimit)
    {
        _cEquipInfo = cEquipInfo;
        _delegate = del;
        _type = UIEquipUpgradeCellType.EQUIP;
        _totalExpLimit = expLimit;

        _background.spriteName = Global.GetIconBackground(_cEquipInfo._baseEquipInfo._equipQuality);
        _icon.spriteName = _cEquipInfo._baseEquipInfo._icon;
        _frame.spriteName = Global.GetIconFrame(_cEquipInfo._baseEquipInfo._equipQuality);
        _exp.text = "+" + _cEquipInfo.GetEatExp();
        // Equipment cells show no count, only the experience they give when consumed.
        _count.text = string.Empty;
    }

    public void ClickUpgrade()
    {
        // When the equipment-upgrade guide is current, ResetParent runs before any check, so it
        // happens even if the tap is then refused.
        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
        if (guideManage.CheckCurGuide(WSGuideType.EQUIP_UPGRADE))
        {
            UIGuideNewManage.ResetParent(this.gameObject);
        }
        if (_totalExpLimit <= 1)
        {
            WSMessageDlg.DoModal(Language.Get("已到达等级上限，主公升级后将开放更高等级"));
            return;
        }
        if (_type == UIEquipUpgradeCellType.EQUIP)
        {
            WSEquipInfo info = _cEquipInfo._baseEquipInfo;
            int exp = _cEquipInfo.GetEatExp();
            // Example: the equipment gives 500 experience and the limit is 300. The dialog reports
            // 200 wasted, and ChooseEquipWasteConfirm receives the button pressed.
            if (exp > _totalExpLimit)
            {
                int waste = exp - _totalExpLimit;
                WSMessageBox.DoModal(ChooseEquipWasteConfirm, 0, Language.Get("提示"), Language.Get("确定要使用{0}来强化当前装备吗？将浪费{1}点经验", info._name, waste.ToString()), Language.Get("确定"), Language.Get("取消"));
                return;
            }
            else
            {
                // Button index 1 stands for the confirm button, so a pick with no waste goes
                // straight to the quality check.
                ChooseEquipWasteConfirm(0,  1);
            }
        }
        else if (_type == UIEquipUpgradeCellType.EXP_BOOK)
        {
            WSEquipExpBookInfo info = _cItem._baseItemInfo as WSEquipExpBookInfo;
            if (info._exp > _totalExpLimit)
            {
                int waste = info._exp - _totalExpLimit;
                WSMessageBox.DoModal(ChooseBookWasteConfirm, 0, Language.Get("提示"), Language.Get("确定要使用{0}来强化当前装备吗？将浪费{1}点经验", info._name, waste.ToString()), Language.Get("确定"), Language.Get("取消"));
                return;
            }
            else
            {
                // A single tap consumes one book.
                ChooseBook(1);
            }
        }
    }

    /// <summary>
    /// Returns true when the book's experience fits the limit. Returns false for equipment cells,
    /// at the cap, or when a waste dialog was shown instead; in those cases the next click is not
    /// swallowed.
    /// </summary>
    public bool LongPressUpgrade()
    {
        if (_type != UIEquipUpgradeCellType.EXP_BOOK)
        {
            return false;
        }
        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
        if (guideManage.CheckCurGuide(WSGuideType.EQUIP_UPGRADE))
        {
            UIGuideNewManage.ResetParent(this.gameObject);
        }
        if (_totalExpLimit <= 1)
        {
            WSMessageDlg.DoModal(Language.Get("已到达等级上限，主公升级后将开放更高等级"));
            return false;
        }
        if (_type == UIEquipUpgradeCellType.EXP_BOOK)
        {
            WSEquipExpBookInfo info = _cItem._baseItemInfo as WSEquipExpBookInfo;
            if (info._exp > _totalExpLimit)
            {
                int waste = info._exp - _totalExpLimit;
                WSMessageBox.DoModal(ChooseBookWasteConfirm, 0, Language.Get("提示"), Language.Get("确定要使用{0}来强化当前装备吗？将浪费{1}点经验", info._name, waste.ToString()), Language.Get("确定"), Language.Get("取消"));
                return false;
            }
            else
            {
                if (_delegate != null)
                {
                    // The _count label itself is passed, not a number.
                    _delegate.FastUpgradeByBook(_cItem._itemId, _count);
                }
                return true;
            }
        }
        return true;
    }

    private void ChooseEquipWasteConfirm(int userData, int btnIndex)
    {
        if (btnIndex == 1)
        {
            WSEquipInfo info = _cEquipInfo._baseEquipInfo;
            // Blue, purple and orange equipment need a second confirmation. Any other quality goes
            // straight to ChooseEquip.
            if (info._equipQuality == QualityType.QUALITY_TYPE_BLUE ||
                info._equipQuality == QualityType.QUALITY_TYPE_PURPLE ||
                info._equipQuality == QualityType.QUALITY_TYPE_ORANGE)
            {
                WSMessageBox.DoModal(ChooseEquip, 0, Language.Get("提示"), Language.Get("确定要使用{0}来强化当前装备吗？", info._name), Language.Get("确定"), Language.Get("取消"));
            }
            else
            {
                ChooseEquip(0, 1);
            }
        }
    }

    private void ChooseEquip(int userData, int btnIndex)
    {
        if (btnIndex == 1)
        {
            if (_delegate != null)
            {
                _delegate.UpgradeByEquip(_cEquipInfo._id);
            }
        }
    }

    private void ChooseBookWasteConfirm(int userData, int btnIndex)
    {
        if (btnIndex == 1)
        {
            ChooseBook(1);
        }
    }

    private void ChooseBook(int count)
    {
        // Counts below 1 are ignored.
        if (count < 1)
        {
            return;
        }
        if (_delegate != null)
        {
            _delegate.UpgradeByBook(_cItem._itemId, count);
        }
    }

    #region 点击长按
    /// <summary>
    /// 单击
    /// </summary>
    public void OnSingleClick()
    {
        // If the hold started fast upgrading, this click is swallowed once and the flag is reset,
        // so the hold does not also use a single book.
        if (_realLongPress == true)
        {
            _realLongPress = false;
            return;
        }
        ClickUpgrade();
    }

    /// <summary>
    /// 长按开始
    /// </summary>
    public void OnLongPress()
    {
        _longPress = true;
        // Cancelling first means only the latest press's 0.5 second timer can fire.
        CancelInvoke("OnLongPressDelay");
        Invoke("OnLongPressDelay", 0.5f);
    }

    /// <summary>
    /// 长按生效
    /// </summary>
    void OnLongPressDelay()
    {
        if (_longPress == false)
        {
            return;
        }
        _realLongPress = LongPressUpgrade();
    }

    /// <summary>
    /// 释放
    /// </summary>
    public void OnRelease()
    {
        _longPress = false;
        // A release within 0.5 seconds cancels the pending timer, so a short press never counts as
        // a long press.
        CancelInvoke("OnLongPressDelay");
        Debug.Log("OnRelease " + _realLongPress);
        // _realLongPress is left set here so OnSingleClick can consume it.
        if (_realLongPress == false)
        {
            return;
        }
        if (_type == UIEquipUpgradeCellType.EXP_BOOK && _delegate != null)
        {
            _delegate.StopFastUp();
        }
    }

    #endregion
}
