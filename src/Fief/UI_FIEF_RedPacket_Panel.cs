/*
 * Lists a city's red packets in a table, unrobbed ones first, and shows the detail of one packet
 * with a button to rob it. Init sorts and stores the list, then asks the server for the detail of
 * the packet at index 0. The reply arrives through OnReceiveEvent, which stores the detail and
 * fills the header labels. The rob button sends a rob request; its reply lowers the local rob
 * count, credits the player's stone, card-soul or diamond total, updates the rob log and re-sorts
 * the list. Replies are handled only while the panel is enabled, and InitUI must be called to
 * build the table.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UI_FIEF_RedPacket_Panel : MonoBehaviour,OWTableViewDelegate
{

    public OWTableView _tableView;
    public TweenScale _tweenScale;
    public UILabel _name;
    public UILabel _surplus;
    public UILabel[] _robList;
    public UILabel _robCount;

    public GameObject _btnRob;
    public UISprite _spIcon;
    public UISprite _rewardIcon;

    public Vector2 _CellSize;

    /// <summary>
    /// Replaced as a whole by each successful detail reply; rob replies then edit it in place.
    /// </summary>
    private ixteTro.RedPacketDetail _curRedPacketDetail = new ixteTro.RedPacketDetail();
    private ixteTro.CityRedPacketListResponse _redPacketList= new ixteTro.CityRedPacketListResponse();
    /// <summary>
    /// Rob attempts left, copied from the list response in Init and lowered by one per successful
    /// rob; RobRedPacket refuses to send when it is zero or below.
    /// </summary>
    private int _curRobCount;
    private WSSeedInfo _seedInfo;
    private OnDelegateWithNoArgs _callback;
    /// <summary>
    /// Background sprite of the highlighted cell, or null before any cell is picked.
    /// </summary>
    private GameObject _curSelectRedP;

    public void Init(ixteTro.CityRedPacketListResponse info,PGFiefItem curGainFief, OnDelegateWithNoArgs closeCallback)
    {
        WSUITools.GetOrAddUIButtonMessage(_btnRob, gameObject, "RobRedPacket");
        _callback = closeCallback;
      
        Game.getGame()._playerInfo._fiefInfo._isNewRed = false;
         
        // Sorts the caller's list in place with SortByRob, so packets not yet robbed come first
        // and index 0 is the one CheckDetail asks about.
        info.redPacketList.Sort(SortByRob);
       
        _redPacketList = info;
         
        _curRobCount = _redPacketList.robCount;
        _seedInfo = Game.getGame()._wsSeedInfoContainer.GetPrototypeByItemId(_curRedPacketDetail.seedId);

        // With no packets, no detail request is sent and the header labels keep their prefab
        // contents.
        if (_redPacketList.redPacketList.Count <= 0) return;
        CheckDetail();
    }

    public void InitUI()
    {
        _tableView.Init(this);
        _tableView.UpdateTable();
    }

    #region UITable
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        // Indices at or past the packet count get no cell.
        if (index < _redPacketList.redPacketList.Count)
            return EmptyCellInstance(table, index, _CellSize);
        return null;
    }

    OWTableViewCell EmptyCellInstance(OWTableView table, int index, Vector2 size)
    {
        EmptyCell emptyCell = WSTools.InstanceEmptyCell(table, index, size);
        // InstancePrefabCell is handed over as the builder for the real cell content at this
        // index.
        emptyCell.Init(InstancePrefabCell, _tableView, index);
        return emptyCell;
    }

    private void InstancePrefabCell(GameObject parent, int index)
    {
        GameObject goBagCell = _tableView.GetPrefab("/package_UI/Fief/UI_Fief_RedPacket_Cell", parent);
        var cs = goBagCell.GetComponent<UI_Fief_RedPacket_Cell>();
     
        // index must still be valid in redPacketList; each cell gets ChangeSelect as its callback.
        cs.Init(_redPacketList.redPacketList[index] ,ChangeSelect);
    }

    void ChangeSelect(GameObject background)
    {
        // Highlights the new background and restores the previous one to the plain sprite; picking
        // the same cell again changes nothing. Only the highlight moves: the detail shown stays
        // the one fetched for index 0.
        if (background!=_curSelectRedP)
        {
            background.GetComponent<UISprite>().spriteName = "sp_huodongbg2";

            if (_curSelectRedP != null)
            {
                _curSelectRedP.GetComponent<UISprite>().spriteName = "bg_white";
            }

            _curSelectRedP = background;
        }
    }

    #endregion

    private void CheckDetail()
    {     
        ixteTro.CheckRedPacketDetailRequest req = new ixteTro.CheckRedPacketDetailRequest();
        // Always asks for the first packet in the sorted list, identified by owner role id and
        // packet id.
        req.roleId = _redPacketList.redPacketList[0].roleId;
        req.redPacketID = _redPacketList.redPacketList[0].redPacketID;
        System.IO.Stream stream = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize(stream, req);
        // Rewinds the stream so Send reads the serialized request from its start.
        stream.Seek(0, System.IO.SeekOrigin.Begin);
        Game.getGame().Send(7012, stream, true);

    }


    public void OnEnable()
    {
        // Paired with OnDisable, so replies are handled only while the panel is active and the
        // delegate does not stay registered after it is hidden or destroyed.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.FIEF_CHACK_PACKET_DETAIL:
                ixteTro.CheckRedPacketDetailResponse detailRes = ProtoBuf.Serializer.Deserialize<ixteTro.CheckRedPacketDetailResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.FIEF_CHACK_PACKET_DETAIL, detailRes, 1);
                // State 0 means success; any other state shows the server's message and leaves the
                // current detail unchanged.
                if (detailRes.messageResponse.state == 0)
                {
                    _curRedPacketDetail = detailRes.redPacketDetail;
                    _seedInfo = Game.getGame()._wsSeedInfoContainer.GetPrototypeByItemId(_curRedPacketDetail.seedId);
                   UpdateRedPackedUI();
                }
                else
                {
                    WSMessageDlg.DoModal(detailRes.messageResponse.msg, true);
                }
                break;
            case CMD.FIEF_ROB_PACKET:
                ixteTro.CityRobRedPacketResponse robRes = ProtoBuf.Serializer.Deserialize<ixteTro.CityRobRedPacketResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.FIEF_ROB_PACKET, robRes, 1);
                if (robRes.messageResponse.state == 0)
                {
                    // Marks the detail robbed before RobUpdate redraws, so the button turns grey
                    // and the packet icon is swapped.
                    _curRedPacketDetail.isRob = true;
                    _seedInfo = Game.getGame()._wsSeedInfoContainer.GetPrototypeByItemId(_curRedPacketDetail.seedId);

                    RobUpdate(robRes.robValue);

                    // Credits the robbed amount locally according to the seed type; any other type
                    // is not credited here.
                    if (_seedInfo._type == WSSeedType.STONE)
                    {
                        Game.getGame()._playerInfo.UpdatePlayerItem(_seedInfo._gainItemId, robRes.robValue);
                    }
                    else if (_seedInfo._type == WSSeedType.CARD_SOUL)
                    {
                        Game.getGame()._playerInfo._cardSoul += robRes.robValue;
                    }
                    else if (_seedInfo._type == WSSeedType.DIAMOND)
                    {
                        Game.getGame()._playerInfo._diamond += robRes.robValue;
                    }

                    // The amount and the seed's result name are joined into one argument, e.g. 12
                    // followed directly by that name.
                    string str = Language.Get("恭喜你抢得{0}", robRes.robValue + _seedInfo._resultName);
                    WSMessageBox.DoModal(null, 0, Language.Get("提示"), str, Language.Get("关闭"), null, false);
                    // Also flags the matching entry in the packet list so it sorts behind the
                    // unrobbed ones.
                    UpdateRedList(robRes.redPacketID);
                }
                else
                {
                    WSMessageDlg.DoModal(robRes.messageResponse.msg, true);
                }
                break;
        }
    }
    void UpdateRedList(int redID)
    {
        // Stops at the first matching id; if none match, the list is still re-sorted and the table
        // redrawn.
        for (int i = 0; i < _redPacketList.redPacketList.Count; i++)
        {
            if (_redPacketList.redPacketList[i].redPacketID == redID)
            {
                _redPacketList.redPacketList[i].isRob = true;
                break;
            }
        }
        _redPacketList.redPacketList.Sort(SortByRob);
        _tableView.UpdateTable();
    }
    void UpdateRedPackedUI()
    {
        _name.text = _seedInfo._name;
        _surplus.text = string.Format("{0}/{1}",_curRedPacketDetail.surplusCount, _curRedPacketDetail.maxCount);
        _rewardIcon.spriteName = _seedInfo._resultSpriteName;
        for (int i = 0; i < _robList.Length; i++)
        {
            // Labels beyond the number of records are cleared, e.g. with 5 labels and 3 records,
            // labels 3 and 4 become empty.
            if (i > _curRedPacketDetail.robList.Count - 1)
            {
                _robList[i].text = string.Empty;
            }
            else
            {
                string name=  _curRedPacketDetail.robList[i].roleName;

                // The player's own entries show the localized word for "me" instead of the
                // nickname.
                if (_curRedPacketDetail.robList[i].roleName.CompareTo(Game.getGame()._playerInfo._nickName) == 0)
                {
                    name=Language.Get("我");
                }
                _robList[i].text = Language.Get("{0}抢走了 {1} {2}", name, _curRedPacketDetail.robList[i].robNum, _seedInfo._gainItemInfo._name);
            }
        }

        _robCount.text = _curRobCount.ToString();

        // A robbed packet greys the rob button and swaps the packet icon; otherwise both are
        // restored.
        if (_curRedPacketDetail.isRob)
        {
            NGUITools.SetGrey(_btnRob, true, true);
            _spIcon.spriteName = "hongbaokai";
        }
        else 
        {
            NGUITools.SetGrey(_btnRob, false, true);
            _spIcon.spriteName = "hongbaoguan";
        }
    }

    void RobRedPacket()
    {
        // Checked first, so a robbed packet never reaches the count check or sends a request.
        if (_curRedPacketDetail.isRob == true)
        {
            WSMessageDlg.DoModal(Language.Get("已经抢过了!"), true);
            return;
        }

        PlayerInfo playerInfo=Game.getGame()._playerInfo;
        WSVIPInfoContainer vipInfoContainer = Game.getGame()._wsVipInfoContainer;
        WSVIPInfo vipInfoCur = vipInfoContainer.GetPrototype(playerInfo._VIP);
        // The last prototype in the list is taken as the highest VIP level.
        WSVIPInfo vipInfoMax = vipInfoContainer._prototypeList[vipInfoContainer._prototypeList.Count-1];
        if (_curRobCount <= 0)
        {
            // Out of attempts: at or above that top level the player is told to come back
            // tomorrow; below it, the box offers the VIP privileges page through BuyCountConfirm.
            if (playerInfo._VIP >= vipInfoMax._level)
            {
                WSMessageBox.DoModal(null, 0, Language.Get("提示"), Language.Get("今天的次数已用完，明天再来吧"), Language.Get("确定"), null, false);
            }
            else
            {
                WSMessageBox.DoModal(BuyCountConfirm, 1, Language.Get("次数不足"), Language.Get("升级VIP等级，可以获得更多的次数"),Language.Get("查看特权"), Language.Get("取消"), false);
            }
            return;
        }

        ixteTro.CityRobRedPacketRequest req = new ixteTro.CityRobRedPacketRequest();
        req.roleId = _curRedPacketDetail.roleId;
        req.redPacketID = _curRedPacketDetail.RedPacketID;

        System.IO.Stream stream = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize(stream, req);
        stream.Seek(0, System.IO.SeekOrigin.Begin);
        Game.getGame().Send(7013, stream, true);
        
    }

    void BuyCountConfirm(int m,int btnIndex)
    {
        // The VIP page opens only when m matches the 1 passed to DoModal in RobRedPacket and
        // btnIndex is 1.
        if (btnIndex == 1 && m == 1)
        {
            Game.getGame()._rpgDelegate.OpenPage(UIPageName.VIPIntro, 2, null);//跳转到VIP界面
        }
    }

    void RobUpdate(int robValue)
    {
        // Local bookkeeping that mirrors the server's result without asking for the detail again.
        _curRobCount--;
        _curRedPacketDetail.surplusCount -= robValue;

        ixteTro.RedPacketRobRecord record = new ixteTro.RedPacketRobRecord();
        record.roleName = Language.Get("我");
        record.robNum = robValue;
        _curRedPacketDetail.robList.Add(record);

        // Drops the oldest records until the log fits the labels; e.g. 5 labels and 6 records
        // removes index 0 once.
        while (true)
        {
            if (_curRedPacketDetail.robList.Count > _robList.Length)
            {
                _curRedPacketDetail.robList.RemoveAt(0);
            }
            else
            {
                break;
            }
        }
        UpdateRedPackedUI();
    }
    public void Close()
    {
        // The callback runs at once, before the 0.3 second close tween finishes and the object is
        // destroyed.
        _callback();
        StartCoroutine(CloseViewDelay());
    }

    IEnumerator CloseViewDelay()
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        GameObject.Destroy(gameObject);
    }
    int SortByRob(ixteTro.RedPacketInfo a, ixteTro.RedPacketInfo b)
    {
        // false sorts before true, so unrobbed packets come first; List.Sort is not stable, so
        // order among equal entries may change.
        return a.isRob.CompareTo(b.isRob);
    }
} 
