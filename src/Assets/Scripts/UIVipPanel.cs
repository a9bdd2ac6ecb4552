/*
 * Drives a tabbed VIP window with three pages: a recharge list of purchasable diamond items, a
 * list of VIP gift bundles, and a centred carousel of VIP level privileges. init copies item and
 * VIP data from the global Game containers and fills the progress bar, but the pages are built
 * only when the opening scale tween reports a scale above 0.8; OnScaleAniFinished then calls
 * ClickTagButton for the tab remembered in _curTag. Each page asks the server for what it still
 * lacks (gift buy counts, the virgin list, item ordering) through protobuf requests.
 * OnReceiveEvent, registered only while the component is enabled, merges the replies into the
 * shared lists and redraws the table views. When the client config's _isAppleCheck flag is set,
 * VIP data, gifts and privileges are skipped and only the recharge page is shown.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ixteTro;
using ProtoBuf;

/// <summary>
/// VIP面板
/// </summary>
public class UIVIPPanel : UIBase, OWTableViewDelegate
{
    /// <summary>
    /// Stored in _curTag to choose which tab OnScaleAniFinished opens; init defaults it to Power.
    /// </summary>
    public enum PageTag
    {
        Recharge = 0 ,
        Gift = 1 ,
        Power = 2,
    }

    /// <summary>
    /// One bonus row parsed from the activity JSON in TencentActivityCallback; recharge cells look
    /// it up by diamond count to show extra diamonds and extra item text.
    /// </summary>
    public class TencentActivityInfo
    {
        public int num;                  //钻石数量
        public int extraSendDiamond;     //额外赠送钻石数量
        public string extraStr;           //额外赠送道具信息
    }

    public GameObject _btnClose;
    public GameObject _btnRecharge;
    public GameObject _btnGift;
    public GameObject _btnPower;

    /// <summary>
    /// The tab button currently selected. ClickTagButton ignores clicks on it and deselects it when
    /// another tab is chosen; it starts null, so the first selection deselects nothing.
    /// </summary>
    private GameObject _lastBtn;
    private PageTag _curTag;

    public GameObject _vipContent;
    public OWTableView _vipContentableView;
    public OWTableView _giftTableView;
    public OWTableView _iapTableView;

    public UILabel _vip;
    public UILabel _title;
    public UILabel _tips1;
    public UILabel _tips2;
    public GameObject tips;
    public GameObject _tips3;
    public UILabel _leftLabel;
    public UILabel _rightLabel;
    public GameObject _btnLeft;
    public GameObject _btnRight;

    public UISlider _slider;
    public UILabel _sliderLabel;

    public UILabel _monthCard;

    /// <summary>
    /// init assigns the container's own list here by reference, so it holds one entry per VIP level
    /// in the same order as the _vipContentableView cells; UpdateInfo and ClickRight use its Count
    /// as the number of levels.
    /// </summary>
    private List<WSVIPInfo> _infoList = new List<WSVIPInfo>();
    /// <summary>
    /// Holds only gifts with a positive _dropId, in container order; the cell indices passed to
    /// BuyVIPGift and ClickSureCallback index this list.
    /// </summary>
    private List<WSVIPGiftInfo> _giftInfoList = new List<WSVIPGiftInfo>();
    /// <summary>
    /// Starts as a copy of the prototype item list and is reordered by the IAP_ITEM_ORDER reply;
    /// BuyMessageBoxCallback indexes it by cell index, so it must stay in the order the table was
    /// drawn from.
    /// </summary>
    private List<WSIAPItem> _iapItemList = new List<WSIAPItem>();
    /// <summary>
    /// Index of the privilege cell last reported centred through TableViewDidScrollEnd; ClickLeft
    /// and ClickRight step one cell from it.
    /// </summary>
    private int _curSliderIndex = 0;
    private RPGManage _rpgDelegate;
    public TweenScale _tweenScale;

    //platform sdk
    private List<int> _virgins = new List<int>();
    /// <summary>
    /// Server item ordering. An empty list means it has not been fetched yet, which is how
    /// ShowTable decides whether to request it.
    /// </summary>
    private List<IapItemInfo> _orderInfoList = new List<IapItemInfo>();
    /// <summary>
    /// Cleared and rebuilt on every successful activity callback and read through
    /// FindTencentActivity.
    /// </summary>
    public List<TencentActivityInfo> _tencentActivityList = new List<TencentActivityInfo>();

    /// <summary>
    /// Lazily created waiting overlay; ShowTips(false) destroys it and resets this to null, so the
    /// next ShowTips(true) builds a fresh one.
    /// </summary>
    private UIIAPWaiting _waiting;

    /// <summary>
    /// Linear search returning the first entry whose num equals the given diamond count, or null
    /// when none matches or the list is still empty; for example, 300 against entries {60, 300}
    /// returns the second entry.
    /// </summary>
    public TencentActivityInfo FindTencentActivity(int num)
    {
        foreach(var info in _tencentActivityList)
        {
            if(info.num == num)
            {
                return info;
            }
        }
        return null;
    }

    void Start()
    {
    }

    /// <summary>
    /// Reached by name through the close button's UIButtonMessage binding set in init; closing runs
    /// as a coroutine so the shrink animation can play first.
    /// </summary>
    void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }

    /// <summary>
    /// Plays the scale tween backwards, waits 0.3 seconds so it can be seen, then closes through
    /// UIBase and destroys this panel's GameObject through the resource manager.
    /// </summary>
    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);

        base.Close();
        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }

    /// <summary>
    /// Called when the scale tween finishes; only a finish above scale 0.8 builds the pages, and
    /// any finish at or below it is ignored.
    /// </summary>
    public void OnScaleAniFinished(Transform target)
    {
        if (target == null)
            return;
        if (target.transform.localScale.x > 0.8f)
        {
            // The recharge table is initialised in every mode; its rows are produced later by
            // ConfigCellAtTable.
            _iapTableView.Init(this);

            // Under _isAppleCheck the VIP and gift tables are never initialised and the requested
            // tab is overridden, so only the recharge page can open.
            if (LCClientConfig.Instance._clientConfig._isAppleCheck)
            {
                _curTag = PageTag.Recharge;
            }
            else
            {
                _vipContentableView.Init(this);
                _vipContentableView.UpdateTable();
                // Centres the carousel on the player's own level once the table has had two frames
                // to build its cells.
                StartCoroutine(LocalScrollView());
                _giftTableView.Init(this);
            }
            // Dispatches through the same handler the tab buttons use, so page state is set up the
            // same way as a click; any value outside the three tags falls back to Power.
            if (_curTag == PageTag.Recharge)
            {
                ClickTagButton(_btnRecharge);
            }
            else if (_curTag == PageTag.Gift)
            {
                ClickTagButton(_btnGift);
            }
            else if (_curTag == PageTag.Power)
            {
                ClickTagButton(_btnPower);
            }
            else
            {
                ClickTagButton(_btnPower);
            }
        }
    }

    /// <summary>
    /// Must run before the opening tween finishes, since OnScaleAniFinished relies on the lists and
    /// _curTag set here; t picks the first page and defaults to Power.
    /// </summary>
    public void init(int tag, OnDelegateWithInt closeDelegate, RPGManage rpg, PageTag t = PageTag.Power )
    {
        InitBase(tag, closeDelegate);

        _rpgDelegate = rpg;

        _curTag = t;

        // Clicks are routed by method name through UIButtonMessage, so renaming Close,
        // ClickTagButton, ClickLeft or ClickRight breaks these bindings; the three tabs share one
        // handler that tells them apart by sender.
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
        WSUITools.GetOrAddUIButtonMessage(_btnRecharge, gameObject, "ClickTagButton");
        WSUITools.GetOrAddUIButtonMessage(_btnGift, gameObject, "ClickTagButton");
        WSUITools.GetOrAddUIButtonMessage(_btnPower, gameObject, "ClickTagButton");
        WSUITools.GetOrAddUIButtonMessage(_btnLeft, gameObject, "ClickLeft");
        WSUITools.GetOrAddUIButtonMessage(_btnRight, gameObject, "ClickRight");

        //data init
        WSIAPItemContainer wsIAPItemContainer = Game.getGame()._wsIAPItemContainer;
        // GetRange over the whole list returns a shallow copy, so reordering _iapItemList later
        // leaves the prototype list untouched while the item objects themselves stay shared.
        _iapItemList.AddRange(wsIAPItemContainer._prototypeList.GetRange(0 , wsIAPItemContainer._prototypeList.Count));

        if (!LCClientConfig.Instance._clientConfig._isAppleCheck)
        {
            _infoList = Game.getGame()._wsVipInfoContainer._prototypeList;

            PlayerInfo playerInfo = Game.getGame()._playerInfo;
            WSVIPInfoContainer vipInfoContainer = Game.getGame()._wsVipInfoContainer;
            // Gifts whose _dropId is 0 or less are left out, so gift cell indices need not line up
            // with VIP level indices.
            foreach(WSVIPInfo vipInfo in vipInfoContainer._prototypeList)
            {
                if (vipInfo._giftInfo._dropId > 0)
                {
                    _giftInfoList.Add(vipInfo._giftInfo);
                }
            }
        }


        UpdateVIPInfo();

        UpdateMonthCard();
    }

    /// <summary>
    /// Fills the VIP label, progress bar and next-level tips from PlayerInfo; it runs again
    /// whenever a CMD_GET_PLAYER_INFO command reaches OnReceiveEvent.
    /// </summary>
    void UpdateVIPInfo()
    {
        if (LCClientConfig.Instance._clientConfig._isAppleCheck)
        {
            return;
        }
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        WSVIPInfoContainer vipInfoContainer = Game.getGame()._wsVipInfoContainer;
        _vip.text = "vip " + playerInfo._VIP;
        WSVIPInfo vipInfoNext = vipInfoContainer.GetPrototype(playerInfo._VIP + 1);
        WSVIPInfo vipInfoCur = vipInfoContainer.GetPrototype(playerInfo._VIP);
        // When the next level needs more than the current one, the bar shows progress toward it;
        // otherwise the bar is filled and only _tips3 is shown.
        if (vipInfoNext._needMoney > vipInfoCur._needMoney)
        {
            // Progress is total bought diamonds over the next level's threshold; for example, 450
            // bought toward 1000 gives 0.45, and the tip asks for 1000 - 450 = 550 more.
            _slider.value = (float)playerInfo._buyDiamondAmount / (float)vipInfoNext._needMoney;
            tips.SetActive(true);
            _tips3.SetActive(false);
            _tips1.text = "[ffff00]" + Language.Get("再充值{0}",((vipInfoNext._needMoney - playerInfo._buyDiamondAmount).ToString())) + "[-]";
            _tips2.text = "vip "  + (playerInfo._VIP + 1);
        }
        else
        {
            _slider.value = 1.0f;
            tips.SetActive(false);
            _tips3.SetActive(true);
        }

        // Written in both branches against the next level's threshold, for example "450/1000".
        _sliderLabel.text = playerInfo._buyDiamondAmount + "/" + vipInfoNext._needMoney;
    }

    /// <summary>
    /// Shows the expiry date only while _monthCardState is set and the time converted from
    /// _monthCardExpireTime is later than local DateTime.Now; in every other case, including
    /// _isAppleCheck, the label is blanked.
    /// </summary>
    void UpdateMonthCard()
    {
        if (LCClientConfig.Instance._clientConfig._isAppleCheck)
        {
            _monthCard.text = string.Empty;
            return;
        }

        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        if (playerInfo._monthCardState)
        {
            DateTime dt = WSTools.DateTimeSince1970AddMilliseconds(playerInfo._monthCardExpireTime);
            if (dt > System.DateTime.Now)
            {
                _monthCard.text = Language.Get("月卡到期时间：{0}", String.Format("{0:yyyy-MM-dd}", dt));
            }
            else
            {
                _monthCard.text = string.Empty;
            }
                
        }
        else
        {
            _monthCard.text = string.Empty;
        }
    }

    /// <summary>
    /// Switches pages: flips the select state of the old and new tab buttons, shows the matching
    /// content, hides the rest and starts whatever request that page needs. A click on the already
    /// active tab returns early, so its requests are not sent again.
    /// </summary>
    void ClickTagButton(GameObject sender)
    {
        if (sender == _lastBtn)
            return;
        // Every tab button is expected to carry a UIButtonSelect component.
        UIButtonSelect btnSelect = sender.GetComponent<UIButtonSelect>();
        btnSelect.Select = true;
        if (_lastBtn != null)
        {
            btnSelect = _lastBtn.GetComponent<UIButtonSelect>();
            btnSelect.Select = false;
        }
        if (sender == _btnRecharge)
        {
            _curTag = PageTag.Recharge;
            NGUITools.SetActive(_vipContent, false);
            NGUITools.SetActive(_giftTableView.gameObject, false);
            NGUITools.SetActive(_iapTableView.gameObject, true);
            NGUITools.SetActive(_monthCard.gameObject, true);

            //platform requests
            if (Global.Channel == ChannelType.Android_Tencent)
            {
                ShowTable();
                WMSDK.TencentGetActivity(gameObject.name,"TencentActivityCallback");
            }
            else if (Global.Channel == ChannelType.Channel_VTC_iOS || Global.Channel == ChannelType.Android_Vtc)
            {
                _iapTableView.UpdateTable();
            }
            else
            {
                //to get vitgin first
                SendRequestIAPVirginList();
            }


            _title.text = Language.Get("充值");
        }
        else if (sender == _btnGift)
        {
            _curTag = PageTag.Gift;

            NGUITools.SetActive(_vipContent, false);
            NGUITools.SetActive(_giftTableView.gameObject, true);
            NGUITools.SetActive(_iapTableView.gameObject, false);
            NGUITools.SetActive(_monthCard.gameObject, false);

            _title.text = Language.Get("VIP 礼包");

            PlayerInfo playerInfo = Game.getGame()._playerInfo;
            // Buy counts are requested only until one reply succeeds; the finished flag lives on
            // the shared PlayerInfo, so it outlasts this panel and later openings just redraw.
            if (!playerInfo._requestVIPGiftListFinished)
            {
                SendRequestVipGiftList();
            }
            else
            {
                _giftTableView.UpdateTable();
            }
        }
        else if (sender == _btnPower)
        {
            _curTag = PageTag.Power;

            _title.text = Language.Get("VIP 等级特权");

            NGUITools.SetActive(_vipContent, true);
            NGUITools.SetActive(_giftTableView.gameObject, false);
            NGUITools.SetActive(_iapTableView.gameObject, false);
            NGUITools.SetActive(_monthCard.gameObject, false);


            // Recentres on the player's own level every time the Power tab is chosen.
            StartCoroutine(LocalScrollView());
        }
        // Recorded last so the early-return and deselect logic above see the previous tab.
        _lastBtn = sender;
    }

    //tencent
    void TencentActivityCallback(string result)
    {
        // Element 0 is the tag that selects the branch below, and element 1 is read as the
        // payload.
        string[] tempArr = result.Split(new char[2] { '&', '&' });
        string tempStr = tempArr[0];

        if (tempStr.Equals("TencentActivity"))
        {
            string json = tempArr[1];
            _tencentActivityList.Clear();

            // Expects mp_info.utp_mpinfo to be an array of objects with num, send_num and send_ext
            // fields; the numbers arrive as strings and go through int.TryParse, so a malformed
            // value leaves 0.
            JSONObject obj = new JSONObject();
            obj.ParseJson(json);
            var mpInfo = obj.GetField("mp_info", JSONObject.Type.NULL);
            var array = mpInfo.GetField("utp_mpinfo", JSONObject.Type.ARRAY );
            for (int i = 0; i < array.list.Count; ++i)
            {
                JSONObject subObj = (JSONObject)array.list[i];
                Debug.Log("TencentActivity   num:" + subObj.GetField("num", JSONObject.Type.NULL).str + "    send:" + subObj.GetField("send_num", JSONObject.Type.NULL).str);
                TencentActivityInfo info = new TencentActivityInfo();
                int.TryParse(subObj.GetField("num", JSONObject.Type.NULL).str, out info.num);
                int.TryParse(subObj.GetField("send_num", JSONObject.Type.NULL).str, out info.extraSendDiamond);
                info.extraStr = subObj.GetField("send_ext", JSONObject.Type.NULL).str;
                _tencentActivityList.Add(info);
            }

            // Redraws the recharge table so each cell picks up its bonus through
            // FindTencentActivity.
            ShowTable();
        }
        else if (tempStr.Equals("TencentActivityError"))
        {
            string msg = tempArr[1];
            // Error payloads are shown to the player as they arrive.
            WSMessageDlg.DoModal(msg, true);
        }
        else if (tempStr.Equals("TencentActivityStop"))
        {
        }
    }

    /// <summary>
    /// Redraws the recharge list if the server item order is already held, otherwise requests it;
    /// the IAP_ITEM_ORDER reply reorders _iapItemList and redraws, so the first full draw waits for
    /// that order.
    /// </summary>
    private void ShowTable()
    {
        if (_orderInfoList.Count > 0)
        {
            _iapTableView.UpdateTable();
        }
        else
        {
            SendRequestIAPItemOrder();
        }
    }

    IEnumerator LocalScrollView()
    {
        // Each yield of a plain value waits one frame; two frames give the table time to create
        // its cells before _cellList is indexed.
        yield return -1;
        yield return -1;
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        WSVIPInfoContainer vipInfoContainer = Game.getGame()._wsVipInfoContainer;
        WSVIPInfo info = vipInfoContainer.GetPrototype(playerInfo._VIP);
        // Cells are built from the same prototype list, so the level's position in that list is
        // also its cell index.
        int index = vipInfoContainer._prototypeList.IndexOf(info);
        GameObject tar = _vipContentableView._cellList[index].gameObject;
        UICenterOnChild iScript = _vipContentableView._uiTable.GetComponent<UICenterOnChild>();
        iScript.CenterOn(tar.transform, false);
    }

    /// <summary>
    /// Table view delegate: builds the cell at index for whichever of the three tables asks, each
    /// from its own prefab, and returns null for an index past the matching list or an unknown
    /// table.
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if (table == _vipContentableView)
        {
            if (index < _infoList.Count)
            {
                GameObject go = PGResouceManage.Instance.InstantiateRes("/package_UI/VIP/UIVIPCell", ".prefab", (System.Type)typeof(GameObject), false) as GameObject;
                GameObject goChild = UIRootManage.AddChild(table._uiTable.gameObject, go, null);
                UIVIPCell cell = goChild.GetComponent<UIVIPCell>();
                // Privilege cells get no click callback.
                cell.UpdateInfo(_infoList[index], index, null);
                return cell;
            }
        }
        else if (table == _giftTableView)
        {
            if (index < _giftInfoList.Count)
            {
                GameObject go = PGResouceManage.Instance.InstantiateRes("/package_UI/VIP/UIVIPCell2", ".prefab", (System.Type)typeof(GameObject), false) as GameObject;
                GameObject goChild = UIRootManage.AddChild(table._uiTable.gameObject, go, null);
                UIVIPCell cell = goChild.GetComponent<UIVIPCell>();
                // Gift cells report their index back through BuyVIPGift, which indexes
                // _giftInfoList.
                cell.UpdateInfo(_giftInfoList[index], index, BuyVIPGift);
                return cell;
            }
        }
        else if (table == _iapTableView)
        {
            if (index < _iapItemList.Count)
            {
                GameObject go = PGResouceManage.Instance.InstantiateRes("/package_UI/VIP/UIVipCellIAP", ".prefab", (System.Type)typeof(GameObject), false) as GameObject;
                GameObject goChild = UIRootManage.AddChild(table._uiTable.gameObject, go, null);
                UIVIPCell cell = goChild.GetComponent<UIVIPCell>();

                //腾讯顶部活动确认  
                WSIAPItem info = _iapItemList[index];
                // On Android_Tencent a cell receives the bonus matching its diamond count, with 0
                // and empty text when none matches; other channels pass the shared _virgins list
                // instead.
                if (Global.Channel == ChannelType.Android_Tencent)
                {
                    TencentActivityInfo tencenInfo = FindTencentActivity(info._itemCount);
                    int extraDiamond = 0;
                    string extraStr = string.Empty;
                    if (tencenInfo != null)
                    {
                        extraDiamond = tencenInfo.extraSendDiamond;
                        extraStr = tencenInfo.extraStr;
                    }
                    cell.UpdateInfo(info, index, BuyDiamond, extraDiamond, extraStr);
                }
                else
                {
                    cell.UpdateInfo(info, index, BuyDiamond ,_virgins);
                }
                return cell;
            }
        }
        return null;
    }

    /// <summary>
    /// Called by a recharge cell with its index. Android_Efun and both VTC channels skip the
    /// confirm dialog and go straight to BuyMessageBoxCallback with button 1; ChannelType.NONE only
    /// shows a notice; all others confirm first, passing n as the dialog's user data.
    /// </summary>
    void BuyDiamond(int n)
    {
        if (Global.Channel == ChannelType.NONE)
        {
            WSMessageBox.DoModal(null, 0, Language.Get("提示"), Language.Get("此渠道暂时不支持充值"), Language.Get("关闭"), null);
        }
        else if (Global.Channel == ChannelType.Android_Efun)
        {
            BuyMessageBoxCallback(n, 1);
        }
        else if(Global.Channel == ChannelType.Android_Vtc || Global.Channel == ChannelType.Channel_VTC_iOS)
        {
            BuyMessageBoxCallback(n, 1);
        }
        else
        {
            WSMessageBox.DoModal(new WSMessageBoxDelegate(BuyMessageBoxCallback), n, Language.Get("提示"), Language.Get("是否要购买道具?"), Language.Get("确定"), Language.Get("取消"), false);
        }
    }

    /// <summary>
    /// Button index 1 is the confirm button, and userData is the cell index into _iapItemList.
    /// Nothing is sent in the macOS editor. Otherwise purchase starts by asking the server for a
    /// transaction id, whose reply hands off to SDKManage.Pay.
    /// </summary>
    void BuyMessageBoxCallback(int userData, int btIndex)
    {
        if (btIndex == 1)
        {
            if(Application.platform != RuntimePlatform.OSXEditor)
            {
                WSIAPItem info = _iapItemList[userData];
                SendRequestIAPSDKTransactionId(info._identifier);
            }
        }
    }

    /// <summary>
    /// Opens the gift detail panel on the screen-centre anchor for gift n; its confirm action calls
    /// ClickSureCallback with the same index.
    /// </summary>
    void BuyVIPGift(int n)
    {
        GameObject go = PGResouceManage.Instance.InstantiateRes("/package_UI/VIP/UIVIPGiftPanel", ".prefab", (System.Type)typeof(GameObject), false) as GameObject;
        GameObject goChild = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, go, null);
        UIVIPGiftPanel vipGiftPanel = goChild.GetComponent<UIVIPGiftPanel>();
        vipGiftPanel.init(_giftInfoList[n], n , ClickSureCallback);
    }

    /// <summary>
    /// Checks locally before asking the server: a gift already bought once is ignored silently,
    /// while too low a VIP level or too few diamonds offers a jump to the recharge tab; for
    /// example, a cost of 300 with 200 diamonds shows the prompt.
    /// </summary>
    void ClickSureCallback(int n)
    {
        WSVIPGiftInfo info = _giftInfoList[n];
        if (info._curBuyCount >= 1)
        {
            return;
        }
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        if (playerInfo._VIP < info._vipLevel)
        {
            // 444 tags the dialog so MessageBoxCallback can recognise it; both prompts here share
            // that tag and the same outcome.
            WSMessageBox.DoModal(new WSMessageBoxDelegate(MessageBoxCallback), 444, Language.Get("提示"), Language.Get("VIP 等级不够,是否前往充值?"), Language.Get("确定"), Language.Get("取消"), false);
            return;
        }
        if (playerInfo._diamond < info._cost)
        {
            string content = Language.Get("钻石不足,是否前往充值?");
            WSMessageBox.DoModal(new WSMessageBoxDelegate(MessageBoxCallback), 444, Language.Get("提示"), content, Language.Get("确定"), Language.Get("取消"), false);
            return;
        }

        SendRequestVipBuyGift(info._id);
    }

    /// <summary>
    /// Acts only on dialogs tagged 444 and only on button 1, which switches to the recharge tab.
    /// </summary>
    void MessageBoxCallback(int userData, int btIndex)
    {
        if (userData == 444)
        {
            if (btIndex == 1)
            {
                ClickTagButton(_btnRecharge);
            }
        }
    }

    /// <summary>
    /// Receives the cell the carousel stopped on; ignored unless the Power tab is active, it maps
    /// the cell to its index and refreshes the title and arrows.
    /// </summary>
    void TableViewDidScrollEnd(GameObject obj)
    {
        if (_lastBtn != _btnPower)
            return;
        UIVIPCell cell = obj.GetComponent<UIVIPCell>();
        int index = _vipContentableView._cellList.IndexOf(cell);
        UpdateInfo(index);
    }

    /// <summary>
    /// Shows the title for entry n and hides the left arrow on the first entry and the right arrow
    /// on the last; the side labels show the levels either side of vipInfo._level. For example, n =
    /// 2 with three entries gives n &gt;= count - 1, so the right arrow hides.
    /// </summary>
    void UpdateInfo(int n)
    {
        WSVIPInfoContainer vipInfoContainer = Game.getGame()._wsVipInfoContainer;
        WSVIPInfo vipInfo = vipInfoContainer._prototypeList[n];

        _title.text = Language.Get("{0}等级特权","VIP" + vipInfo._level);

        if (n <= 0)
        {
            _leftLabel.text = string.Empty;
            _btnLeft.SetActive(false);
        }
        else
        {
            _leftLabel.text = "vip " + (vipInfo._level - 1);
            _btnLeft.SetActive(true);
        }
        int count = _infoList.Count;
        if (n >= count-1)
        {
            _rightLabel.text = string.Empty;
            _btnRight.SetActive(false);
        }
        else
        {
            _rightLabel.text = "vip " + (vipInfo._level + 1);
            _btnRight.SetActive(true);
        }
        _curSliderIndex = n;
    }

    /// <summary>
    /// Animates centring on the previous cell; _curSliderIndex is not changed here but by
    /// UpdateInfo once the scroll ends.
    /// </summary>
    void ClickLeft()
    {
        if (_curSliderIndex > 0)
        {
            GameObject go = (GameObject)_vipContentableView._cellList[(_curSliderIndex-1)].gameObject;
            UICenterOnChild iScript = _vipContentableView._uiTable.GetComponent<UICenterOnChild>();
            iScript.CenterOn(go.transform, true);
        }
    }

    /// <summary>
    /// Mirror of ClickLeft, bounded by the last entry of _infoList.
    /// </summary>
    void ClickRight()
    {
        if (_curSliderIndex < _infoList.Count -1)
        {
            GameObject go = (GameObject)_vipContentableView._cellList[(_curSliderIndex + 1)].gameObject;
            UICenterOnChild iScript = _vipContentableView._uiTable.GetComponent<UICenterOnChild>();
            iScript.CenterOn(go.transform, true);
        }
    }

    /// <summary>
    /// Every sender here follows one pattern: serialize the protobuf message into a MemoryStream,
    /// rewind it so Send reads from the start, then send it under its command id. The reply arrives
    /// through OnReceiveEvent under the same id.
    /// </summary>
    void SendRequestVipGiftList()
    {
        ixteTro.VIPGiftListRequest request = new ixteTro.VIPGiftListRequest();
        System.IO.Stream stream = new System.IO.MemoryStream();
        Serializer.Serialize<ixteTro.VIPGiftListRequest>(stream, request);
        stream.Seek(0, System.IO.SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.VIP_GIFT_LIST, stream, true);
    }

    void SendRequestVipBuyGift(int giftId)
    {
        ixteTro.BuyVipGiftRequest request = new ixteTro.BuyVipGiftRequest();
        request.id = giftId;
        System.IO.Stream stream = new System.IO.MemoryStream();
        Serializer.Serialize<ixteTro.BuyVipGiftRequest>(stream, request);
        stream.Seek(0, System.IO.SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.VIP_GIFT_BUY, stream, true);
    }

    /// <summary>
    /// Sends a store receipt with its transaction id; the reply is handled under IAP_VERIFY_IOS and
    /// is the only request here sent with false as the last argument.
    /// </summary>
    void SendRequestIAPVerify(string receipt, string transactionId)
    {
        ixteTro.IOSVerifyRequest request = new ixteTro.IOSVerifyRequest();
        request.receipt = receipt;
        request.transactionId = transactionId;
        System.IO.Stream stream = new System.IO.MemoryStream();
        Serializer.Serialize<ixteTro.IOSVerifyRequest>(stream, request);
        stream.Seek(0, System.IO.SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.IAP_VERIFY_IOS, stream, false);
    }

    /// <summary>
    /// itemIdentifier is the chosen item's _identifier; the reply carries it back as itemMsg
    /// together with a transaction id.
    /// </summary>
    void SendRequestIAPSDKTransactionId(string itemIdentifier)
    {
        SDKVerifyRequest request = new SDKVerifyRequest();
        request.itemMsg = itemIdentifier;
        System.IO.Stream stream = new System.IO.MemoryStream();
        Serializer.Serialize<SDKVerifyRequest>(stream, request);
        stream.Seek(0, System.IO.SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.IAP_SDK_GET_TRANSACTION_ID, stream, true);
    }

    void SendRequestIAPVirginList()
    {
        IAPVirginListRequest request = new IAPVirginListRequest();
        System.IO.Stream stream = new System.IO.MemoryStream();
        Serializer.Serialize<IAPVirginListRequest>(stream, request);
        stream.Seek(0, System.IO.SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.IAP_VIRGIN_LIST, stream, true);
    }

    void SendRequestIAPItemOrder()
    {
        CheckIapItemOrderRequest request = new CheckIapItemOrderRequest();
        System.IO.Stream stream = new System.IO.MemoryStream();
        Serializer.Serialize<CheckIapItemOrderRequest>(stream, request);
        stream.Seek(0, System.IO.SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.IAP_ITEM_ORDER, stream, true);
    }

    /// <summary>
    /// Replies are processed only while the panel is enabled. OnDisable passes a new delegate for
    /// the same method and target, which compares equal to this one in C#.
    /// </summary>
    public void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(new Game.OnReceiveDelegate(OnReceiveEvent));
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(new Game.OnReceiveDelegate(OnReceiveEvent));
    }

    /// <summary>
    /// Receives every command the game passes to registered listeners and handles those this panel
    /// uses; anything else falls to default.
    /// </summary>
    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.Tencent_Verify:
            {
                TencentVerifyResponse response = Serializer.Deserialize<TencentVerifyResponse>(Game.BytesToStream(data));
                if (response.messageResponse.state == (int)ErrorID.Succeed)
                {
                    // A successful verification queries the bonus activity again, and its callback
                    // redraws the recharge table.
                    WMSDK.TencentGetActivity(gameObject.name, "TencentActivityCallback");
                }
                else
                {
                }
            }
            break;
            case CMD.VIP_GIFT_LIST:
            {
                ixteTro.VIPGiftListResponse response = Serializer.Deserialize<ixteTro.VIPGiftListResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.VIP_GIFT_LIST, response, 1);
                if (response.messageResponse.state == (int)ixteTro.ErrorID.Succeed)
                {
                    // Copies server buy counts onto local gift entries with the same id; gifts
                    // missing from the reply keep their current counts.
                    foreach(VipProductInfo info in response.vipProductList)
                    {
                        foreach(WSVIPGiftInfo giftInfo in _giftInfoList)
                        {
                            if (giftInfo._id == info.id)
                            {
                                giftInfo._curBuyCount = info.finishBuyCount;
                            }
                        }
                    }
                    _giftTableView.UpdateTable();
                    PlayerInfo playerInfo = Game.getGame()._playerInfo;
                    // Set only on success, so a failed request is retried on the next Gift tab
                    // click.
                    playerInfo._requestVIPGiftListFinished = true;
                }
                else
                {
                    WSMessageDlg.DoModal(response.messageResponse.msg, true);
                }
            }
            break;
            case CMD.VIP_GIFT_BUY:
            {
                ixteTro.BuyVipGiftResponse response = Serializer.Deserialize<ixteTro.BuyVipGiftResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.VIP_GIFT_BUY, response, 1);
                if (response.messageResponse.state == (int)ixteTro.ErrorID.Succeed)
                {
                    // Bumps the local count of the bought gift so the table shows it as bought
                    // without another list request, then applies the drops, refreshes the player
                    // data view and requests the money balance.
                    foreach (WSVIPGiftInfo giftInfo in _giftInfoList)
                    {
                        if (giftInfo._id == response.id)
                        {
                            giftInfo._curBuyCount += 1;
                            break;
                        }
                    }
                    _giftTableView.UpdateTable();
                    //add drop items
                    PlayerInfo playerInfo = Game.getGame()._playerInfo;
                    playerInfo.UpdateItemsByDropresult(response.dropResults, true);
                    _rpgDelegate._playerDataScript.UpdateInfo();
                    Game.getGame().SendRequestPlayerMoney(true);
                }
                // The server message is shown whether the purchase succeeded or not.
                WSMessageDlg.DoModal(response.messageResponse.msg, true);
            }
            break;
            case CMD.IAP_VERIFY_IOS:
            {
                ixteTro.IOSVerifyResponse response = Serializer.Deserialize<ixteTro.IOSVerifyResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.IAP_VERIFY_IOS, response, 1);
                if (response.messageResponse.state == (int)ErrorID.Succeed)
                {
                    // Status 0 refreshes player info, first charge state and the virgin list;
                    // other statuses only close the overlay and show the server message.
                    if (response.returnStatus == 0)
                    {
                        Game.getGame().SendRequestPlayerInfo(false);
                        Game.getGame().SendFirstChargeInit();
                        SendRequestIAPVirginList();
                    }
                    else if (response.returnStatus == 9999)
                    {
                    }
                }
                else
                {
                }
                // Removes the waiting overlay whatever the outcome.
                ShowTips(false, string.Empty);
                WSMessageDlg.DoModal(response.messageResponse.msg, true);
            }
            break;

            //platform sdk
            case CMD.IAP_SDK_GET_TRANSACTION_ID:
            {
                ixteTro.SDKVerifyResponse response = Serializer.Deserialize<ixteTro.SDKVerifyResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.IAP_SDK_GET_TRANSACTION_ID, response, 1);
                if (response.messageResponse.state == (int)ErrorID.Succeed)  
                {
                    // Hands the server-issued transaction id and item identifier to the platform
                    // SDK to start payment.
                    SDKManage.getInstance().Pay(response.itemMsg, response.transactionId);
                }
                else
                {
                    WSMessageDlg.DoModal(response.messageResponse.msg, true);
                }
            }
            break;
            case CMD.IAP_SDK_TRANSACTION_CHECK:
            {
                SDKVerifyCheckResponse response = Serializer.Deserialize<SDKVerifyCheckResponse>(Game.BytesToStream(data));
                // A zero status fetches the virgin list again, which then redraws the recharge
                // table through ShowTable.
                if (response.returnStatus == 0 )
                {
                    SendRequestIAPVirginList();
                }
            }
            break;
            case CMD.CMD_GET_PLAYER_INFO:
            {
                // Player data changed, so the VIP bar and month card are redrawn.
                UpdateVIPInfo();

                UpdateMonthCard();
            }
                break;
            case CMD.CMD_PLAYER_MONEY_CHECK:
                {
                }
                break;

            case CMD.IAP_VIRGIN_LIST:
            {
                ixteTro.IAPVirginListResponse response = Serializer.Deserialize< ixteTro.IAPVirginListResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.IAP_VIRGIN_LIST, response, 1);
                if (response.messageResponse.state == (int)ErrorID.Succeed)  
                {
                    _virgins.Clear();
                    // The list is replaced rather than merged, then ShowTable redraws or first
                    // fetches the item order.
                    _virgins.AddRange(response.virgins.GetRange(0 , response.virgins.Count));
                    ShowTable();
                }
                else
                {
                }
            }
            break;
            case CMD.IAP_ITEM_ORDER:
            {
                ixteTro.CheckIapItemOrderResponse response = Serializer.Deserialize< ixteTro.CheckIapItemOrderResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.IAP_ITEM_ORDER, response, 1);
                if (response.messageResponse.state == (int)ErrorID.Succeed)
                {
                    _orderInfoList.Clear();
                    _orderInfoList.AddRange(response.iapItemInfo.GetRange(0 , response.iapItemInfo.Count));
                    // Sorts the server entries by ascending order value.
                    _orderInfoList.Sort(SortByItemOrderInfo);

                    // Rebuilds _iapItemList in the sorted order from a copy of itself, matching by
                    // id; items absent from the reply are dropped. For example, local ids {1, 2,
                    // 3} with replies ordering id 3 before id 1 give [3, 1].
                    List<WSIAPItem> iapItemList = new List<WSIAPItem>();
                    iapItemList.AddRange(_iapItemList.GetRange(0 , _iapItemList.Count));
                    _iapItemList.Clear();
                    foreach (var itemInfo in _orderInfoList)
                    {
                        foreach (var item in iapItemList)
                        {
                            if (item._id == itemInfo.id)
                            {
                                _iapItemList.Add(item);
                                break;
                            }
                        }
                    }
                    iapItemList.Clear();
                    _iapTableView.UpdateTable();
                }
                else
                {
                }
            }
            break;
            default:
                break;
        }
    }

    /// <summary>
    /// Ascending by order; entries with equal order may come out in any order, since List.Sort is
    /// not stable.
    /// </summary>
    int SortByItemOrderInfo(IapItemInfo a, IapItemInfo b)
    {
        return a.order.CompareTo(b.order);
    }

    /// <summary>
    /// Shows the waiting overlay with the given text, creating it on the loading layer if needed,
    /// or destroys it when display is false.
    /// </summary>
    void ShowTips(bool display , string tips)
    {
        if (display)
        {
            if (_waiting == null)
            {
                GameObject go = PGResouceManage.Instance.InstantiateRes("/package_UI/public/UIIAPWaiting", ".prefab", (System.Type)typeof(GameObject), false) as GameObject;
                GameObject goChild = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, go, null, UIRootManage.UIType.UI_TYPE_LOADING);
                _waiting = goChild.GetComponent<UIIAPWaiting>();
            }
            _waiting.UpdateTips(tips);
        }
        else
        {
            if (_waiting != null)
            {
                Destroy(_waiting.gameObject);
            }
            _waiting = null;
        }
    }
}
