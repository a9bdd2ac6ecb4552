/*
 * Shows the mine point rankings for one of three mines and switches between the society list and
 * the player list. The mine switch sends one rank request for each newly chosen mine. The
 * MINE_RANK reply fills both lists, sorted by order, along with the viewer's own rank and points,
 * and SetView then refreshes the header and the table. The second switch only changes which list
 * is shown and sends no request; the table pulls its rows through ConfigCellAtTable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;  
using UnityEngine;

public class UIMineRankPanel : MonoBehaviour, OWTableViewDelegate {

    public OWTableView _tableView;
    public UITAGSwitch _mineSwitch;
    public UITAGSwitch _tagSwitch;
    public UILabel _labelSelfRank;
    public UILabel _labelSelfPoint;

    private List<ixteTro.MineRankSocieytInfo> _societyList = new List<ixteTro.MineRankSocieytInfo>();
    private List<ixteTro.MineRankInfo> _playerList = new List<ixteTro.MineRankInfo>();

    private int _societyOrder;
    private int _societyPoint;

    private int _playerOrder;
    private int _playerPoint;

    /// <summary>
    /// Both stay -1 until their switch reports. While _rankTag is -1, SetView sets no header text
    /// and ConfigCellAtTable builds no rows.
    /// </summary>
    private int _rankTag = -1;
    private int _mineTag = -1;

    public void Close() {
        UIRootManage.DelChild(gameObject);
    }

    public void Init(UIMinePanel.TAG mineId) {
        // The mine switch starts on the mine passed in from UIMinePanel, and the list switch
        // starts on 0, the society list.
        _tableView.Init(this);

        List<int> indexList = new List<int>{};

        indexList.Clear();
        indexList.Add((int)UIMinePanel.TAG.Money);
        indexList.Add((int)UIMinePanel.TAG.Diamond);
        indexList.Add((int)UIMinePanel.TAG.Chip);
        _mineSwitch.Init(MineSwitchCallback, indexList, (int)mineId);

        indexList.Clear();
        indexList.Add(0);
        indexList.Add(1);
        _tagSwitch.Init(TagSwitchCallback, indexList, 0);
    }

    private void MineSwitchCallback(int n) {
        // Picking the mine that is already shown sends nothing.
        if (_mineTag == n) {
            return;
        }

        _mineTag = n;
        SendRequestMinePointRank(n);
    }

    private void TagSwitchCallback(int n) {
        _rankTag = n;
        SetView();
    }

    private void SetView() {

        if (_rankTag == 0) {
            _labelSelfRank.text = Language.Get("我的军团排名:{0}", _societyOrder);
            _labelSelfPoint.text = Language.Get("我的军团积分:{0}", _societyPoint);
        } else if (_rankTag == 1) {
            _labelSelfRank.text = Language.Get("我的排名:{0}", _playerOrder);
            _labelSelfPoint.text = Language.Get("我的积分:{0}", _playerPoint);
        }

        _tableView.UpdateTable();
    }

    /// <summary>
    /// Both lists use the same cell prefab, and the SetView overload chosen by the entry type
    /// decides the layout. An index past the current list, or an unset tag, returns null.
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index) {
        
        if (_rankTag == 1 && index < _playerList.Count) {

            GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Mine/UIMineRankCell2", ".prefab", typeof(GameObject));
            
            GameObject uiObj = UIRootManage.AddChild(table._uiTable.gameObject, obj);
            
            UIMineRankCell ui = uiObj.GetComponent<UIMineRankCell>();
            ui.SetView(_playerList[index]);

            return ui;

        } else if (_rankTag == 0 && index < _societyList.Count) {

            GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Mine/UIMineRankCell2", ".prefab", typeof(GameObject));
            
            GameObject uiObj = UIRootManage.AddChild(table._uiTable.gameObject, obj);
            
            UIMineRankCell ui = uiObj.GetComponent<UIMineRankCell>();
            ui.SetView(_societyList[index]);

            return ui;
        }

        return null;
    }

    public void SendRequestMinePointRank(int mineId) {
        ixteTro.MinePointRankRequest message = new ixteTro.MinePointRankRequest();
        
        message.id = mineId;
        
        MemoryStream tream = new MemoryStream();
        Serializer.Serialize(tream, message);
        tream.Seek(0L, SeekOrigin.Begin);
        
        Game.getGame().Send(27020, tream, true);
    }

    public void OnEnable() {
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }
    public void OnDisable() {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }
    public void OnReceiveEvent(int cmd, byte[] data) {

        switch ((CMD)cmd) {

        case CMD.MINE_RANK: {
            ixteTro.MinePointRankResponse response = Serializer.Deserialize<ixteTro.MinePointRankResponse>(Game.BytesToStream(data));
            Game.DebugPort((CMD)cmd, response, 1);

            // Each list is a GetRange copy, sorted ascending by order so that row index follows
            // rank. For example, orders 3, 1, 2 become 1, 2, 3.
            if (response.messageResponse.state == 0) {

                _societyList.Clear();
                _societyList.AddRange(response.societyList.GetRange(0, response.societyList.Count));
                _societyList.Sort(Sort);
                _societyOrder = response.societyOrder;
                _societyPoint = response.societyPoint;

                _playerList.Clear();
                _playerList.AddRange(response.roleList.GetRange(0, response.roleList.Count));
                _playerList.Sort(Sort);
                _playerOrder = response.roleOrder;
                _playerPoint = response.rolePoint;

                SetView();
                
            } else {
                WSMessageDlg.DoModal(response.messageResponse.msg, true);
            }
        }
            break;

        }
    }

    /// <summary>
    /// Sorts ascending by order. The two overloads differ only in the entry type they compare.
    /// </summary>
    private int Sort(ixteTro.MineRankSocieytInfo a, ixteTro.MineRankSocieytInfo b) {
        return a.order.CompareTo(b.order);
    }

    private int Sort(ixteTro.MineRankInfo a, ixteTro.MineRankInfo b) {
        return a.order.CompareTo(b.order);
    }
}
