/*
 * Recycling panel with three tabs: generals, general chips and equipment. Switching tabs clears
 * every selection and rebuilds the upper table. Clicks on upper cells update the selection and
 * recompute a preview of returned items, which the lower table lists. Sure asks for confirmation,
 * and the message box callback serializes and sends the matching request. While the panel is
 * enabled, OnReceiveEvent applies successful responses to the local PlayerInfo, asks the server
 * for refreshed money and item counts, and re-runs SwitchTag on the current tab.
 */
using UnityEngine;
using System.Collections.Generic;
using ixteTro;

public class UIReconverPanel : UIBase, OWTableViewDelegate
{
    public GameObject _btnClose;
    public GameObject _btnSure;
    public GameObject _btnStore;
    public OWTableView _upTableView;
    public OWTableView _downTableView;
    public UIReconverGeneralsChip _reconverGeneralsChip;
    public UILabel _tips;

    /// <summary>
    /// Values are passed as userData to the confirmation box and cast back in MessageBoxCallback.
    /// </summary>
    public enum TAG : int
    {
        Generals = 1,
        GeneralsChip = 2,
        Equip = 3,
    }
    public GameObject _btnGenerals;
    public GameObject _btnGeneralsChip;
    public GameObject _btnEquip;
    /// <summary>
    /// Tab button currently shown as selected, deselected on the next ClickTag.
    /// </summary>
    private GameObject _lastSender;

    /// <summary>
    /// Rows of the upper table on the chip and equipment tabs; empty on the generals tab.
    /// </summary>
    private List<CItem> _infoList = new List<CItem>();
    /// <summary>
    /// Equipment can be toggled in and out here; on the chip tab it holds at most one item.
    /// </summary>
    private List<CItem> _selecledItems = new List<CItem>();
    /// <summary>
    /// Preview of returned items, item id to total count; the lower table's rows come from its
    /// keys.
    /// </summary>
    private Dictionary<int, int> _itemIdDictonary = new Dictionary<int, int>();
    private List<GeneralInfo> _generalsList = new List<GeneralInfo>();
    /// <summary>
    /// Ids of the generals toggled for decomposition; the generals tab uses this instead of
    /// _selecledItems.
    /// </summary>
    private List<long> _generalsIds = new List<long>();
    private TAG _curTag = TAG.Generals;

    public UIReconverPanel() { }

    void Start()
    {
    }

    /// <summary>
    /// Notifies the optional _fc callback with 0 before the base close and removal from the UI
    /// root.
    /// </summary>
    void Close()
    {
		if (_fc != null)
		{
			_fc (0);
		}
        base.Close();
        UIRootManage.DelChild(gameObject);
    }

    private RPGManage _rpgDelegate = null;
	private OnDelegateWithInt _fc = null;

    /// <summary>
    /// Both tables are given this panel as delegate before ClickTag, because SwitchTag calls
    /// UpdateTable on them; an unrecognized t falls back to the generals tab.
    /// </summary>
    public void Init(int tag, OnDelegateWithInt closedel, RPGManage rpg, TAG t, OnDelegateWithInt fc = null)
    {
        InitBase(tag, closedel);
        _rpgDelegate = rpg;
		_fc = fc;

        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
        WSUITools.GetOrAddUIButtonMessage(_btnSure, gameObject, "Sure");
        WSUITools.GetOrAddUIButtonMessage(_btnStore, gameObject, "Store");
        WSUITools.GetOrAddUIButtonMessage(_btnGenerals, gameObject, "ClickTag");
        WSUITools.GetOrAddUIButtonMessage(_btnGeneralsChip, gameObject, "ClickTag");
        WSUITools.GetOrAddUIButtonMessage(_btnEquip, gameObject, "ClickTag");

        _upTableView.Init(this);
        _downTableView.Init(this);
        if(t == TAG.Generals)
        {
            ClickTag(_btnGenerals);
        }
        else if(t == TAG.GeneralsChip)
        {
            ClickTag(_btnGeneralsChip);
        }
        else if(t == TAG.Equip)
        {
            ClickTag(_btnEquip);
        }
        else
        {
            ClickTag(_btnGenerals);
        }
    }

