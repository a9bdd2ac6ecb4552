/*
 * Drives the trial-instance selection panel. init binds each prebuilt cell in _cellList to the
 * prototype entry at the same index and then asks the server for the player's proving list. When
 * the PROVING_LIST reply arrives in OnReceiveEvent, each cell is greyed or lit. Clicking a cell
 * opens a difficulty popup, and choosing a stage there opens a drop panel that either starts a
 * battle through the formation screen or sends a quick-wipe request. _curSelectedInstance and
 * _curSelectedStage carry the selection between these callbacks, and server replies are handled
 * only while the component is enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using ixteTro;
using ProtoBuf;

/// <summary>
/// 试炼副本
/// </summary>
public class UIProvingPanel : UIBase
{
    public GameObject _btnClose;
    /// <summary>
    /// Index into _infoList, set by ClickCellCallback and read by every later handler: buying
    /// attempts, choosing a stage, fighting and wiping.
    /// </summary>
    private int _curSelectedInstance;
    /// <summary>
    /// Index into the selected instance's _stageList, set by ChooseLevelCallback and read by
    /// EnterFightCallback and SendStageWipeRequest.
    /// </summary>
    private int _curSelectedStage;
    /// <summary>
    /// Popup created by ClickCellCallback; UpdatePopView refreshes it only while this reference is
    /// non-null, and EnterFightCallback destroys it.
    /// </summary>
    private GameObject _popPanel;
    /// <summary>
    /// Kept so that CMD_ONE_ITEM replies can refresh the wipe-item count shown on the drop panel.
    /// </summary>
    private UIInstanceDropScript _dropPanel;
    /// <summary>
    /// Supplied through UpdateView and used to open pages, check diamonds and wipe items, buy
    /// strength and open the formation screen; the default argument leaves it null.
    /// </summary>
    private RPGManage _rpgDelegate;

    /// <summary>
    /// Cells are assigned in the inspector; cell i is paired with _infoList[i] purely by position.
    /// </summary>
    public List<GameObject> _cellList = new List<GameObject>();

    /// <summary>
    /// init replaces this with the container's own prototype list, so the panel shares that list
    /// rather than holding a copy.
    /// </summary>
    private List<WSProvingInstanceInfo> _infoList = new List<WSProvingInstanceInfo>();

    void Start()
    {

    }

    void Close()
    {
        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
        if (guideManage.CheckCurGuide(WSGuideType.STAGE_ACTIVITY))
        {
            guideManage.FinishCurGuide();
            guideManage._justFinishGuide = true;
        }
        
        base.Close();
        UIRootManage.DelChild(gameObject);
    }

    /// <summary>
    /// init must run before any click. It wires the close button to Close by method name and gives
    /// each cell its index, which comes back as the argument of ClickCellCallback.
    /// </summary>
    public void init(int tag, OnDelegateWithInt closeDelegate, RPGManage rpg)
    {
        //处理按钮事件触发
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
        WSProvingInstanceInfoContainer container = Game.getGame()._wsProvingInstanceInfoContainer;
        _infoList = container._prototypeList;

        // Assumes _infoList has at least as many entries as _cellList; prototypes past the cell
        // count get no cell.
        for (int i = 0; i < _cellList.Count; i++)
        {
            UIInstanceCell cell = _cellList[i].GetComponent<UIInstanceCell>();

            cell.UpdateInfo(_infoList[i], i, ClickCellCallback);
        }

        UpdateView(tag, closeDelegate, rpg);
    }

    /// <summary>
    /// Registers the tag and close delegate with the base class, stores the manager, then requests
    /// the proving list; cell states change only when the reply comes back.
    /// </summary>
    public void UpdateView(int tag, OnDelegateWithInt closeDelegate, RPGManage del=null)
    {
        InitBase(tag, closeDelegate);

        _rpgDelegate = del;

        Game.getGame().SendRequestProvingList();
    }

    /// <summary>
    /// Refresh overload that skips the base registration, replaces the manager and re-requests the
    /// list; calling it with no argument clears _rpgDelegate.
    /// </summary>
    public void UpdateView(RPGManage del=null)
    {
        _rpgDelegate = del;
        Game.getGame().SendRequestProvingList();
    }

    /// <summary>
    /// A cell is greyed when the player's level is below its limit level or when
    /// CheckInstanceIsOpen returns null, and lit with a gradient otherwise.
    /// </summary>
    void UpdateCellList()
    {
        PlayerInfo info = Game.getGame()._playerInfo;
        // Ends up as the first cell in list order whose instance is open, whatever its level; the
        // non-forced guide pointer is placed on it.
        UIInstanceCell hightLevelCell = null;
        for (int i = 0; i < _cellList.Count; i++)
        {
            UIInstanceCell cell = _cellList[i].GetComponent<UIInstanceCell>();
            WSProvingInstanceInfo heroInfo = _infoList[i];

            if (hightLevelCell == null && info._provingInstance.CheckInstanceIsOpen(heroInfo._id) != null)
            {
                hightLevelCell = cell;
            }

            // Example: at level 20 with a _limitLevel of 25 the cell is grey even if the instance
            // is open; at level 30 the open check decides.
            if (info._level < heroInfo._limitLevel)
            {
                NGUITools.SetGrey(cell._icon, true, true);
                NGUITools.SetGrey(cell._title.gameObject, true, true);
                cell._instanceName.color = Color.gray;
                cell._instanceName.applyGradient = false;
            }
            else if (info._provingInstance.CheckInstanceIsOpen(heroInfo._id) == null)
            {
                NGUITools.SetGrey(cell._icon, true, true);
                NGUITools.SetGrey(cell._title.gameObject, true, true);
                cell._instanceName.color = Color.gray;
                cell._instanceName.applyGradient = false;
            }
            else
            {
                NGUITools.SetGrey(cell._icon, false, true);
                NGUITools.SetGrey(cell._title.gameObject, false, true);
                cell._instanceName.color = Color.white;
                cell._instanceName.applyGradient = true;
            }
        }

        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
        // The guide hint appears only when some instance is open and the STAGE_ACTIVITY guide is
        // current.
        if (hightLevelCell != null && guideManage.CheckCurGuide(WSGuideType.STAGE_ACTIVITY))
        {
            UIGuideNoForceManage.Show(string.Empty, hightLevelCell._icon.transform.position, hightLevelCell.gameObject, true);
        }
    }

    /// <summary>
    /// 点击副本Cell的回调
    /// </summary>
    void ClickCellCallback(int n)
    {
        PlayerInfo info = Game.getGame()._playerInfo;
        WSProvingInstanceInfo instanceInfo = _infoList[n];

        // 先检查等级
        if (info._level < instanceInfo._limitLevel)
        {
            WSMessageDlg.DoModal(Language.Get("君主等级达到{0}级开启", new string[] { instanceInfo._limitLevel.ToString() }), true);
            return;
        }

        // A null record means the instance is closed; a non-null record also carries the finish
        // and purchase counts used below.
        ixteTro.ProvingInstanceInfo provingInfo = info._provingInstance.CheckInstanceIsOpen(instanceInfo._id);

        // 再检查副本是否开启
        if (provingInfo == null)
        {
            WSMessageDlg.DoModal(instanceInfo._describe, true);
            return;
        }

        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
        if (guideManage.CheckCurGuide(WSGuideType.STAGE_ACTIVITY))
        {
            // Removes the guide pointer placed by UpdateCellList before the popup covers the cell.
            UIGuideNoForceManage.DestroyInstance();
        }

        // 最后打开副本难度选择panel
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Proving/UIProvingPopPanel", ".prefab", typeof(GameObject), false);
        GameObject temp = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
        UIProvingPopPanel panel = temp.GetComponent<UIProvingPopPanel>();
        panel.init(_infoList[n], ChooseLevelCallback, BuyCount);
        // Remaining attempts are _limitCount minus currentFinishNum; for example, a limit of 3
        // with 1 finish shows 2.
        panel.UpdateCount(instanceInfo._limitCount - provingInfo.currentFinishNum);
        // The popup callbacks read this index to find the instance they act on.
        _curSelectedInstance = n;
        _popPanel = temp;
    }

    /// <summary>
    /// Recomputes the popup's remaining count from the current player data; called after the list
    /// and purchase replies.
    /// </summary>
    void UpdatePopView()
    {
        // 更新加次数
        if (_popPanel != null)
        {
            PlayerInfo info = Game.getGame()._playerInfo;
            WSProvingInstanceInfo instanceInfo = _infoList[_curSelectedInstance];
            ixteTro.ProvingInstanceInfo provingInfo = info._provingInstance.CheckInstanceIsOpen(instanceInfo._id);

            UIProvingPopPanel stagePanel = _popPanel.GetComponent<UIProvingPopPanel>();
            stagePanel.UpdateCount(instanceInfo._limitCount - provingInfo.currentFinishNum);
        }
    }

    /// <summary>
    /// 选择副本关卡的回调
    /// </summary>
    void ChooseLevelCallback(int n)
    {
        PlayerInfo info = Game.getGame()._playerInfo;
        WSProvingInstanceInfo instanceInfo = _infoList[_curSelectedInstance];
        WSProvingStageInfo stageInfo = instanceInfo._stageList[n];

        // 先检查等级
        if (info._level < stageInfo._limitLevel)
        {
            string str = Language.Get("君主等级达到{0}级开启", new string[] { stageInfo._limitLevel.ToString() });
            WSMessageDlg.DoModal(str, true);

            return;
        }

        // 检查体力
        if (!CheckStrength(instanceInfo._strength))
        {
            return;
        }

        // 检查副本挑战次数
        if (!CheckAttackCount())
        {
            WSMessageDlg.DoModal(Language.Get("次数不足"), true);
            return;
        }

        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
        if (guideManage.CheckCurGuide(WSGuideType.STAGE_ACTIVITY))
        {
            UIGuideNoForceManage.DestroyInstance();
        }

        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Instance/UIInstanceDropPanel", ".prefab", typeof(GameObject), false);
        GameObject temp = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
        UIInstanceDropScript stagePanel = temp.GetComponent<UIInstanceDropScript>();
        // The strength cost comes from the instance, not the stage, so every stage of one instance
        // is checked and shown with the same cost.
        stagePanel.init(stageInfo, instanceInfo._strength, EnterFightCallback, WipeCallback);
        _curSelectedStage = n;
        _dropPanel = stagePanel;
    }

    /// <summary>
    /// Purchases are capped by the current VIP level's _buyProvingCount. At the cap, a player at
    /// the last VIP entry's level or above is told to wait, and anyone else gets dialog 100
    /// pointing to the VIP page. Below the cap, dialog 200 quotes the price of the next purchase.
    /// </summary>
    void BuyCount()
    {
        PlayerInfo info = Game.getGame()._playerInfo;
        WSProvingInstanceInfo instanceInfo = _infoList[_curSelectedInstance];
        ixteTro.ProvingInstanceInfo provingInfo = info._provingInstance.CheckInstanceIsOpen(instanceInfo._id);

        // 再检查副本是否开启
        if (provingInfo == null)
        {
            WSMessageDlg.DoModal(instanceInfo._describe, true);
            return;
        }

        
        WSVIPInfoContainer container = Game.getGame()._wsVipInfoContainer;
        WSVIPInfo info1 = container.GetPrototype(info._VIP);
        if (provingInfo.buyProvingCount >= info1._buyProvingCount)
        {
            // 是不是要去提示升级VIP
            var lastInfo = container._prototypeList[container._prototypeList.Count - 1];
            if (info._VIP >= lastInfo._level)
            {
                WSMessageBox.DoModal(null, 0, Language.Get("提示"), Language.Get("今天的次数已用完，明天再来吧"), Language.Get("关闭"), null, false);
            }
            else
            {
                string str = Language.Get("今日您已经重置{0}次了，购买更多次数需要更高的VIP等级", new string[] { provingInfo.buyProvingCount.ToString() });
                WSMessageBox.DoModal(MessageBoxCallback, 100, Language.Get("提示"), str, Language.Get("查看特权"), Language.Get("关闭"), false);
            }

            return;
        }
        else
        {
            // The price is looked up by purchase number; after 2 purchases the cost of the 3rd is
            // quoted, and the text shows the cap minus 2 purchases left.
            int cost = container.GetCostByCountWithFunc(provingInfo.buyProvingCount + 1, WSVIPInfo.Func.Proving);
            string str = Language.Get("是否花费{0}钻石购买次数？还可以购买{1}次", new string[] { cost.ToString(), (info1._buyProvingCount - provingInfo.buyProvingCount).ToString() });
            WSMessageBox.DoModal(MessageBoxCallback, 200, Language.Get("提示"), str, Language.Get("确定"), Language.Get("取消"), false);
        }
    }

    /// <summary>
    /// userData tells which dialog answered (100, 200 or 789, as passed in BuyCount and
    /// WipeCallback), and nothing happens unless btnIndex is 1.
    /// </summary>
    void MessageBoxCallback(int userData, int btnIndex)
    {
        if (userData == 100)          // 跳转到VIP特权界面
        {
            if (btnIndex == 1)
            {
                _rpgDelegate.OpenPage(UIPageName.VIPIntro);
            }
        }
        else if (userData == 200)    // 购买副本次数
        {
            if (btnIndex == 1)
            {
                PlayerInfo info = Game.getGame()._playerInfo;
                WSProvingInstanceInfo instanceInfo = _infoList[_curSelectedInstance];
                // Open state and price are read again here instead of being taken from BuyCount,
                // so the diamond check uses the current purchase count.
                ixteTro.ProvingInstanceInfo provingInfo = info._provingInstance.CheckInstanceIsOpen(instanceInfo._id);

                // 再检查副本是否开启
                if (provingInfo == null)
                {
                    return;
                }

                WSVIPInfoContainer container = Game.getGame()._wsVipInfoContainer;
                int cost = container.GetCostByCountWithFunc(provingInfo.buyProvingCount + 1, WSVIPInfo.Func.Proving);
                if (!_rpgDelegate.CheckPlayerDiamond(cost))
                {
                    return;
                }

                // No count is changed locally; the popup is refreshed when the PROVING_COUNT_BUY
                // reply arrives.
                Game.getGame().SendRequestProvingBuyCount(instanceInfo._id);
            }
        }
        else if (userData == 789)     // 使用钻石快速扫荡
        {
            if (btnIndex == 1)
            {
                PlayerInfo info = Game.getGame()._playerInfo;

                // Checks the same fixed cost of 1 diamond that WipeCallback's message quotes.
                if (!_rpgDelegate.CheckPlayerDiamond(1))
                {
                    return;
                }

                SendStageWipeRequest(1);
            }
        }
    }

    /// <summary>
    /// 点击任意关卡Cell的回调，直接进入战斗
    /// </summary>
    void EnterFightCallback()
    {
        // Writes the battle description into the shared Game._battleInfo before opening the
        // formation screen with the stage's units; only the difficulty popup is destroyed here.
        PlayerInfo info = Game.getGame()._playerInfo;
        WSProvingInstanceInfo instanceInfo = _infoList[_curSelectedInstance];
        WSProvingStageInfo stagaInfo = instanceInfo._stageList[_curSelectedStage];

        BattleInfo battleInfo = new BattleInfo();
        battleInfo._type = BattleType.PVE_PROVING;
        battleInfo._stageId = stagaInfo._id;
        battleInfo._isLeft = true;
        battleInfo._battleSceneId = stagaInfo._sceneId;
        Game.getGame()._battleInfo = battleInfo;
        _rpgDelegate.OpenFormation(UIFormationType.Battle, stagaInfo._stageUnitList);

        if (_popPanel != null)
        {
            Destroy(_popPanel);
        }
    }

    /// <summary>
    /// Runs the same count and strength checks as entering a fight. Without a wipe item, dialog 789
    /// offers a diamond wipe, and MessageBoxCallback sends the request after confirmation.
    /// </summary>
    void WipeCallback()
    {
        if (!CheckAttackCount())
        {
            WSMessageDlg.DoModal(Language.Get("次数不足"), true);
            return;
        }

        WSProvingInstanceInfo instanceInfo = _infoList[_curSelectedInstance];
        if (!CheckStrength(instanceInfo._strength))
        {
            return;
        }

        if (!_rpgDelegate.CheckWipeItem(1))
        {
            string str = Language.Get("扫荡卷不足，将花费{0}个钻石来完成扫荡{1}次扫荡", new string[] { 1.ToString(), 1.ToString() });
            WSMessageBox.DoModal(MessageBoxCallback, 789, Language.Get("提示"), str, Language.Get("确定"), Language.Get("取消"), true);
            return;
        }

        SendStageWipeRequest(1);
    }

    /// <summary>
    /// Returns false and starts the strength purchase when _dailyStrength is below m; equality
    /// passes, so 10 strength covers a cost of 10.
    /// </summary>
    bool CheckStrength(int m)
    {
        PlayerInfo info = Game.getGame()._playerInfo;
        if (info._dailyStrength < m)
        {
            _rpgDelegate.BuyStrength();
            return false;
        }

        return true;
    }

    /// <summary>
    /// Fails only when the record exists and its finish count has reached _limitCount; a closed
    /// instance with a null record passes.
    /// </summary>
    bool CheckAttackCount()
    {
        PlayerInfo info = Game.getGame()._playerInfo;
        WSProvingInstanceInfo instanceInfo = _infoList[_curSelectedInstance];
        ixteTro.ProvingInstanceInfo provingInfo = info._provingInstance.CheckInstanceIsOpen(instanceInfo._id);
        if (provingInfo != null && provingInfo.currentFinishNum >= instanceInfo._limitCount)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Serializes a protobuf QuickProvingRequest for the selected stage; the stream is rewound so
    /// Send reads the bytes from the start.
    /// </summary>
    void SendStageWipeRequest(int stegeId)
    {
        PlayerInfo info = Game.getGame()._playerInfo;
        WSProvingInstanceInfo instanceInfo = _infoList[_curSelectedInstance];
        WSProvingStageInfo stagaInfo = instanceInfo._stageList[_curSelectedStage];

        QuickProvingRequest request = new QuickProvingRequest();
        request.stageId = stagaInfo._id;

        MemoryStream stream = new MemoryStream();
        Serializer.Serialize<QuickProvingRequest>(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send(12004, stream, true);
    }

    /// <summary>
    /// Pairs with OnDisable so that replies are handled only while the panel is enabled and the
    /// delegate is not left registered.
    /// </summary>
    void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    /// <summary>
    /// Dispatches server replies by command id; any command not listed here is ignored.
    /// </summary>
    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.PROVING_LIST:
                {
                    AllProvingInstanceResponse resp = Serializer.Deserialize<AllProvingInstanceResponse>(Game.BytesToStream(data));

                    // State 0 means success; any other state shows the server's message instead.
                    if (resp.messageResponse.state == 0)
                    {
                        UpdateCellList();
                        UpdatePopView();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                break;

            case CMD.PROVING_COUNT_BUY:
                {
                    ProvingFightCountBuyResponse resp = Serializer.Deserialize<ProvingFightCountBuyResponse>(Game.BytesToStream(data));

                    if (resp.messageResponse.state == 0)
                    {
                        UpdatePopView();
                    }
                }
                break;

            case CMD.PROVING_STAGE_WIPE:
                {
                    QuickProvingResponse resp = Serializer.Deserialize<QuickProvingResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.PROVING_STAGE_WIPE, resp, 1);

                    if (resp.messageResponse.state == 0)
                    {
                        // Each drop result is applied to the player's items before the trophy
                        // panel displays the same results.
                        foreach (DropResult result in resp.dropResults)
                        {
                            Game.getGame()._playerInfo.UpdateItemsByDropresult(result, true);
                        }

                        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UITrophyPanel", ".prefab", typeof(GameObject), false);
                        GameObject temp = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                        UITrophyScript trophyPanel = temp.GetComponent<UITrophyScript>();
                        trophyPanel.init(resp.dropResults, false, StageType.provingStage);

                        // Re-requesting the list refreshes the cells and the open popup once the
                        // new PROVING_LIST reply arrives.
                        Game.getGame().SendRequestProvingList();

                        // 因为消耗的有战役扫荡卷，所以需要发获取单个物品的协议
                        Game.getGame().SendRequestCheckOneItem(Game.getGame()._config.WipeItemId);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                break;

            case CMD.CMD_ONE_ITEM:
                {
                    // Reacts to any single-item reply, not only the one requested after a wipe, as
                    // long as a drop panel has been opened.
                    if (_dropPanel != null)
                    {
                        _dropPanel.UpdateWipeItemCount();
                    }
                }
                break;
        }
    }
}
