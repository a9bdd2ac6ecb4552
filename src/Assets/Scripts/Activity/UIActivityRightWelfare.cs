/*
 * Shows a welfare activity with a purchase count, a buy button and a list of claimable rewards.
 * Init stores the fund info and a buy delegate, then calls RefreshUI. RefreshUI can be called
 * again after a purchase or a claim to update the button text, its grey state and the table. Rows
 * come from ConfigCellAtTable, whose cells send claims by the needed condition. ClickBuy only
 * forwards to the delegate supplied by the caller, and only while nothing has been bought.
 */
using UnityEngine;
using System;

/// <summary>
/// 全民福利
/// </summary>
public class UIActivityRightWelfare : MonoBehaviour, OWTableViewDelegate
{
    //==========================UI控件==========================
    public OWTableView _table;      //活动项数据集
    public UILabel _labelCount;      //活动介绍
    public UILabel _labelBtn;        //按钮文本
    public GameObject _objBtn;      //活动购买按钮
    public UILabel _labelEmpty;      //空提示
    //==========================成员数据==========================
    PGActivityFundInfo _welfareInfo;
    //========数据回调========
    OnDelegateWithNoArgs _buyDel;

    public void Init(PGActivityFundInfo fundInfo, OnDelegateWithNoArgs buyDel)
    {
        // The delegate is registered before RefreshUI runs UpdateTable, which calls back into
        // ConfigCellAtTable.
        _table.Init(this);

        _welfareInfo = fundInfo;
        _buyDel = buyDel;

        // "{0:00000}" pads to at least five digits, so a count of 42 shows as 00042, while 123456
        // prints in full.
        _labelCount.text = string.Format("{0:00000}", _welfareInfo._buyCount);

        RefreshUI();
    }

    /// <summary>
    /// Reads _welfareInfo without a null check, so Init must have run first.
    /// </summary>
    public void RefreshUI()
    {
        //刷新按钮
        if (_welfareInfo._isBuy)
        {
            _labelBtn.text = Language.Get("已购买");
            // The greyed button pairs with ClickBuy, which ignores clicks once _isBuy is true.
            NGUITools.SetGrey(_objBtn, true, true);
        }
        else
        {
            _labelBtn.text = Language.Get("我也要买");
            NGUITools.SetGrey(_objBtn, false, true);
        }

        //刷新列表
        if (_welfareInfo._cellList.Count > 0)
        {
            _labelEmpty.text = string.Empty;
            _table.gameObject.SetActive(true);

            _table.UpdateTable();
        }
        else
        {
            _table.gameObject.SetActive(false);
            _labelEmpty.text = Language.Get("奖励已经全部领取");
        }
    }

    //cell数据更新
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if (_welfareInfo != null)
        {
            // An index past the end of the list returns null instead of a cell.
            if (index < _welfareInfo._cellList.Count)
            {
                GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Item_Cell", ".prefab", typeof(GameObject), false);
                GameObject panel = UIRootManage.AddChild(table._uiTable.gameObject, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);

                UIActivityItemCell itemCell = panel.GetComponent<UIActivityItemCell>();
                // Each cell gets the fund info plus its own entry; its claim action calls
                // ClickGet, which drops the second argument.
                itemCell.Init(_welfareInfo, _welfareInfo._cellList[index], ClickGet);

                return itemCell;
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    //领取下线奖励
    void ClickGet(int needCondition, int uselessData)
    {
        //发送领奖励请求
        Game.getGame().SendActivityWelfareGet(needCondition);
    }

    /// <summary>
    /// Acts only while info exists and is not bought; the purchase itself is left to the delegate
    /// given to Init, which may be null.
    /// </summary>
    public void ClickBuy()
    {
        if (_welfareInfo != null && !_welfareInfo._isBuy)
        { //只有没购买的情况下,才会有响应
            if (_buyDel != null)
                _buyDel();
        }
    }
}
