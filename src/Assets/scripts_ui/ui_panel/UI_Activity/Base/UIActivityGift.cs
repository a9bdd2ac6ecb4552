/*
 * Shows a paged list of limited-time gift packs that the player buys with diamonds. Init makes the
 * panel the table's delegate and asks the server for gift data. The ACTIVITY_GIFT_INIT reply
 * reaches OnReceiveEvent while the panel is enabled and starts InitUI, which fills the table
 * through ConfigCellAtTable, centers the first pack still on sale and starts the time label.
 * OnChildCenter makes the centered cell _curCell, which UpdateUI, the arrows and ClickBuy all
 * read. A purchase is sent either at once or after an item pick, and the ACTIVITY_GIFT_BUY reply
 * updates counts, diamonds and items locally.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class UIActivityGift : UIBase, OWTableViewDelegate
{
    public OWTableView _table;
    public UICenterOnChild _tableCenter;
    public GameObject _btnLeft;
    public GameObject _btnRight;
    public UILabel _labelTime;
    public UILabel _labelCount;
    public UILabel _labelTip;
    public GameObject _btnBuy;
    public UILabel _labelBtn;

    /// <summary>
    /// The centered gift cell. OnChildCenter sets it, and UpdateUI and the click handlers expect it
    /// to be set.
    /// </summary>
    private UIActivityGiftCell _curCell;
    /// <summary>
    /// Countdown in seconds, used only when less than a day remains. UpdateTime shows this value,
    /// then decrements it.
    /// </summary>
    private int _leftSeconds;
    /// <summary>
    /// Gift id held while the choose-one picker is open, because the picker's callback receives
    /// only the chosen item id.
    /// </summary>
    private int _curBuyId;

    /// <summary>
    /// Used only by ClickBuy to check the diamond price; when it is null, buying does nothing.
    /// </summary>
    private RPGManage _rpgManage;

    public void Init(int tag, OnDelegateWithInt closeDelegate, RPGManage rpgManage)
    {
        InitBase(tag, closeDelegate);

        // Makes this panel the table's delegate, so filling the table calls ConfigCellAtTable.
        _table.Init(this);

        _rpgManage = rpgManage;

        // The reply arrives as ACTIVITY_GIFT_INIT in OnReceiveEvent, which either builds the UI or
        // closes the panel.
        Game.getGame().SendActivityGiftInit();
    }

    IEnumerator InitUI()
    {
        // Rebuilds the cells, then lets one frame pass before AutoSelect walks _cellList and
        // another before the timer starts.
        _table.UpdateTable();
        yield return null;

        AutoSelect();
        yield return null;

        TimeSpan delta = Game.getGame()._playerInfo._activityInfo._giftInfo.GetLeftTime();
        // With a day or more left, the label is set once in days, hours and minutes and never
        // ticks. Under a day it counts down every second.
        if (delta.Days > 0)
        {
            _labelTime.text = Language.Get("剩余时间:{0}", Language.Get("{0}天{1}小时{2}分钟", delta.Days.ToString(), delta.Hours.ToString(), delta.Minutes.ToString()));
        }
        else
        {
            _leftSeconds = (int)delta.TotalSeconds;
            UpdateTime();
            // The first tick runs at once, then one runs every second after a one-second delay;
            // OnDisable cancels it.
            InvokeRepeating("UpdateTime", 1, 1);
        }
    }

    void UpdateUI()
    {
        ixteTro.LimitActivityAwardInfo info = _curCell._info;

        // Shows remaining purchases over the limit; for example, num 3 and buyNum 1 give 2/3.
        _labelCount.text = Language.Get("剩余购买次数:{0}", (info.num - info.buyNum) + "/" + info.num);
        // When the pack is sold out, the label changes and the button is greyed; ClickBuy also
        // refuses through its own check.
        if (info.buyNum >= info.num)
        {
            _labelBtn.text = Language.Get("已购买");
            NGUITools.SetGrey(_btnBuy, true, true);
        }
        else
        {
            _labelBtn.text = Language.Get("购买");
            NGUITools.SetGrey(_btnBuy, false, true);
        }

        WSActivityTipInfo tipInfo = Game.getGame()._wsActivityTipContainer.GetRandomTip();
        // With no tip available, the label keeps its previous text.
        if (null != tipInfo)
        {
            _labelTip.text = tipInfo._tip;
        }
    }

    void AutoSelect()
    {
        PGActivityGiftInfo activity = Game.getGame()._playerInfo._activityInfo._giftInfo;

        // Centers the first pack that still has purchases left. If every pack is sold out, nothing
        // is centered here.
        foreach (OWTableViewCell cell in _table._cellList)
        {
            UIActivityGiftCell giftCell = cell.gameObject.GetComponent<UIActivityGiftCell>();
            if (null != giftCell && giftCell._info.buyNum < giftCell._info.num)
            {
                _tableCenter.CenterOn(cell.gameObject.transform);
                break;
            }
        }
    }

    void UpdateTime()
    {
        // Formats as HH:MM:SS; for example, 3725 seconds shows 01:02:05. The value shown is the
        // one before the decrement.
        _labelTime.text = Language.Get("剩余时间:{0}", string.Format("{0:00}", _leftSeconds / 3600) + ":" + string.Format("{0:00}", _leftSeconds % 3600 / 60) + ":" + string.Format("{0:00}", _leftSeconds % 60));
        _leftSeconds--;
    }

    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        PGActivityGiftInfo activity = Game.getGame()._playerInfo._activityInfo._giftInfo;
        // Makes one cell per gift entry, in list order; any index past the list yields null.
        if (index < activity._cellList.Count)
        {
            // Loads the cell prefab, adds a copy under the table's UITable and fills it from the
            // gift entry at this index.
            GameObject cell = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Gift_Cell", ".prefab", typeof(GameObject), false);
            GameObject objCell = UIRootManage.AddChild(table._uiTable.gameObject, cell);
            UIActivityGiftCell giftCell = objCell.GetComponent<UIActivityGiftCell>();
            giftCell.Init(activity._cellList[index]);
            return giftCell;
        }

        return null;
    }

    public void OnChildCenter(GameObject obj)
    {
        // Objects without a gift cell component are ignored.
        UIActivityGiftCell giftCell = obj.GetComponent<UIActivityGiftCell>();
        if (null != giftCell)
        {
            PGActivityGiftInfo activity = Game.getGame()._playerInfo._activityInfo._giftInfo;

            _curCell = giftCell;

            UpdateUI();

            // Index is treated as one-based: the left arrow hides on the first pack and the right
            // arrow on the last. For example, with 4 packs, Index 4 shows only the left arrow.
            if (_curCell.Index > 1)
            {
                _btnLeft.SetActive(true);
            }
            else
            {
                _btnLeft.SetActive(false);
            }
            if (_curCell.Index < activity._cellList.Count)
            {
                _btnRight.SetActive(true);
            }
            else
            {
                _btnRight.SetActive(false);
            }
        }
    }

    public void ClickLeft()
    {
        // With a one-based Index, the current cell is _cellList[Index - 1] and its left neighbour
        // is at Index - 2; for example, Index 3 centers list position 1.
        int index = _curCell.Index - 1;
        index = index - 1;
        if (index >= 0 && index < _table._cellList.Count)
        {
            _tableCenter.CenterOn(_table._cellList[index].gameObject.transform, true);
        }
    }

    public void ClickRight()
    {
        // The +1 and -1 cancel, because the right neighbour of a one-based Index sits at list
        // position Index; for example, Index 3 centers _cellList[3].
        int index = _curCell.Index + 1;
        index = index - 1;
        if (index >= 0 && index < _table._cellList.Count)
        {
            _tableCenter.CenterOn(_table._cellList[index].gameObject.transform, true);
        }
    }

    public void ClickBuy()
    {
        int id = _curCell._info.id;
        PGActivityGiftInfo activity = Game.getGame()._playerInfo._activityInfo._giftInfo;
        // Looks up the entry by id in the activity data rather than using the cell, and stops if
        // it is missing or sold out.
        ixteTro.LimitActivityAwardInfo info = activity.FindInfo(id);
        if (null != info && info.buyNum < info.num)
        {
            // Without a manager, or when the diamond check fails, the click ends here.
            if (null == _rpgManage || !_rpgManage.CheckPlayerDiamond(info.price))
            {
                return;
            }

            if (info._awardType == ixteTro.ActivityAwardType.AwardNormal)
            {
                // Plain packs need a confirmation; when it is accepted, ClickBuyOk receives the id
                // passed here.
                WSMessageBox.DoModal(ClickBuyOk, id, Language.Get("提示"), Language.Get("是否花费{0}钻石购买礼包?", info.price.ToString()), Language.Get("购买"), null, true);
            }
            else if (info._awardType == ixteTro.ActivityAwardType.ChooseOne)
            {
                // Choose-one packs open an item picker over the center anchor, and the chosen item
                // comes back through OnBuyChooseOne.
                _curBuyId = id;
                GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Award_Select_Panel", ".prefab", typeof(GameObject), false);
                GameObject objPop = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj);
                UIAwardSelect awardSelect = objPop.GetComponent<UIAwardSelect>();
                if (null != awardSelect)
                {
                    awardSelect.InitWithItems(info.itemInfos, OnBuyChooseOne);
                }
            }
        }
    }

    void ClickBuyOk(int id, int btnIndex)
    {
        // Passes -1 as the item argument, where the choose-one path passes the picked item id.
        Game.getGame().SendActivityGiftBuy(id, -1);
    }

    void OnBuyChooseOne(int itemId)
    {
        Game.getGame().SendActivityGiftBuy(_curBuyId, itemId);
    }

    //关闭
    public void Close()
    {
        base.Close();

        PGResouceManage.Instance.DestroyRes(this.gameObject);
    }

    public void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);

        // Also stops the countdown, so UpdateTime does not keep running on a hidden panel.
        CancelInvoke("UpdateTime");
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        // Commands other than the two gift replies are ignored.
        CMD eCmd = (CMD)cmd;
        switch (eCmd)
        {
            case CMD.ACTIVITY_GIFT_INIT:
                {
                    ixteTro.ShowLimitActivityResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.ShowLimitActivityResponse>(Game.BytesToStream(data));
                    // State 0 means success; any other state shows the server message and closes
                    // the panel.
                    if (response.messageResponse.state == 0)
                    {
                        StartCoroutine(InitUI());
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                        Close();
                    }
                }
                break;
            case CMD.ACTIVITY_GIFT_BUY:
                {
                    ixteTro.BuyLimitActivityResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.BuyLimitActivityResponse>(Game.BytesToStream(data));
                    Game.DebugPort((CMD)cmd, response);
                    PGActivityGiftInfo activity = Game.getGame()._playerInfo._activityInfo._giftInfo;
                    if (response.messageResponse.state == 0)
                    {
                        ixteTro.LimitActivityAwardInfo info = activity.FindInfo(response.id);
                        // On success the purchase is applied locally: one more buy is counted, the
                        // price is taken from diamonds, items are added from the drop result and
                        // an award window is shown. The label and button are then refreshed.
                        info.buyNum++;

                        Game.getGame()._playerInfo._diamond -= info.price;

                        PlayerInfo playerInfo = Game.getGame()._playerInfo;
                        playerInfo.UpdateItemsByDropresult(response.dropResult, true);
                        Game.getGame().ShowAwardUI(Language.Get("限时礼包"), response.dropResult, null);

                        UpdateUI();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                }
                break;
        }
    }
}