    //响应Tag事件
    private void ClickTag(GameObject sender)
    {
        // The new tab button is selected before the previous one is deselected.
        UIButtonSelect b = sender.GetComponent<UIButtonSelect>();
        if (b != null) { b.Select = true; }
        if(_lastSender != null)
        {
            b = _lastSender.GetComponent<UIButtonSelect>();
            if (b != null) { b.Select = false; }
        }
        _lastSender = sender;

        if (sender == _btnGenerals)
        {
            SwitchTag(TAG.Generals);
        }
        else if (sender == _btnGeneralsChip)
        {
            SwitchTag(TAG.GeneralsChip);
        }
        else if (sender == _btnEquip)
        {
            SwitchTag(TAG.Equip);
        }
        else
        {
            SwitchTag(TAG.Generals);
        }
    }

    //切换页面
    private void SwitchTag(TAG tag)
    {
        // Clears all lists, selections and the preview so nothing from the previous tab is left;
        // also re-run after each successful server response to rebuild from updated player data.
        _curTag = tag;
        _infoList.Clear();
        _selecledItems.Clear();
        _generalsList.Clear();
        _generalsIds.Clear();
        _itemIdDictonary.Clear();
        _tips.text = string.Empty;

        PlayerInfo pInfo = Game.getGame()._playerInfo;
        switch (tag)
        {
            case TAG.Generals:
                NGUITools.SetActive(_reconverGeneralsChip.gameObject, false);
				NGUITools.SetActive(_downTableView.gameObject, true);
                List<GeneralInfo> g = pInfo.GetOrderlyGeneralsList(ArmyType.ARMY_TYPE_ALL, true, false);//获取不可上阵的武将列表
                // Only _generalsList is filled here, so ConfigCellAtTable's _infoList branch never
                // matches on this tab.
                _generalsList.AddRange(g.GetRange(0,g.Count));
                _upTableView.UpdateTable();
                if(_generalsList.Count < 1)
                {
                    _tips.text = Language.Get("上阵的武将不能分解");
                }
                break;
            case TAG.GeneralsChip:
                NGUITools.SetActive(_downTableView.gameObject, false);
                List<CItem> itempList = pInfo.GetPlayerItemList();
                foreach (CItem i in itempList)
                {
                    if (i._itemType == ItemType.generalChip)
                    {
                        _infoList.Add(i);
                    }
                }
                _upTableView.UpdateTable();
				if(_infoList.Count < 1)
                {
                    _tips.text = Language.Get("没有可回收的武将碎片");
                    NGUITools.SetActive(_reconverGeneralsChip.gameObject, false);
                }
				else
				{
					NGUITools.SetActive(_reconverGeneralsChip.gameObject, true);
					// The first chip is selected and its cell highlighted right away; this reads
					// _cellList[0], so it relies on UpdateTable having created the cells.
					ClickCallback(_infoList[0]);
					ClickCallbackWithGo(_upTableView._cellList[0].gameObject);
				}
                break;
            case TAG.Equip:
                NGUITools.SetActive(_reconverGeneralsChip.gameObject, false);
				NGUITools.SetActive(_downTableView.gameObject, true);
                List<CEquipInfo> equipList = pInfo.GetPlayerEquipList();
                foreach(CEquipInfo equip in equipList)
                {
                    // Equipment with a position above 0 is left out; only items at position 0 or
                    // below can be recycled.
                    if(equip._equipPosition > 0)
                    {
                        continue;
                    }
                    _infoList.Add(equip);
                }
                _upTableView.UpdateTable();
                if (_infoList.Count < 1)
                {
                    _tips.text = Language.Get("没有可回收的装备");
                }
                break;
            default:break;
        }
        // The preview was just cleared, so the lower table shows no rows until a selection is
        // made.
        _downTableView.UpdateTable();
    }


    #region OWTableView methed

