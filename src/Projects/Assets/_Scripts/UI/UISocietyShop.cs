/*
 * Society shop window with two tabs. The sell tab lists items the player buys with personal
 * contribution. The import tab lists, per import area, items the society stocks with society
 * contribution. Init requests shop data, and the init answer selects the sell tab through
 * SwitchTag. Clicking an item runs checks, opens an amount chooser capped at the allowed maximum,
 * and on confirm sends a buy or import request. Answers arrive in OnReceiveEvent only while the
 * window is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UISocietyShop : MonoBehaviour, OWTableViewDelegate
{
    public GameObject _btnClose;
    public GameObject _btnList;
    public GameObject _btnImport;
    public UISprite _spContribute;
    public UILabel _labelContribute;
    public OWTableView _tableList;
    public OWTableView _tableImport;

    /// <summary>
    /// Points at whichever of the two tables is shown. SwitchTag sets it, and the buy answer
    /// redraws through it.
    /// </summary>
    private OWTableView _table;

    private enum UIState
    {
        List = 1,
        Import = 2,
    }
    private UIState _curState = UIState.List;

    /// <summary>
    /// One row of the import table: either a title row for an import area or a row of up to four
    /// items. _isOpen is copied from the area onto every row so that locked rows can be drawn as
    /// locked.
    /// </summary>
    private class UIImportInfo
    {
        public bool _isTitle;
        public string _title;
        public bool _isOpen;
        public List<UIImportItemInfo> _itemList = new List<UIImportItemInfo>();
    }
    /// <summary>
    /// One item in an import row, with its price in society contribution. The price stays 0 when
    /// the cost list has no entry for it.
    /// </summary>
    public class UIImportItemInfo
    {
        public int _itemId;
        public int _costSocietyContribute;
    }
    private List<UIImportInfo> _importList = new List<UIImportInfo>();

    private GameObject _lastSender;

    /// <summary>
    /// Both tables use this object as their delegate, so ConfigCellAtTable chooses the cell kind by
    /// _curState rather than by which table asks.
    /// </summary>
    private void Awake()
    {
        _tableList.Init(this);
        _tableImport.Init(this);

        WSUITools.GetOrAddUIEventTrigger(_btnClose, this, "Close");
        WSUITools.GetOrAddUIButtonMessage(_btnList, gameObject, "SwitchTag");
        WSUITools.GetOrAddUIButtonMessage(_btnImport, gameObject, "SwitchTag");
    }

    /// <summary>
    /// Sets the list state and requests shop data. Nothing is drawn until the SOCIETY_SHOP_INIT
    /// answer calls SwitchTag.
    /// </summary>
    public void Init()
    {
        _curState = UIState.List;
        Game.getGame().SendSocietyShopInit();
    }


    /// <summary>
    /// The header matches the open tab: personal contribution with sp_jtkj1 on the sell tab and
    /// society contribution with sp_jtkj2 on the import tab. These are the same sprites the shop
    /// cells use for sell and import prices.
    /// </summary>
    private void RefreshBaseUI()
    {
        PGSocietyShopInfo info = Game.getGame()._playerInfo._societyInfo._shopInfo;
        if (_curState == UIState.List)
        {
            _spContribute.spriteName = "sp_jtkj1";
            _labelContribute.text = Global.GetFormatNum(info._myContribute);
        }
        else
        {
            _spContribute.spriteName = "sp_jtkj2";
            _labelContribute.text = Global.GetFormatNum(info._societyContribute);
        }
    }

    public void Close()
    {
        PGResouceManage.Instance.DestroyRes(gameObject);
    }

    /// <summary>
    /// Pressing the selected tab again returns at once. The import tab rebuilds its rows from
    /// config and shop data before the table is redrawn, since ConfigCellAtTable reads _importList.
    /// </summary>
    private void SwitchTag(GameObject sender)
    {
        if (sender == _lastSender) { return; }
        UIButtonSelect bs = sender.GetComponent<UIButtonSelect>();
        bs.Select = true;
        if (_lastSender != null)
        {
            bs = _lastSender.GetComponent<UIButtonSelect>();
            bs.Select = false;
        }
        _lastSender = sender;
        if (sender == _btnList)
        {
            _curState = UIState.List;
            _tableList.gameObject.SetActive(true);
            _tableImport.gameObject.SetActive(false);
            _table = _tableList;
            _table.UpdateTable();
        }
        else if (sender == _btnImport)
        {
            _curState = UIState.Import;
            GetImportList();
            _tableList.gameObject.SetActive(false);
            _tableImport.gameObject.SetActive(true);
            _table = _tableImport;
            _table.UpdateTable();
        }
        RefreshBaseUI();
    }

    // 获取进货列表
    private void GetImportList()
    {
        PGSocietyShopInfo info = Game.getGame()._playerInfo._societyInfo._shopInfo;
        _importList.Clear();
        // For each import area in config order, the list gets one title row, then full rows of
        // four items, then one row for any remainder. For example, with 10 items, n = 10 - 10 % 4
        // = 8. The full rows take items 0–3 and 4–7, and the last row, GetRange(8, 2), takes two.
        foreach (WSSocietyShopImport typeInfo in Game.getGame()._wsSocietyShopImportContainer._prototypeList)
        {
            bool isOpen = info.IsImportOpen(typeInfo._id);
            UIImportInfo uiInfo = new UIImportInfo();
            uiInfo._isTitle = true;
            uiInfo._title = typeInfo._name;
            uiInfo._isOpen = isOpen;
            _importList.Add(uiInfo);

            int n = typeInfo._itemList.Count - typeInfo._itemList.Count % 4;
            for (var i = 0; i < n; i += 4)
            {
                uiInfo = new UIImportInfo();
                uiInfo._isTitle = false;
                uiInfo._isOpen = isOpen;
                List<int> itemList = typeInfo._itemList.GetRange(i, 4);
                foreach (int itemId in itemList)
                {
                    UIImportItemInfo citem = new UIImportItemInfo();
                    citem._itemId = itemId;
                    // The cost is found through the item's first index in the list, so a repeated
                    // item id gets the cost of its first entry. An index past the end of the cost
                    // list leaves the cost at 0.
                    int iIndex = typeInfo._itemList.IndexOf(itemId);
                    if (iIndex >= 0 && iIndex < typeInfo._costList.Count)
                    {
                        citem._costSocietyContribute = typeInfo._costList[iIndex];
                    }
                    uiInfo._itemList.Add(citem);
                }
                _importList.Add(uiInfo);
            }
            if (typeInfo._itemList.Count % 4 > 0)
            {
                uiInfo = new UIImportInfo();
                uiInfo._isTitle = false;
                uiInfo._isOpen = isOpen;
                List<int> itemList = typeInfo._itemList.GetRange(n, typeInfo._itemList.Count % 4);
                foreach (int itemId in itemList)
                {
                    UIImportItemInfo citem = new UIImportItemInfo();
                    citem._itemId = itemId;
                    int iIndex = typeInfo._itemList.IndexOf(itemId);
                    if (iIndex >= 0 && iIndex < typeInfo._costList.Count)
                    {
                        citem._costSocietyContribute = typeInfo._costList[iIndex];
                    }
                    uiInfo._itemList.Add(citem);
                }
                _importList.Add(uiInfo);
            }
        }
    }

    /// <summary>
    /// Sell rows come from the player's shop sell list. Import rows come from _importList and are
    /// either a title cell or a cell of up to four items. Past the end of the chosen list, null is
    /// returned.
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if (_curState == UIState.List)
        {
            PGSocietyShopInfo info = Game.getGame()._playerInfo._societyInfo._shopInfo;
            if (index < info._sellList.Count)
            {
                ixteTro.SociatyShopInfo cellInfo = info._sellList[index];
                GameObject res = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Shop_Cell");
                GameObject child = UIRootManage.AddChild(table._uiTable.gameObject, res, null, UIRootManage.UIType.UI_TYPE_DEFAULT);
                UISocietyShopCell cell = child.GetComponent<UISocietyShopCell>();
                cell.InitSellItem(cellInfo, ClickSellItem);
                return cell;
            }
        }
        else
        {
            if (index < _importList.Count)
            {
                UIImportInfo info = _importList[index];
                if (info._isTitle)      // 标题
                {
                    GameObject res = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Shop_Import_Title");
                    GameObject child = UIRootManage.AddChild(table._uiTable.gameObject, res, null, UIRootManage.UIType.UI_TYPE_DEFAULT);
                    UISocietyShopImportTitle cell = child.GetComponent<UISocietyShopImportTitle>();
                    cell.Init(info._title, info._isOpen);
                    return cell;
                }
                else
                {
                    GameObject res = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Shop_Import_Cell");
                    GameObject child = UIRootManage.AddChild(table._uiTable.gameObject, res, null, UIRootManage.UIType.UI_TYPE_DEFAULT);
                    UISocietyShopImportCell cell = child.GetComponent<UISocietyShopImportCell>();
                    cell.Init(info._itemList, info._isOpen, ClickImportItem);
                    return cell;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Opens the amount chooser only if at least one item can be bought with personal contribution.
    /// The chooser gets that maximum and calls ClickSellItemOk with the chosen count.
    /// </summary>
    private void ClickSellItem(int itemId)
    {
        PGSocietyShopInfo info = Game.getGame()._playerInfo._societyInfo._shopInfo;
        ixteTro.SociatyShopInfo shopInfo = info.FindSellItem(itemId);
        if (shopInfo != null)
        {
            int n = info.GetMaxBuyCount(shopInfo);
            if (n < 1)
            {
                WSMessageDlg.DoModal(Language.Get("你的个人贡献不足"));
                return;
            }
            GameObject res = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Shop_Choose");
            GameObject child = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, res, null, UIRootManage.UIType.UI_TYPE_DEFAULT);
            UISocietyShopChoose studys = child.GetComponent<UISocietyShopChoose>();
            studys.Init(shopInfo.itemId, n, ClickSellItemOk, Language.Get("购买"));
        }
    }

    private void ClickSellItemOk(int itemId, int buyCount)
    {
        Game.getGame().SendSocietyShopBuy(itemId, buyCount);
    }

    /// <summary>
    /// The checks run in order: job permission, then whether the item's area is open (showing the
    /// warehouse tech level it needs, or nothing if the area has no config), then whether society
    /// contribution covers at least one item.
    /// </summary>
    private void ClickImportItem(int itemId)
    {
        PGSocietyShopInfo info = Game.getGame()._playerInfo._societyInfo._shopInfo;
        int areaTypeId = info.GetImportAreaId(itemId);
        PGSocietyBaseInfo baseInfo = Game.getGame()._playerInfo._societyInfo._baseInfo;
        ixteTro.SociatyJob myJob = baseInfo.GetMyJob();
        if (!baseInfo.CanShopImport(myJob))
        {
            WSMessageDlg.DoModal(Language.Get("你没有此项操作的权限，请联系高级成员"));
            return;
        }
        if (!info.IsImportOpen(areaTypeId))
        {
            WSSocietyShopImport import = Game.getGame()._wsSocietyShopImportContainer.GetPrototype(areaTypeId);
            if (import != null)
            {
                WSMessageDlg.DoModal(Language.Get("仓库科技达到{0}级时开启", import._needTechLevel));
            }
            return;
        }
        int n = info.GetMaxImport(itemId);
        if (n < 1)
        {
            WSMessageDlg.DoModal(Language.Get("军团贡献不足"));
            return;
        }
        GameObject res = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Shop_Choose");
        GameObject child = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, res, null, UIRootManage.UIType.UI_TYPE_DEFAULT);
        UISocietyShopChoose studys = child.GetComponent<UISocietyShopChoose>();
        studys.Init(itemId, n, ClickImportItemOk, Language.Get("进货"));
    }

    /// <summary>
    /// The area id is looked up again from the item id, because the chooser only passes back the
    /// item id and the count.
    /// </summary>
    private void ClickImportItemOk(int itemId, int importCount)
    {
        PGSocietyShopInfo info = Game.getGame()._playerInfo._societyInfo._shopInfo;
        int areaTypeId = info.GetImportAreaId(itemId);
        Game.getGame().SendSocietyShopImport(areaTypeId, itemId, importCount);
    }

    public void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }
    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }
    /// <summary>
    /// Only the import answer shows server messages. A failed init or buy answer is ignored without
    /// any message.
    /// </summary>
    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.SOCIETY_SHOP_INIT:
                {
                    ixteTro.SociatyShopInitResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.SociatyShopInitResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        RefreshBaseUI();
                        // When the sell tab is meant to be open, SwitchTag is called for it. The
                        // first time, with no tab selected yet, this selects the tab and builds
                        // the sell table.
                        if (_curState == UIState.List)
                        {
                            SwitchTag(_btnList);
                        }
                    }
                }
                break;
            case CMD.SOCIETY_SHOP_BUY:
                {
                    ixteTro.SociatyShopBuyResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.SociatyShopBuyResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        RefreshBaseUI();
                        // A buy changes personal contribution and remaining counts, so the header
                        // and, on the sell tab, the table are redrawn.
                        if (_curState == UIState.List)
                        {
                            _table.UpdateTable();
                        }
                    }
                }
                break;
            case CMD.SOCIETY_SHOP_IMPORT:
                {
                    ixteTro.SociatyShopImportResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.SociatyShopImportResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.SOCIETY_SHOP_IMPORT, response);
                    if (response.messageResponse.state == 0)
                    {
                        WSMessageDlg.DoModal(Language.Get("进货成功"));
                        // Shop data is requested again after an import, and the init answer then
                        // refreshes the contribution header.
                        Game.getGame().SendSocietyShopInit();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg);
                    }
                }
                break;
        }
    }
}
