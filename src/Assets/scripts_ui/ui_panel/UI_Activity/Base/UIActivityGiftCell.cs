/*
 * Table cell for one gift pack. It shows the price, as many item heads as the prefab's slots
 * allow, and a marker for choose-one packs.
 */
using UnityEngine;

public class UIActivityGiftCell : OWTableViewCell
{
    public UILabel _labelPrice;
    public GameObject _objChoose;

    public ixteTro.LimitActivityAwardInfo _info;
    private OnDelegateWithInt _buyDel;
    /// <summary>
    /// Fixed item slots from the prefab; items past its size are not shown.
    /// </summary>
    public System.Collections.Generic.List<UIActivityGiftCellHead> _headList = new System.Collections.Generic.List<UIActivityGiftCellHead>();

    public void Init(ixteTro.LimitActivityAwardInfo info)
    {
        _info = info;

        RefreshUI();
    }

    public void RefreshUI()
    {
        _labelPrice.text = _info.price.ToString();

        int count = 0;
        // Fills slots in item order. An item with no display info leaves its slot untouched.
        for (; count < _info.itemInfos.Count && count < _headList.Count; count++)
        {
            ixteTro.ActivityItemInfo item = _info.itemInfos[count];
            DropItem dropItem = Game.getGame().GetItemDisplayInfo(item.itemId);
            if (null != dropItem)
            {
                _headList[count].gameObject.SetActive(true);
                _headList[count].Init(dropItem, item.count);
            }
        }
        // Slots past the last item are hidden; for example, 2 items in 4 slots hide slots 2 and 3.
        for (; count < _headList.Count; count++)
        {
            _headList[count].gameObject.SetActive(false);
        }

        // The choose-one marker shows only for ChooseOne packs; other types leave it as it was.
        if (_info._awardType == ixteTro.ActivityAwardType.AwardNormal)
        {
            _objChoose.SetActive(false);
        }
        else if (_info._awardType == ixteTro.ActivityAwardType.ChooseOne)
        {
            _objChoose.SetActive(true);
        }
    }
}