    /// <summary>
    /// The upper table checks _infoList before _generalsList; only one is filled after SwitchTag,
    /// so the tab decides which cell kind is built. Lower rows map an index to the key at that
    /// position in the dictionary's enumeration, and the key list is rebuilt for every cell.
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if(table == _upTableView && index < _infoList.Count)
        {
            GameObject ep = (GameObject)PGResouceManage.Instance.InstantiateRes(@"/package_UI/Package/UIReconverCell", ".prefab", typeof(GameObject), false);
            GameObject go = UIRootManage.AddChild(table._uiTable.gameObject, ep, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            UIReconverCell cell = go.GetComponent<UIReconverCell>();
            cell.UpdateInfo(_infoList[index], index ,_curTag ,  ClickCallback,ClickCallbackWithGo);
            return cell;
        }
        else if(table == _upTableView && index < _generalsList.Count)
        {
            GameObject ep = (GameObject)PGResouceManage.Instance.InstantiateRes(@"/package_UI/Package/UIReconverCell", ".prefab", typeof(GameObject), false);
            GameObject go = UIRootManage.AddChild(table._uiTable.gameObject, ep, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            UIReconverCell cell = go.GetComponent<UIReconverCell>();
            cell.UpdateInfo(_generalsList[index], _curTag, ClickCallbackWithLong);
            return cell;
        }
        else if(table == _downTableView && index < _itemIdDictonary.Count)
        {
            GameObject ep = (GameObject)PGResouceManage.Instance.InstantiateRes(@"/package_UI/Package/UIReconverCell", ".prefab", typeof(GameObject), false);
            GameObject go = UIRootManage.AddChild(table._uiTable.gameObject, ep, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            UIReconverCell cell = go.GetComponent<UIReconverCell>();
            List<int> _keyList = new List<int>();
            foreach (int k in _itemIdDictonary.Keys)
            {
                _keyList.Add(k);
            }
            cell.UpdateInfo(_keyList[index], _itemIdDictonary[_keyList[index]]);
            return cell;
        }
        return null;
    }

    /// <summary>
    /// On the equipment tab a click toggles the item and rebuilds the whole preview from the
    /// current selection. Soul becomes the gold item, refine stone the refine item, and exp becomes
    /// books. Two items with soul 100 and 50 and refine 3 give {gold: 150, refine: 3}. On the chip
    /// tab the selection is replaced by this one item.
    /// </summary>
    private void ClickCallback(CItem item)
    {
        if (_curTag == TAG.Equip)
        {
            if(_selecledItems.Contains(item))
            {
                _selecledItems.Remove(item);
            }
            else
            {
                _selecledItems.Add(item);
            }
            CEquipInfo.Stuff s = new CEquipInfo.Stuff();
            // The cast holds because on this tab _selecledItems is only filled from _infoList,
            // which holds CEquipInfo entries.
            foreach (CEquipInfo equip in _selecledItems)
            {
                CEquipInfo.Stuff temp = equip.ReconverStuff();
                s._soul += temp._soul;
                s._exp += temp._exp;
                s._refineStone += temp._refineStone;
            }
            _itemIdDictonary.Clear();
            if (s._soul > 0)
            {
                AddItemToDictonary(Game.getGame()._config.goldItemId, s._soul, _itemIdDictonary);
            }
            if (s._refineStone > 0)
            {
                AddItemToDictonary(Game.getGame()._config.refineImteId, s._refineStone, _itemIdDictonary);
            }
            if (s._exp > 0)
            {
                Dictionary<int, int> d = GetExpBook(s._exp);
                foreach (KeyValuePair<int, int> kv in d)
                {
                    AddItemToDictonary(kv.Key, kv.Value, _itemIdDictonary);
                }
            }
            _downTableView.UpdateTable();
        }
        if(_curTag == TAG.GeneralsChip)
        {
            _selecledItems.Clear();
            _selecledItems.Add(item);
            _reconverGeneralsChip.UpdateInfo(item);
        }
    }

    /// <summary>
    /// Hides the _sign of every upper cell and then shows it on the sender, so only one cell stays
    /// highlighted.
    /// </summary>
    private void ClickCallbackWithGo(GameObject sender)
    {
        foreach (OWTableViewCell c in _upTableView._cellList)
        {
            GameObject g = c.gameObject;
            UIReconverCell cell = g.GetComponent<UIReconverCell>();
            NGUITools.SetActive(cell._sign, false);
        }
        UIReconverCell cc = sender.GetComponent<UIReconverCell>();
        NGUITools.SetActive(cc._sign, true);
    }

    /// <summary>
    /// Toggles the general id, then rebuilds the preview from all selected generals, adding each
    /// one's money as the gold item and each item from its decompose value.
    /// </summary>
    private void ClickCallbackWithLong(long gid)
    {
            if (_generalsIds.Contains(gid))
            {
                _generalsIds.Remove(gid);
            }
            else
            {
                _generalsIds.Add(gid);
            }
            _itemIdDictonary.Clear();
            PlayerInfo pInfo = Game.getGame()._playerInfo;
            foreach (long id in _generalsIds)
            {
                GeneralInfo g = pInfo.GetGeneralWithGID(id);
                GeneralInfo.Reconver d = g.GetDecomposeValue();
                AddItemToDictonary(Game.getGame()._config.goldItemId, d.money, _itemIdDictonary);
                Dictionary<int, int> itemDict = d.GetItemDictionay();
                foreach(KeyValuePair<int,int> kv in itemDict)
                {
                    AddItemToDictonary(kv.Key, kv.Value, _itemIdDictonary);
                }
            }
            _downTableView.UpdateTable();
    }

    #endregion

    #region Send

    //确定按钮
    private void Sure()
    {
        if (_curTag == TAG.Equip)
        {
            if(_selecledItems.Count < 1)
            {
                return;
            }
            string s = Language.Get("是否要回收选中的装备?");
            WSMessageBox.DoModal(MessageBoxCallback, (int)_curTag, Language.Get("提示"), s, Language.Get("确定"), Language.Get("取消"), false);

        }
        else if (_curTag == TAG.GeneralsChip)
        {
            if (_selecledItems.Count < 1)
            {
                return;
            }
            string s = Language.Get("是否要回收选中的武将碎片?");
            WSMessageBox.DoModal(MessageBoxCallback, (int)_curTag, Language.Get("提示"), s, Language.Get("确定"), Language.Get("取消"), false);
        }
        else if(_curTag == TAG.Generals)
        {
            if(_generalsIds.Count < 1)
            {
                return;
            }
            string s = Language.Get("是否要回收选中的武将?");
            WSMessageBox.DoModal(MessageBoxCallback, (int)_curTag, Language.Get("提示"), s, Language.Get("确定"), Language.Get("取消"), false);
        }
    }

    private Dictionary<int, int> GetItemSet(int refineStone, int exp)
    {
        Dictionary<int, int> resultSet = new Dictionary<int, int>();
        return resultSet;
    }

    //生成道具字典
    private void AddItemToDictonary(int itemId, int num, Dictionary<int, int> dict)
    {
        if(num < 1)
        {
            return;
        }
        int count;
        if (dict.TryGetValue(itemId, out count))
        {
            dict.Remove(itemId);
            dict.Add(itemId , count + num);
        }
        else
        {
            dict.Add(itemId , num);
        }
    }

    //根据经验获取经验书
    private Dictionary<int,int> GetExpBook(int exp)
    {
        Dictionary<int, int> result = new Dictionary<int, int>();
        WSEquipExpBookContainer con = Game.getGame()._wsEquipExpBookContainer; 
        WSEquipExpBookInfo bookInfo = con._prototypeList[con._prototypeList.Count - 1];
        if(exp >= bookInfo._exp)
        {
            int num = exp / bookInfo._exp;
            exp -= num * bookInfo._exp ;
            result.Add(bookInfo._itemId , num);
        }
        bookInfo = con._prototypeList[0];
        if (exp >= bookInfo._exp)
        {
            int num = exp / bookInfo._exp;
            exp -= num * bookInfo._exp;
            result.Add(bookInfo._itemId, num);
        }
        return result;
    }

    //Wsbox回调
    public void MessageBoxCallback(int userData, int btIndex)
    {
        if (btIndex != 1)
        {
            return;
        }
        switch((TAG)userData)
        {
            case TAG.Equip:
                List<long> itemids = new List<long>();
                foreach (CEquipInfo i in _selecledItems)
                {
                    itemids.Add(i._id);
                }
                SendEquipReconverRequest(itemids);
                break;
            case TAG.GeneralsChip:
                SendGeneralsChipReconverRequest(_selecledItems[0]._itemId, _reconverGeneralsChip._selectedCount);
                break;
            case TAG.Generals:
                SendDecompose(_generalsIds);
                break;
            default:break;
        }
    }

    //发送装备回收消息
    public void SendEquipReconverRequest(List<long> itemids)
    {
        global::ixteTro.EquipReconverRequest e = new global::ixteTro.EquipReconverRequest();
        e.equipIds.AddRange(itemids.GetRange(0, itemids.Count));
        System.IO.Stream s = new System.IO.MemoryStream();
        global::ProtoBuf.Serializer.Serialize<global::ixteTro.EquipReconverRequest>(s, e);
        s.Seek(0, System.IO.SeekOrigin.Begin);
        Game.getGame().Send(4012, s, true);
    }

    //发送武将碎片回收消息
    public void SendGeneralsChipReconverRequest(int itemId , int count)
    {
        global::ixteTro.GeneralsChipReconverRequest r = new global::ixteTro.GeneralsChipReconverRequest();
        r.itemId = itemId;
        r.count = count;
        System.IO.Stream s = new System.IO.MemoryStream();
        global::ProtoBuf.Serializer.Serialize<global::ixteTro.GeneralsChipReconverRequest>(s, r);
        s.Seek(0, System.IO.SeekOrigin.Begin);
        Game.getGame().Send(4013, s, true);
    }

    //发送武将分解消息
    public void SendDecompose(List<long> list)
    {
        global::ixteTro.OfficerResolveRequest r = new global::ixteTro.OfficerResolveRequest();
        r.officerId.AddRange(list.GetRange(0, list.Count));
        System.IO.Stream s = new System.IO.MemoryStream();
        global::ProtoBuf.Serializer.Serialize<global::ixteTro.OfficerResolveRequest>(s, r);
        s.Seek(0, System.IO.SeekOrigin.Begin);
        Game.getGame().Send(3006, s, true);
    }

    #endregion

    #region Receive

    /// <summary>
    /// The response handler is registered only while the panel is enabled, so responses arriving
    /// while it is disabled are not handled here.
    /// </summary>
    public void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    /// <summary>
    /// Messages are handled as successful when state is 0; otherwise the server's message is shown
    /// and local data is left alone.
    /// </summary>
    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.CMD_EQUIP_RECONVER:
                EquipReconverResponse eres = global::ProtoBuf.Serializer.Deserialize<EquipReconverResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.CMD_EQUIP_RECONVER, eres, 1);
                if (eres.messageResponse.state == 0)
                {
                    PlayerInfo pInfo = Game.getGame()._playerInfo;
                    foreach(long id in eres.equipIds)
                    {
                        pInfo.RemovePlayerEquip(id);
                    }
                    Game.getGame().SendRequestPlayerMoney(true);

                    // Requests fresh counts for the same two book items and the refine item that
                    // the equipment preview can produce.
                    WSEquipExpBookContainer con = Game.getGame()._wsEquipExpBookContainer;
                    WSEquipExpBookInfo bookInfo = con._prototypeList[con._prototypeList.Count - 1];
                    Game.getGame().SendRequestCheckOneItem(bookInfo._itemId);
                    bookInfo = con._prototypeList[0];
                    Game.getGame().SendRequestCheckOneItem(bookInfo._itemId);

                    Game.getGame().SendRequestCheckOneItem(Game.getGame()._config.refineImteId);
                    SwitchTag(_curTag);
                }
                else
                {
                    WSMessageDlg.DoModal(eres.messageResponse.msg, true);
                }
                break;
            case CMD.CMD_GENERALS_CHIP_RECONVER:
                GeneralsChipReconverResponse gres = global::ProtoBuf.Serializer.Deserialize<GeneralsChipReconverResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.CMD_GENERALS_CHIP_RECONVER, gres, 1);
                if (gres.messageResponse.state == 0)
                {
                    PlayerInfo pInfo = Game.getGame()._playerInfo;
                    // Removes the recycled count of the chip from the local inventory.
                    pInfo.RemovePlayerItem(gres.itemId, gres.count, false);
                    Game.getGame().SendRequestPlayerMoney(true);
                    SwitchTag(_curTag);
                }
                else
                {
                    WSMessageDlg.DoModal(gres.messageResponse.msg, true);
                }
                break;
            case CMD.CMD_GENERAL_RESOLVE:
                OfficerResolveResponse ores = global::ProtoBuf.Serializer.Deserialize<OfficerResolveResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.CMD_GENERAL_RESOLVE, ores, 1);
                if (ores.messageResponse.state == 0)
                {
                    PlayerInfo pInfo = Game.getGame()._playerInfo;
                    foreach(long gid in ores.officerId)
                    {
                        // Each general's decompose items are added locally before the general is
                        // removed, so GetDecomposeValue is read while the general is still in the
                        // list; money is refreshed from the server.
                        GeneralInfo g = pInfo.GetGeneralWithGID(gid);
                        GeneralInfo.Reconver d = g.GetDecomposeValue();
                        Dictionary<int, int> itemDict = d.GetItemDictionay();
                        foreach (KeyValuePair<int, int> kv in itemDict)
                        {
                            pInfo.UpdatePlayerItem(kv.Key, kv.Value);
                        }
                        pInfo._generalList.Remove(g);
                    }
                    Game.getGame().SendRequestPlayerMoney(true);
                    SwitchTag(_curTag);
                }
                else
                {
                    WSMessageDlg.DoModal(ores.messageResponse.msg, true);
                }
                break;
            default:break;
        }
    }
    #endregion


    /// <summary>
    /// Opens the store page through the RPGManage passed to Init.
    /// </summary>
    private void Store()
    {
        _rpgDelegate.OpenPage(UIPageName.Store, 7);
    }
}
