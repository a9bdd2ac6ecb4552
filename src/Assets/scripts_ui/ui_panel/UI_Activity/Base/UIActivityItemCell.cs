/*
 * Reward row shared by several activity kinds, with one Init overload per kind. Each overload sets
 * the title from the activity's condition text, fills the item slots and sets up the claim button.
 * GetReward either opens an item picker for choose-one rows or calls the delegate passed in with
 * the condition id. The picker's answer goes to the same delegate with the chosen item id. Rank
 * rows have no button and no delegate.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIActivityItemCell : OWTableViewCell
{
    public UILabel _labelTitle;
    public GameObject _tipChooseOne;
    public GameObject _btn;
    public UILabel _labelBtn;

    /// <summary>
    /// Fixed slots from the prefab; extra reward items are not shown, and unused slots are hidden.
    /// </summary>
    public List<UIActivityItem> _itemList = new List<UIActivityItem>();

    /// <summary>
    /// Receives the condition id and the chosen item id, with 0 as the item id when nothing is
    /// picked.
    /// </summary>
    private OnDelegateWithInt2 _getDel;

    private bool _isChooseOne;

    /// <summary>
    /// Condition id sent back through _getDel; it is -1 when the row has no claim.
    /// </summary>
    private int _getId = -1;
    /// <summary>
    /// Items offered by the picker. It is emptied for rank and fund rows, so GetReward skips the
    /// picker for them.
    /// </summary>
    private List<ixteTro.ActivityItemInfo> _itemInfos = new List<ixteTro.ActivityItemInfo>();

    public void Init(PGActivityNormalInfo activity, ixteTro.ActivityNormalAwardInfo info, OnDelegateWithInt2 getDel)
    {
        _getDel = getDel;
        _getId = info.conditionId;
        _isChooseOne = info.isChooseOne;
        _itemInfos = info.itemInfos;

        _tipChooseOne.SetActive(_isChooseOne);

        PGActivityManage activityInfo = Game.getGame()._playerInfo._activityInfo;
        // The title comes from the activity manager, using the type, id and required condition.
        // The last argument is 0 here; in the rank overload it is the end of the rank range.
        _labelTitle.text = activityInfo.GetConditionStr(activity._baseInfo._type, activity._id, info.needCondition, 0);

        int count = 0;
        for (; count < info.itemInfos.Count && count < _itemList.Count; count++)
        {
            _itemList[count].gameObject.SetActive(true);
            _itemList[count].Init(info.itemInfos[count]);
        }
        for (; count < _itemList.Count; count++)
        {
            _itemList[count].gameObject.SetActive(false);
        }

        _btn.SetActive(true);
        // Claimed rows show the claimed label and a grey button. Otherwise the label reads claim,
        // and the button stays grey unless the activity reports the condition as met.
        if (info.state)
        {
            _labelBtn.text = Language.Get("已领取");
            NGUITools.SetGrey(_btn, true, true);
        }
        else
        {
            if (activity.IsGetAble(info.needCondition))
            {
                _labelBtn.text = Language.Get("领取");

                NGUITools.SetGrey(_btn, false, true);
            }
            else
            {
                _labelBtn.text = Language.Get("领取");

                NGUITools.SetGrey(_btn, true, true);
            }
        }
    }

    public void Init(PGActivityServerControlInfo activity, ixteTro.ActivityServerControlAwardInfo info, OnDelegateWithInt2 getDel)
    {
        _getDel = getDel;
        _getId = info.conditionId;
        _isChooseOne = info.isChooseOne;
        _itemInfos = info.itemInfos;

        _tipChooseOne.SetActive(_isChooseOne);

        PGActivityManage activityInfo = Game.getGame()._playerInfo._activityInfo;
        _labelTitle.text = activityInfo.GetConditionStr(activity._baseInfo._type, activity._id, info.needCondition, 0);

        int count = 0;
        for (; count < info.itemInfos.Count && count < _itemList.Count; count++)
        {
            _itemList[count].gameObject.SetActive(true);
            _itemList[count].Init(info.itemInfos[count]);
        }
        for (; count < _itemList.Count; count++)
        {
            _itemList[count].gameObject.SetActive(false);
        }

        _btn.SetActive(true);
        {
            // Server-controlled rows take the claimable flag from the entry itself instead of
            // asking the activity.
            if (info.isGetAble)
            {
                _labelBtn.text = Language.Get("领取");

                NGUITools.SetGrey(_btn, false, true);
            }
            else
            {
                _labelBtn.text = Language.Get("领取");

                NGUITools.SetGrey(_btn, true, true);
            }
        }
    }

    public void Init(PGActivityRankInfo activity, ixteTro.ActivityRankAwardInfo info)
    {
        // Rank rows are display only: no delegate, no id and no items for a picker, and the button
        // is hidden below.
        _getDel = null;
        _getId = -1;
        _isChooseOne = false;
        _itemInfos.Clear();

        _tipChooseOne.SetActive(_isChooseOne);

        PGActivityManage activityInfo = Game.getGame()._playerInfo._activityInfo;
        // The title is built from the rank range; for example, ranks 4 to 10 pass 4 and 10.
        _labelTitle.text = activityInfo.GetConditionStr(activity._baseInfo._type, activity._id, info.beginRank, info.endRank);

        int count = 0;
        for (; count < info.itemInfos.Count && count < _itemList.Count; count++)
        {
            _itemList[count].gameObject.SetActive(true);
            _itemList[count].Init(info.itemInfos[count]);
        }
        for (; count < _itemList.Count; count++)
        {
            _itemList[count].gameObject.SetActive(false);
        }

        _btn.SetActive(false);
    }

    public void Init(PGActivityFundInfo activity, PGActivityAwardInfo info, OnDelegateWithInt2 getDel)
    {
        _getDel = getDel;
        // Fund rows use the condition itself as the claim id and never open a picker.
        _getId = info._condition;
        _isChooseOne = false;
        _itemInfos.Clear();

        _tipChooseOne.SetActive(_isChooseOne);

        PGActivityManage activityInfo = Game.getGame()._playerInfo._activityInfo;
        _labelTitle.text = activityInfo.GetConditionStr(activity._baseInfo._type, activity._id, info._condition, 0);

        int count = 0;
        for (; count < info._itemList.Count && count < _itemList.Count; count++)
        {
            _itemList[count].gameObject.SetActive(true);
            _itemList[count].Init(info._itemList[count]);
        }
        for (; count < _itemList.Count; count++)
        {
            _itemList[count].gameObject.SetActive(false);
        }

        _btn.SetActive(true);
        {
            if (activity.IsGetAble(info._condition))
            {
                _labelBtn.text = Language.Get("领取");

                NGUITools.SetGrey(_btn, false, true);
            }
            else
            {
                _labelBtn.text = Language.Get("领取");

                NGUITools.SetGrey(_btn, true, true);
            }
        }
    }

    //领取
    public void GetReward()
    {
        // A choose-one row with items opens the picker under the center anchor; any other row
        // calls the delegate with item 0. A choose-one row with no items also takes the direct
        // path.
        if (_isChooseOne && _itemInfos.Count > 0)
        {
            GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Award_Select_Panel", ".prefab", typeof(GameObject), false);
            GameObject objPop = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj);
            UIAwardSelect awardSelect = objPop.GetComponent<UIAwardSelect>();
            if (null != awardSelect)
            {
                awardSelect.InitWithItems(_itemInfos, OnBuyChooseOne);
            }
        }
        else
        {
            if (null != _getDel)
            {
                _getDel(_getId, 0);
            }
        }
    }

    void OnBuyChooseOne(int itemId)
    {
        if (null != _getDel)
        {
            // Calls the same delegate as the direct claim, with the picked item id in place of 0.
            _getDel(_getId, itemId);
        }
    }
}
