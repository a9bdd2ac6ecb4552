/*
 * Drives the tactics instance screen: it lists the instance prototypes in a table, then walks the
 * player from an instance to a stage to either a fight or a wipe. Every step checks shared player
 * state (attack count, purchases, VIP level, daily clears), and a failing check shows a dialog
 * instead of going on. Requests go to the server as protobuf messages. Replies come back through
 * OnReceiveEvent, which writes the new counts into the player's tactics state and refreshes the
 * label and table. _curInstanceId and _curStageId are set by the choose callbacks and read by the
 * later fight, wipe and buy steps, so those steps depend on the choices made earlier.
 */
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UITacticsPanel : UIBase, OWTableViewDelegate
{
    public OWTableView _tableView;
    public UILabel _labelCount;
    public GameObject _btnBuy;

    /// <summary>
    /// Set in ChooseStageCallback. EnterFightCallback, WipeCallback and SendStageWipeRequest all
    /// read it, so it must hold the stage picked in the drop panel.
    /// </summary>
    private int _curStageId;
    private int _curInstanceId;
    private UITacticsStagePanel _stagePanel;
    private UIInstanceDropScript _dropPanel;
    private RPGManage _rpgDelegate;

    /// <summary>
    /// Row source for the table: the cell at row index i shows _infoList[i], and
    /// ChooseInstanceCallback receives that same index.
    /// </summary>
    private List<WSTacticsInstance> _infoList = new List<WSTacticsInstance>();

    public void Close()
    {
        base.Close();
        UIRootManage.DelChild(gameObject);
    }

    /// <summary>
    /// Fills _infoList before _tableView.Init, because the table calls ConfigCellAtTable, which
    /// reads this list. GetRange(0, Count) takes the full prototype list into this panel's own
    /// list.
    /// </summary>
    public void init(int tag, OnDelegateWithInt closeDelegate, RPGManage rpg)
    {
        WSUITools.GetOrAddUIButtonMessage(_btnBuy, this.gameObject, "BuyCount");

        WSTacticsInstanceContainer container = Game.getGame()._wsTacticsInstanceContainer;
        _infoList.Clear();
        _infoList.AddRange(container._prototypeList.GetRange(0, container._prototypeList.Count));

        _tableView.Init(this);
        this.UpdateView(tag, closeDelegate, rpg);
    }

    /// <summary>
    /// The table keeps its old counts until the TACTICS_LIST reply arrives and is handled in
    /// OnReceiveEvent.
    /// </summary>
    public void UpdateView(int tag, OnDelegateWithInt closeDelegate, RPGManage del = null)
    {
        InitBase(tag, closeDelegate);
        _rpgDelegate = del;
        SendRequestTacticsList();
    }

    private void UpdateLabelCount(int n)
    {
        this._labelCount.text = Language.Get("剩余次数:{0}", n);
    }

    /// <summary>
    /// Builds one cell from the prefab for a valid row and returns null for any index at or past
    /// the list count. It passes the row index to the cell so that a tap calls
    /// ChooseInstanceCallback with that index.
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if (index < _infoList.Count)
        {
            Object res;
            res = PGResouceManage.Instance.InstantiateRes("/package_UI/Tactics/UITacticsCell", ".prefab", typeof(GameObject));
            GameObject obj = UIRootManage.AddChild(table._uiTable.gameObject, (GameObject)res);
            UIInstanceCell cell = obj.GetComponent<UIInstanceCell>();
            cell.UpdateInfo(_infoList[index], index, new OnDelegateWithInt(ChooseInstanceCallback));
            return cell;
        }
        return null;

    }

    /// <summary>
    /// n is the row index given to the cell, not an instance id.
    /// </summary>
    private void ChooseInstanceCallback(int n)
    {
        //guide
        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
        // If the tactics guide is active, this tap completes it. The first cell, which SetGuideUI
        // highlighted, is handed back through ResetParent before the guide is marked finished.
        if (guideManage.CheckCurGuide(WSGuideType.Tactics))
        {
            if (_tableView._cellList.Count > 0)
            {
                GameObject effect = _tableView._cellList[0].gameObject;
                UIGuideNewManage.ResetParent(effect);
            }
            guideManage.FinishCurGuide();
        }

        WSTacticsInstance info = _infoList[n];

        // A positive _needCommonStageId locks the instance until that common stage has at least
        // one star. Either a missing stage record or zero stars shows the required instance's name
        // and stops here.
        if (info._needCommonStageId > 0)
        {
            PlayerInfo playerInfo = Game.getGame()._playerInfo;
            PGStageInfo sInfo = playerInfo.GetCommonStage(info._needCommonStageId);
            if (sInfo == null || sInfo._star < 1)
            {
                WSCommonStageContainer cs_cont = Game.getGame()._wsCommonStageContainer;
                WSStageInfo cs_info = cs_cont.GetPrototype(info._needCommonStageId);
                WSInstanceInfoContainer cont = Game.getGame()._wsCommonInstanceContainer;
                WSInstanceInfo cinfo = cont.GetPrototype(cs_info._instanceID);
                // Removes one character from the prototype name before the name is placed in the
                // tip.
                string tips = Language.Get("需要通关:{0}", cinfo._name.Replace("空", string.Empty));
                WSMessageDlg.DoModal(tips, true);
                return;
            }
        }

        Object res;
        res = PGResouceManage.Instance.InstantiateRes("/package_UI/Tactics/UITacticsStagePanel", ".prefab", typeof(GameObject));
        GameObject obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, (GameObject)res);
        UITacticsStagePanel stagePanel = obj.GetComponent<UITacticsStagePanel>();

        // The player's progress record for this instance is passed to the stage panel, which uses
        // it to grey out stages that are not yet reachable.
        ixteTro.DestroyInstanceInfo instanceInfoProt = Game.getGame()._playerInfo._tacticsInstance.GetTacticsInstance(info._id);
        stagePanel.init(info, instanceInfoProt, new OnDelegateWithInt(ChooseStageCallback));
        _stagePanel = stagePanel;
        _curInstanceId = info._id;
    }

    /// <summary>
    /// Runs the checks in order: stage unlocked, not cleared today, attack count available. Only
    /// when all three pass does it open the drop panel. The fight and wipe buttons in that panel
    /// lead to EnterFightCallback and WipeCallback.
    /// </summary>
    private void ChooseStageCallback(int stageId)
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        if (playerInfo._tacticsInstance.IsStageOpen(_curInstanceId, stageId) == false)
        {
            WSMessageDlg.DoModal(Language.Get("需要通关上一难度"), true);
            return;
        }

        if (playerInfo._tacticsInstance.IsStageAttackedToday(stageId) == true)
        {
            WSMessageDlg.DoModal(Language.Get("每个副本每天只可以通关一次"), true);
            return;
        }

        if (HasEnoughAttackCount() == false)
        {
            return;
        }

        WSTacticsStageContainer cont = Game.getGame()._wsTacticsStageContainer;
        WSTacticsStage t = cont.GetPrototype(stageId);

        Object res;
        res = PGResouceManage.Instance.InstantiateRes("/package_UI/Instance/UIInstanceDropPanel", ".prefab", typeof(GameObject));
        GameObject obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, (GameObject)res);
        UIInstanceDropScript dropPanel = obj.GetComponent<UIInstanceDropScript>();
        dropPanel.init(t, 0,
            new OnDelegateWithNoArgs(EnterFightCallback),
            new OnDelegateWithNoArgs(WipeCallback));

        _curStageId = stageId;
        _dropPanel = dropPanel;
    }

    /// <summary>
    /// The count is checked again because the drop panel stays open, and a wipe from it refreshes
    /// the counts through a new TACTICS_LIST reply.
    /// </summary>
    private void EnterFightCallback()
    {
        if (HasEnoughAttackCount() == false)
        {
            return;
        }

        WSTacticsStageContainer cont = Game.getGame()._wsTacticsStageContainer;
        WSTacticsStage t = cont.GetPrototype(_curStageId);
        if (t == null)
        {
            return;
        }

        // Stored globally for the battle flow. UIBattleResultWin later reads _type and _stageType
        // from it, and destroyStage there selects the tactics double-reward flag.
        BattleInfo b = new BattleInfo();
        b._type = BattleType.PVE_NORMAL;
        b._stageId = t._id;
        b._stageType = ixteTro.StageType.destroyStage;
        b._isLeft = true;
        b._battleSceneId = t._sceneId;
        Game.getGame()._battleInfo = b;

        _rpgDelegate.OpenFormation(UIFormationType.Battle, t._stageUnitList, null, null);

        // Only the stage panel is destroyed here; _dropPanel is left in place.
        if (_stagePanel != null)
        {
            GameObject.Destroy(_stagePanel.gameObject);
        }
    }

    /// <summary>
    /// Wipes the stage once. If the wipe item check for one item fails, it asks to spend diamonds
    /// instead, and that reply comes back to MessageBoxDelegate tagged 789.
    /// </summary>
    private void WipeCallback()
    {
        PlayerInfo player = Game.getGame()._playerInfo;
        if (player._tacticsInstance.IsStageAttackedToday(_curStageId) == true)
        {
            WSMessageDlg.DoModal(Language.Get("每个副本每天只可以通关一次"), true);
            return;
        }

        if (HasEnoughAttackCount() == false)
        {
            return;
        }

        if (_rpgDelegate.CheckWipeItem(1) == false)
        {
            string tips = Language.Get("扫荡卷不足，将花费{0}个钻石来完成扫荡{1}次扫荡", 1, 1);
            WSMessageBox.DoModal(new WSMessageBoxDelegate(MessageBoxDelegate), 789,
                                         Language.Get("提示"), tips, Language.Get("确定"), Language.Get("取消"), true);
            return;
        }

        SendStageWipeRequest(1);
    }

    /// <summary>
    /// Returns true when at least one attack is left. Otherwise it returns false after one prompt:
    /// a plain notice at max VIP when purchases are used up, a VIP prompt (tag 123) below max VIP,
    /// or a buy offer (tag 456). Example: VIP allows 5 purchases and 2 were bought, so willbuy is 5
    /// - 2 = 3, and the cost is looked up for purchase number 3.
    /// </summary>
    private bool HasEnoughAttackCount()
    {
        PlayerInfo player = Game.getGame()._playerInfo;
        PGTacticsInstance instance = player._tacticsInstance;
        if (instance._leftAttackCount < 1)
        {
            WSVIPInfoContainer vipCont = Game.getGame()._wsVipInfoContainer;
            WSVIPInfo vipInfo = vipCont.GetPrototype(player._VIP);
            if (instance._buyCount >= vipInfo._buyTacticsCount)//次数已达vip等级可购买的最多次数
            {
                if (player._VIP >= vipCont._vipLevelMax)
                {
                    WSMessageDlg.DoModal(Language.Get("今天的次数已用完"), true);
                }
                else
                {
                    string tips1 = Language.Get("今天的次数已经用完了，提升VIP等级可以获得更多购买次数");
                    WSMessageBox.DoModal(new WSMessageBoxDelegate(MessageBoxDelegate), 123,
                                                 Language.Get("提示"), tips1, Language.Get("查看特权"), Language.Get("关闭"), false);
                }
            }
            else
            {
                int willbuy = vipInfo._buyTacticsCount - instance._buyCount;
                int cost = vipCont.GetCostByCountWithFunc(instance._buyCount + 1, WSVIPInfo.Func.Tactics);
                string tips = Language.Get("今天已经购买{0}次，还可以购买{1}次，是否花费{2}钻石购买一次？", instance._buyCount, willbuy, cost);
                WSMessageBox.DoModal(new WSMessageBoxDelegate(MessageBoxDelegate), 456,
                                             Language.Get("提示"), tips, Language.Get("购买"), Language.Get("关闭"), false);
            }
            return false;
        }

        return true;
    }

    /// <summary>
    /// Handler for the buy button. It refuses while attacks remain; otherwise it calls
    /// HasEnoughAttackCount only for the prompt it shows and ignores the return value.
    /// </summary>
    private void BuyCount()
    {
        PlayerInfo player = Game.getGame()._playerInfo;
        PGTacticsInstance instance = player._tacticsInstance;
        if (instance._leftAttackCount > 0)
        {
            WSMessageDlg.DoModal(Language.Get("不需要购买次数"), true);
            return;
        }

        HasEnoughAttackCount();
    }

    /// <summary>
    /// userData is the tag given to WSMessageBox.DoModal (123, 456 or 789), and only button index 1
    /// is acted on.
    /// </summary>
    public void MessageBoxDelegate(int userData, int btIndex)
    {
        if (userData == 123 && btIndex == 1 && _rpgDelegate != null)
        {
            _rpgDelegate.OpenPage(UIPageName.VIPIntro, -1, null);
        }

        if (userData == 456 && btIndex == 1)
        {
            PlayerInfo player = Game.getGame()._playerInfo;
            PGTacticsInstance instance = player._tacticsInstance;
            WSVIPInfoContainer vipCont = Game.getGame()._wsVipInfoContainer;
            // The cost is worked out again with the same formula as the offer, from the current
            // _buyCount, so the diamond check matches the price that was shown.
            int cost = vipCont.GetCostByCountWithFunc(instance._buyCount + 1, WSVIPInfo.Func.Tactics);
            if (_rpgDelegate.CheckPlayerDiamond(cost) == false)
            {
                return;
            }

            SendRequestTacticsBuyCount();
        }

        if (userData == 789 && btIndex == 1)
        {
            PlayerInfo player = Game.getGame()._playerInfo;
            if (_rpgDelegate.CheckPlayerDiamond(1) == false)
            {
                return;
            }

            SendStageWipeRequest(1);
        }
    }

    //server
    // 查看番外副本
    public void SendRequestTacticsList()
    {
        // Each request is serialized into a MemoryStream and rewound to position 0 before Send, so
        // that Send reads the whole message.
        ixteTro.AllDestroyInstanceRequest requestPortocol = new ixteTro.AllDestroyInstanceRequest();
        Stream send = new MemoryStream();
        ProtoBuf.Serializer.Serialize<ixteTro.AllDestroyInstanceRequest>(send, requestPortocol);
        send.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.TACTICS_LIST, send);
    }

    // 购买挑战次数
    public void SendRequestTacticsBuyCount()
    {
        ixteTro.BuyDestroyCountRequest requestPortocol = new ixteTro.BuyDestroyCountRequest();
        Stream send = new MemoryStream();
        ProtoBuf.Serializer.Serialize<ixteTro.BuyDestroyCountRequest>(send, requestPortocol);
        send.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.TACTICS_BUY_COUNT, send);
    }

    private void SendStageWipeRequest(int count)
    {
        ixteTro.QuickFightRequest requestPortocol = new ixteTro.QuickFightRequest();
        requestPortocol.stageId = _curStageId;
        requestPortocol.count = count;
        requestPortocol.stageType = ixteTro.StageType.destroyStage;
        Stream send = new MemoryStream();
        ProtoBuf.Serializer.Serialize<ixteTro.QuickFightRequest>(send, requestPortocol);
        send.Seek(0, SeekOrigin.Begin);
        // Unlike the list and buy requests, the wipe request passes an extra true argument to
        // Send.
        Game.getGame().Send((int)CMD.CMD_QUICK_FIGHT, send, true);
    }

    //event

    void OnEnable()
    {
        // Server replies reach this panel only while it is enabled, because registration happens
        // here and is undone in OnDisable.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }
    void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.TACTICS_LIST:
                ixteTro.AllDestroyInstanceResponse priot1 = ProtoBuf.Serializer.Deserialize<ixteTro.AllDestroyInstanceResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.TACTICS_LIST, priot1, 1);
                // State 0 counts as success. On success the player's remaining count, purchase
                // count and per-instance progress list are replaced with the server's values.
                if (priot1.messageResponse.state == 0)
                {
                    PlayerInfo player = Game.getGame()._playerInfo;
                    PGTacticsInstance tactics = player._tacticsInstance;
                    tactics._leftAttackCount = priot1.remainCount;
                    tactics._buyCount = priot1.buyCount;
                    tactics._instanceInfoList.Clear();
                    tactics._instanceInfoList.AddRange(priot1.destroyInstanceInfo.GetRange(0, priot1.destroyInstanceInfo.Count));
                    UpdateLabelCount(priot1.remainCount);
                    _tableView.UpdateTable();
                    // Started only after UpdateTable, so the guide looks at the refreshed cells.
                    this.StartCoroutine(SetGuideUI());
                }
                else
                {
                    WSMessageDlg.DoModal(priot1.messageResponse.msg, true);
                }
                break;
            case CMD.TACTICS_BUY_COUNT:
                ixteTro.BuyDestroyCountResponse priot2 = ProtoBuf.Serializer.Deserialize<ixteTro.BuyDestroyCountResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.TACTICS_BUY_COUNT, priot2, 1);
                if (priot2.messageResponse.state == 0)
                {
                    PlayerInfo player = Game.getGame()._playerInfo;
                    PGTacticsInstance tactics = player._tacticsInstance;
                    tactics._leftAttackCount = priot2.remainCount;
                    tactics._buyCount = priot2.buyCount;
                    UpdateLabelCount(priot2.remainCount);
                    Game.getGame().SendRequestPlayerMoney(true);
                }
                // The server message is shown whether the purchase succeeded or failed.
                WSMessageDlg.DoModal(priot2.messageResponse.msg, true);
                break;
            case CMD.CMD_QUICK_FIGHT:
                ixteTro.QuickFightResponse priot3 = ProtoBuf.Serializer.Deserialize<ixteTro.QuickFightResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.CMD_QUICK_FIGHT, priot3, 1);
                if (priot3.messageResponse.state == 0)
                {
                    // Each drop result is applied to the player's items before the trophy panel
                    // shows them.
                    foreach (ixteTro.DropResult result in priot3.dropResults)
                    {
                        Game.getGame()._playerInfo.UpdateItemsByDropresult(result, true);
                    }

                    Object res;
                    res = PGResouceManage.Instance.InstantiateRes("/package_UI/public/UITrophyPanel", ".prefab", typeof(GameObject));
                    GameObject obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, (GameObject)res);
                    UITrophyScript script = obj.GetComponent<UITrophyScript>();

                    script.init(priot3.dropResults, false, ixteTro.StageType.destroyStage);

                    // After a wipe, the list is requested again to refresh the remaining count and
                    // today's clears. The wipe item count is requested too; its CMD_ONE_ITEM reply
                    // updates the open drop panel.
                    SendRequestTacticsList();

                    Game.getGame().SendRequestCheckOneItem(Game.getGame()._config.WipeItemId);
                }
                else
                {
                    WSMessageDlg.DoModal(priot3.messageResponse.msg, true);
                }
                break;
            case CMD.CMD_ONE_ITEM:
                if (_dropPanel != null)
                {
                    _dropPanel.UpdateWipeItemCount();
                }
                break;

        }
    }

    /// <summary>
    /// Waits one frame after the table refresh, then attaches the guide highlight to the first
    /// cell. ChooseInstanceCallback removes it later.
    /// </summary>
    private IEnumerator SetGuideUI()
    {
        yield return null;

        //guide
        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
        if (guideManage.CheckCurGuide(WSGuideType.Tactics))
        {
            if (_tableView._cellList.Count > 0)
            {
                GameObject cell = _tableView._cellList[0].gameObject;
                UIGuideNewManage.Show(string.Empty, cell);
            }
        }
    }
}
