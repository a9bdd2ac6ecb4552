/*
 * A point store panel serving either the pyramid or the jade store, chosen by _curST. init sets
 * the store type and shows the matching currency. The table and the grocery list request are set
 * up only after the opening scale tween finishes. A list reply replaces the stored groceries
 * sorted by price, highest first, and rebuilds the table. A cell purchase sends the grocery id. A
 * successful purchase applies the drop result, shows the award and requests fresh money, and the
 * money reply refreshes the currency label.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using ixteTro;
using System.IO;

public class UIPointStorePanel : global::UIBase, OWTableViewDelegate
{
    public OWTableView _tableView;
    public UISprite _moneyIcon;
    public UILabel _labelCount;
    public GameObject _btnGetWay;
    private RPGManage _rpgDelegate;

    public TweenScale _tweenScale;
    /// <summary>
    /// Holds the groceries from the last successful list reply, in display order.
    /// </summary>
    private List<GroceryInfo> _infoList = new List<GroceryInfo>();

    /// <summary>
    /// Overwritten by init. The money label, get-way page and requests all follow this value.
    /// </summary>
    private StoreType _curST = StoreType.PyramidStore;

    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }

    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);

        // Runs the base close before destroying the object.
        base.Close();

        PGResouceManage.Instance.DestroyRes(gameObject);
    }

    public void OnScaleAniFinished(Transform target)
    {
        if (target == null)
        {
            return;
        }
        // Only a finished scale with x above 0.8 counts as opened, so a tween that ends small
        // triggers no request.
        if (target.localScale.x > 0.8f)
        {
            _tableView.Init(this);
            SendRequestGroceriesList(_curST);
        }
    }

    public void init(int tag, OnDelegateWithInt closeDelegate, RPGManage rpg, StoreType st)
    {
        InitBase(tag, closeDelegate);
        _rpgDelegate = rpg;
        WSUITools.GetOrAddUIButtonMessage(_btnGetWay, gameObject, "GetWay");
        _curST = st;
        // Must follow the _curST assignment so the label matches the new store.
        UpdateMoney();
    }

    private void UpdateMoney()
    {
        // Any other store type leaves the label and icon unchanged.
        if (_curST == StoreType.PyramidStore)
        {
            _labelCount.text = Game.getGame()._playerInfo._pyramidPoint.ToString();
            _moneyIcon.spriteName = Global.GetMoneyIconSpriteName(MoneyType.PyramidPoint);
        }
        else if(_curST == StoreType.JadeStore)
        {
            _labelCount.text = Game.getGame()._playerInfo._jadePoint.ToString();
            _moneyIcon.spriteName = Global.GetMoneyIconSpriteName(MoneyType.jadePoint);
        }
    }
    void GetWay()
    {
        if (_curST == StoreType.PyramidStore)
        {
            if (_rpgDelegate != null)
            {
                // Opens the item-way page for the configured currency item of this store.
                _rpgDelegate.OpenPage(UIPageName.ItemWay, Game.getGame()._config.pyramidImteId);
            }
        }
        else if(_curST == StoreType.JadeStore)
        {
            if (_rpgDelegate != null)
            {
                _rpgDelegate.OpenPage(UIPageName.ItemWay, Game.getGame()._config.jadeImteId);
            }
        }
    }

    #region Cell逻辑
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        // Only _tableView is served; other tables get null.
        if(table == _tableView)
        {
            if (index < _infoList.Count)
            {
                GameObject prefabInstance = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Store/UIPointStoreCell", ".prefab");
                GameObject cell = UIRootManage.AddChild(table._uiTable.gameObject, prefabInstance);

                UIPointStoreCell uiCell = cell.GetComponent<UIPointStoreCell>();
                uiCell.UpdateInfo(_infoList[index], PurchaseCallback);

                return uiCell;
            }
        }
        return null;
    }

    private void PurchaseCallback(int n)
    {
        // n is the grocery id that UIPointStoreCell stored from info.id.
        SendRequestGroceriesPurchase(_curST, n); 
    }

    #endregion
    #region 协议
    public void SendRequestGroceriesList(StoreType st)
    {
        PointStoreGroceryListRequest message = new PointStoreGroceryListRequest();
        message.st = st;

        Stream s = new MemoryStream();
        Serializer.Serialize<PointStoreGroceryListRequest>(s, message);
        // The stream is rewound after serializing so Send reads the message from the start.
        s.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send(11010, s, true);
    }

    public void SendRequestGroceriesPurchase(StoreType st, int groceryId)
    {
        PointStoreGroceryPurchaseRequest message = new PointStoreGroceryPurchaseRequest();
        message.st = st;
        message.groceryId = groceryId;

        Stream s = new MemoryStream();
        Serializer.Serialize<PointStoreGroceryPurchaseRequest>(s, message);
        s.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send(11011, s, true);
    }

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
            case CMD.STORE_GROCERY_LIST:
                {
                    PointStoreGroceryListResponse response = Serializer.Deserialize<PointStoreGroceryListResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.STORE_GROCERY_LIST, response, 1);
                    if (response.messageResponse.state == 0)
                    {
                        _infoList.Clear();
                        // Copies the whole reply list into the cleared list.
                        _infoList.AddRange(response.groceries.GetRange(0, response.groceries.Count));
                        //降序排序
                        _infoList.Sort(SortByGroceryInfo);

                        // The table rebuilds after sorting, so cells follow price order.
                        _tableView.UpdateTable();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg);
                    }
                }
                break;
            case CMD.STORE_GROCERY_PURCHASE:
                {
                    PointStoreGroceryPurchaseResponse response = Serializer.Deserialize<PointStoreGroceryPurchaseResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.STORE_GROCERY_PURCHASE, response, 1);
                    if (response.messageResponse.state == 0)
                    {
                        PlayerInfo pi = Game.getGame()._playerInfo;
                        pi.UpdateItemsByDropresult(response.dropResult);
                        // Item counts are updated before the award UI is shown.
                        Game.getGame().ShowAwardUI(Language.Get("兑换成功"), response.dropResult, null);

                        //更新货币
                        Game.getGame().SendRequestPlayerMoney();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg);
                    }
                }
                break;
            case CMD.CMD_PLAYER_MONEY_CHECK:
                {
                    // Refreshes the label from the player info fields and does not read data.
                    UpdateMoney();
                }
                break;
        }
    }
	
	private int SortByGroceryInfo(GroceryInfo a, GroceryInfo b)
	{
		// Comparing b to a gives descending order, e.g. prices 50, 200, 100 become 200, 100, 50.
		// List.Sort is unstable, so equal prices may appear in any order.
		return (b.price.CompareTo(a.price));
	}
    #endregion
	
}
