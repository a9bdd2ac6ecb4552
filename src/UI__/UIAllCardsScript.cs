/*
 * Shows the player's generals and general chips in a two-column table, filtered by army-type tab.
 * RefreshTag reloads three lists. These are chips with enough pieces to compose, owned generals,
 * and all chips. It then rebuilds the table. ConfigCellAtTable lays these out as rows of two, with
 * one divider row between them. Cells are light holders. UpdateCell runs on a repeating timer and
 * creates or hides their contents depending on whether each holder is near the visible panel area.
 * Clicking a chip opens UIAccessPanel. Composing sends a request, and OnReceiveEvent handles the
 * reply by showing the new general and refreshing the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;

public class UIAllCardsScript : UIBase, OWTableViewDelegate
{
    public OWTableView _tableView;
    /// <summary>
    /// Set to the holder at combined index 0 when that slot is a chip, that is, the first
    /// composable chip.
    /// </summary>
    private UICardEmptyCell _firstChipCell;

    public GameObject _btnClose;
    public GameObject _btnDecompose;
    public GameObject _btnAll;
    public GameObject _btnQiang;
    public GameObject _btnQi;
    public GameObject _btnGong;
    /// <summary>
    /// The tab button currently selected. ClickTag ignores clicks on it.
    /// </summary>
    private GameObject _lastButton;
    private ETAG _currentTag;

    public enum ETAG
    {
        All,
        Qiang,
        Qi,
        Gong,
    }

    private RPGManage _rpgManage;
    /// <summary>
    /// Item id of the chip whose compose request was sent. It is used to match the CMD_ONE_ITEM
    /// reply and to find the resulting general.
    /// </summary>
    private int _curComposeCardID;
    /// <summary>
    /// Blocks a second army view from opening until CloseCallback clears it.
    /// </summary>
    private bool _isArmyOpen;
    private UIAccessPanel _accessPanel;

    /// <summary>
    /// Every card holder in the current table, scanned by UpdateCell. It is cleared on each rebuild
    /// so old holders are not checked.
    /// </summary>
    private List<GameObject> _cellList = new List<GameObject>();
    private List<GeneralInfo> _visibleList = new List<GeneralInfo>();
    private List<CItem> _enoughs = new List<CItem>();
    private List<CItem> _itemList = new List<CItem>();

    /// <summary>
    /// Size of a card measured while building row 0. It stays zero until a first row is built.
    /// </summary>
    private Vector2 _cellSize = Vector2.zero;

    public override void Close()
    {
        base.Close();
        UIRootManage.DelChild(this.gameObject);
    }

    /// <summary>
    /// Sets up the buttons, selects the All tab and builds the table. _lastButton is still null
    /// here, so ClickTag(_btnAll) always goes through. Visibility checks start on a coroutine,
    /// after layout.
    /// </summary>
    public void init(int tag, OnDelegateWithInt closeDelegate, RPGManage del = null)
    {
        InitBase(tag, closeDelegate);

        _rpgManage = del;

        WSUITools.GetOrAddUIButtonMessage(_btnClose, this.gameObject, "Close");
        WSUITools.GetOrAddUIButtonMessage(_btnAll, this.gameObject, "ClickTag");
        WSUITools.GetOrAddUIButtonMessage(_btnQiang, this.gameObject, "ClickTag");
        WSUITools.GetOrAddUIButtonMessage(_btnQi, this.gameObject, "ClickTag");
        WSUITools.GetOrAddUIButtonMessage(_btnGong, this.gameObject, "ClickTag");
        WSUITools.GetOrAddUIButtonMessage(_btnDecompose, this.gameObject, "Decompose");

        _tableView.Init(this);
        ClickTag(_btnAll);

        this.StartCoroutine(InitFinish());
    }

    /// <summary>
    /// Reuses the open page: it refreshes the current tab and any open access panel with the new
    /// RPGManage.
    /// </summary>
    public void UpdateView(int tag, OnDelegateWithInt closeDelegate, RPGManage del = null)
    {
        InitBase(tag, closeDelegate);

        _rpgManage = del;
        RefreshTag(_currentTag);

        if (_accessPanel != null)
        {
            _accessPanel.UpdateView(del);
        }
    }

    //摆放完之后，才有cell的size信息
    IEnumerator InitFinish()
    {
        // Waits one frame so the table has laid out the cells. Then it checks visibility once, and
        // repeats every 0.2 seconds starting 0.1 seconds later.
        yield return null;

        UpdateCell();
        InvokeRepeating("UpdateCell", 0.1f, 0.2f);

        yield return null;
    }

    //标签切换
    void ClickTag(GameObject sender)
    {
        if (sender == _lastButton)
        {
            return;
        }

        // Marks the new tab selected and clears the old one, then maps the sender to its ETAG.
        UIButtonSelect uibs = sender.GetComponent<UIButtonSelect>();
        uibs.Select = true;

        if (_lastButton != null)
        {
            uibs = _lastButton.GetComponent<UIButtonSelect>();
            uibs.Select = false;
        }

        _lastButton = sender;

        if (sender == _btnAll)
        {
            _currentTag = ETAG.All;
        }
        else if (sender == _btnQiang)
        {
            _currentTag = ETAG.Qiang;
        }
        else if (sender == _btnQi)
        {
            _currentTag = ETAG.Qi;
        }
        else if (sender == _btnGong)
        {
            _currentTag = ETAG.Gong;
        }
        RefreshTag(_currentTag);
    }

    private void RefreshTag(ETAG t)
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        // The three lists are replaced by the player-info results below. The ETAG switch covers
        // every member, so each tab fills all three.
        _itemList.Clear();
        _enoughs.Clear();

        switch (t)
        {
            case ETAG.All:
                _visibleList = playerInfo.GetOrderlyGeneralsList(ArmyType.ARMY_TYPE_ALL, false); 
                // The true flag asks for chips that can be composed, and false for the full chip
                // list.
                _enoughs = Game.getGame()._playerInfo.GetOrderGeneralChipList(ArmyType.ARMY_TYPE_ALL, true);
                _itemList = Game.getGame()._playerInfo.GetOrderGeneralChipList(ArmyType.ARMY_TYPE_ALL, false);
                break;

            case ETAG.Qiang:
                _visibleList = playerInfo.GetOrderlyGeneralsList(ArmyType.ARMY_TYPE_QIANG, false);
                _enoughs = Game.getGame()._playerInfo.GetOrderGeneralChipList(ArmyType.ARMY_TYPE_QIANG, true);
                _itemList = Game.getGame()._playerInfo.GetOrderGeneralChipList(ArmyType.ARMY_TYPE_QIANG, false);
                break;

            case ETAG.Qi:
                _visibleList = playerInfo.GetOrderlyGeneralsList(ArmyType.ARMY_TYPE_QI, false);
                _enoughs = Game.getGame()._playerInfo.GetOrderGeneralChipList(ArmyType.ARMY_TYPE_QI, true);
                _itemList = Game.getGame()._playerInfo.GetOrderGeneralChipList(ArmyType.ARMY_TYPE_QI, false);
                break;

            case ETAG.Gong:
                _visibleList = playerInfo.GetOrderlyGeneralsList(ArmyType.ARMY_TYPE_GONG, false);
                _enoughs = Game.getGame()._playerInfo.GetOrderGeneralChipList(ArmyType.ARMY_TYPE_GONG, true);
                _itemList = Game.getGame()._playerInfo.GetOrderGeneralChipList(ArmyType.ARMY_TYPE_GONG, false);
                break;
            default:
                break;
        }

        _cellList.Clear();
        _tableView.UpdateTable();
    }

    //分解
    void Decompose()
    {
        _rpgManage.OpenPage(UIPageName.Reconver, 1, CloseReconverCallback);
    }

    void CloseReconverCallback(int n)
    {
        RefreshTag(_currentTag);
    }

    //table
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {

        // Top section: composable chips first, then generals, two per row, rounded up. For
        // example, 3 chips and 2 generals give 5 cards in 3 rows. Row 0 holds chips 0 and 1. Row 1
        // holds chip 2 and general 0. Row 2 holds general 1 and an empty right slot.
        int maxRow = (_visibleList.Count + _enoughs.Count) / 2;
        if ((_visibleList.Count + _enoughs.Count) % 2 != 0)
            maxRow++;

        if (index < maxRow)
        {
            GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Card/UICardCell", ".prefab", typeof(GameObject), false);
            GameObject go = UIRootManage.AddChild(table._uiTable.gameObject, obj, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);

            //添加两个武将卡片
            for (int i = 0; i < 2; i++)
            {
                // Combined index m: values below _enoughs.Count are chips, and the rest map to
                // _visibleList at m - _enoughs.Count.
                int m = index * 2 + i;
                if (m < _visibleList.Count + _enoughs.Count)
                {
                    GameObject obj2 = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Card/UICardEmpty", ".prefab", typeof(GameObject), false);
                    GameObject squareCell = UIRootManage.AddChild(go, obj2, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                    _cellList.Add(squareCell);

                    UICardEmptyCell cell = squareCell.GetComponent<UICardEmptyCell>();
                    if (m < _enoughs.Count)
                    {
                        cell.Init(_enoughs[m], m, OnClickChipCallback, true);

                        if (m == 0)
                            _firstChipCell = cell;
                    }
                    else
                    {
                        cell.Init(_visibleList[m - _enoughs.Count], m - _enoughs.Count, OnClickSquare, false);
                    }

                    UIWidget widget = squareCell.GetComponent<UIWidget>();
                    // Places the pair symmetrically about the row centre with a 20-unit gap. The
                    // widget width is an int, so it is halved by integer division: a width of 200
                    // gives ±110.
                    float corner = widget.width / 2 + 10;
                    if (i == 0)
                    {
                        squareCell.transform.localPosition = new Vector3(-corner, 0, 0);
                    }
                    else
                    {
                        squareCell.transform.localPosition = new Vector3(corner, 0, 0);
                    }

                    if (index == 0)
                    {
                        // Measured once, on row 0, for UpdateCell's visibility rectangle.
                        _cellSize = NGUIMath.CalculateRelativeWidgetBounds(table._uiPanel.cachedTransform, cell.gameObject.transform).size;
                    }
                }
            }
            
            //返回cell
            UILineCell cellx = go.GetComponent<UILineCell>();
            return cellx;
        }

        // The single row right after the top section is a divider line cell.
        int cutline = 1;
        //设置cell按钮
        if (index < maxRow + cutline)
        {
            GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Card/UILineCell", ".prefab", typeof(GameObject), false);
            GameObject go = UIRootManage.AddChild(table._uiTable.gameObject, obj, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);

            UILineCell cell = go.GetComponent<UILineCell>();
            return cell;
        }

        // Bottom section: all chips, two per row. For example, with maxRow 3 and 3 chips, rows 4
        // and 5 are chips and row 6 returns null, which ends the table.
        int maxRow2 = _itemList.Count / 2;
        if (_itemList.Count %2 != 0)
            maxRow2++;

        if (index < maxRow + maxRow2 + cutline)
        {
            GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Card/UICardCell", ".prefab", typeof(GameObject), false);
            GameObject go = UIRootManage.AddChild(table._uiTable.gameObject, obj, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);

            //添加两个武将卡片
            for (int i = 0; i < 2; i++)
            {
                // Subtracts the top rows and the divider to get a zero-based chip index. Row 4 in
                // the example gives m = 0 and 1.
                int m = (index - maxRow - cutline) * 2 + i;
                if (m < _itemList.Count)
                {
                    GameObject obj2 = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Card/UICardEmpty", ".prefab", typeof(GameObject), false);
                    GameObject squareCell = UIRootManage.AddChild(go, obj2, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                    _cellList.Add(squareCell);

                    UICardEmptyCell cell = squareCell.GetComponent<UICardEmptyCell>();
                    cell.Init(_itemList[m], m, OnClickChipCallback, true);

                    UIWidget widget = squareCell.GetComponent<UIWidget>();
                    float corner = widget.width / 2 + 10;
                    if (i == 0)
                    {
                        squareCell.transform.localPosition = new Vector3(-corner, 0, 0);
                    }
                    else
                    {
                        squareCell.transform.localPosition = new Vector3(corner, 0, 0);
                    }
                }
            }

            //返回cell
            UILineCell cellx = go.GetComponent<UILineCell>();
            return cellx;
        }

        return null;
    }

    void OnClickSquare(int n)
    {
        // n is the general's index in _visibleList. The whole list is passed on so the army view
        // can show the others too.
        GeneralInfo g = _visibleList[n];
        
        if (_isArmyOpen)
        {
            return;
        }

        _isArmyOpen = true;
        
        _rpgManage.OpenArmy(_visibleList, g, CloseCallback);
    }

    void CloseCallback()
    {
        _isArmyOpen = false;
        RefreshTag(_currentTag);
    }

    // 棋子点击
    void OnClickChipCallback(CItem item)
    {
        // Opens the access panel only if none has been created yet. Its compose and close
        // callbacks come back to this page.
        if (item == null)
        {
            return;
        }

        if (_accessPanel == null)
        {
            GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Card/UIAccessPanel", ".prefab", typeof(GameObject), false);
            GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Child);

            UIAccessPanel it = go.GetComponent<UIAccessPanel>();
            it.init(item, _rpgManage, ClickComposeCallback, CloseChipComposeCallback);

            this._accessPanel = it;
        }
    }
    // 合成
    void ClickComposeCallback(CItem item)
    {
        if (item == null)
        {
            return;
        }

        //武将数量限制
        if (Game.getGame()._playerInfo._generalList.Count >= Game.getGame()._config.GeneralLimit)
        {
            WSMessageBox.DoModal(null, 0, Language.Get("提示"), Language.Get("您的武将太多了，已经达到数量上限"), Language.Get("确定"), null, false);
            return;
        }

        WSGeneralChipInfo generalChip = (WSGeneralChipInfo)item._baseItemInfo;
        if (item._count < generalChip._value)
            return;

        PlayerInfo playerInfo = Game.getGame()._playerInfo;

        if (playerInfo._cardSoul < generalChip._composeSpend)
        {
            _rpgManage.HandleMoneyShortage();
            return;
        }

        // The id is stored so the reply handler can match the item refresh and look up the
        // resulting general.
        _curComposeCardID = item._itemId;
        Game.getGame().SendCardCompose(_curComposeCardID);
    }

    void CloseChipComposeCallback()
    {
        RefreshTag(_currentTag);
    }

    /// <summary>
    /// For each holder with a UICardEmptyCell, converts its position into panel space and builds a
    /// rectangle from half the card size. The rectangle is 100 units wider and taller than the
    /// card, so contents appear slightly before entering view. Contents are shown when the panel's
    /// CalculateConstrain check returns true, and hidden otherwise.
    /// </summary>
    void UpdateCell()
    {
        foreach (GameObject go in _cellList)
        {
            UICardEmptyCell script = go.GetComponent<UICardEmptyCell>();
            if (script == null)
                continue;

            Vector3 localPoint = _tableView._uiPanel.cachedTransform.InverseTransformPoint(script.gameObject.transform.position);
            Rect rect = new Rect(localPoint.x - _cellSize.x * 0.5f, localPoint.y - _cellSize.y * 0.5f,
                                 _cellSize.x + 100, _cellSize.y + 100);
            if (_tableView._uiPanel.CalculateConstrain(rect))
            { 
                //显示
                script.ShowChild(true);
            }
            else
            {
                //隐藏
                script.ShowChild(false);
            }
        }
    }

    /// <summary>
    /// Network replies reach this page only while it is enabled.
    /// </summary>
    public void OnEnable()
    {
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
            //合成
            case CMD.CMD_CARD_COMPOSE:
                {
                    OfficerComposeResponse ocr = ProtoBuf.Serializer.Deserialize<OfficerComposeResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_CARD_COMPOSE, ocr);

                    // On success it requests the refreshed chip item and the player's money. It
                    // opens the card-show panel for the general linked to that chip and hides the
                    // player data bar until that panel closes.
                    if (ocr.messageResponse.state == 0)
                    {
                        //请求这一个棋子数据
                        Game.getGame().SendRequestCheckOneItem(_curComposeCardID);
                        //请求人物数据
                        Game.getGame().SendRequestPlayerMoney();
    
                        //抽卡界面
                        GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UICardShowPanel", ".prefab", typeof(GameObject), false);
                        GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                        
                        UICardShowPanel it = go.GetComponent<UICardShowPanel>();
                        WSGeneralChipInfo chipInfo = Game.getGame()._wsGeneralChipInfoContainer.GetPrototypeByItmeId(_curComposeCardID);
                        it.init(chipInfo._tarGeneralInfo, CloseLotteryCallback);

                        //ui信息的刷新
                        _rpgManage._playerDataScript.Disappear();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(ocr.messageResponse.msg);
                    }
                }
                break;

            //查看某个棋子item
            case CMD.CMD_ONE_ITEM:
                {
                    ShowItemResponse response = ProtoBuf.Serializer.Deserialize<ShowItemResponse>(Game.BytesToStream(data));

                    if (response.messageResponse.state == 0)
                    {
                        // Only a reply for the chip just composed triggers a refresh, which then
                        // shows the new count.
                        if (_curComposeCardID == response.itemInfo.itemDataId)
                        {
                            //刷新棋子                        
                            RefreshTag(_currentTag);
                        }
                    }
                }
                break;
        }
    }

    private void CloseLotteryCallback()
    {
        _rpgManage._playerDataScript.Appear();        
    }
}//class
