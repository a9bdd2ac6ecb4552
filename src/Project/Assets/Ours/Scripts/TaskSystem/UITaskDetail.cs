/*
 * Drives a stage detail panel. Init looks up a common or elite stage by id, fills its labels and
 * stars, spawns a separate drop scrollview and may start a guide. Button presses arrive at
 * OnBtnClick, which checks attempts, strength, VIP rights and wipe items before calling the
 * callbacks handed to Init. Dialog answers come back through MessageBoxCallback or OnWipeConfirm.
 * UITaskDropScrollview fills fixed slots of UITaskDropGeneral and UITaskDropItem with the stage's
 * enemies and drops. Init must run first, since every other member reads _stage and the stored
 * callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
public class UITaskDetail :  MonoBehaviour
{
    #region public

    public UIButton _btnClose;
    /// <summary>
    /// Only the GameObject of this sprite is used, to register it for clicks and to tell it apart
    /// in OnBtnClick, so a UISprite works here.
    /// </summary>
    public UISprite _btnStart;
    public UIButton _btnWipeOne;
    public UIButton _btnWipeTen;
    public UIButton _btnBuy;
    public UILabel _labelTitle;
    public UILabel _labelCount;
    public UILabel _labelStrenth;
    public UILabel _labelWipeItemCount;
    public UILabel _labelWipeMaxTimes;
    public UILabel _labelDescripe;
    public UILabel _labelEnemyCombat;
    public GameObject _doubleFlag;


    /// <summary>
    /// Number of runs the multi-wipe button will do. UpdateCount sets it, and it stays stale until
    /// UpdateCount runs again.
    /// </summary>
    private int _wipeTimesLeft;
    #endregion

    #region private

    public UISprite _star1;
    public UISprite _star2;
    public UISprite _star3;

    /// <summary>
    /// Shown only when the stage has three stars; see the switch in Init.
    /// </summary>
    public GameObject _wipeUI;

    /// <summary>
    /// Only its world position is read. The drop scrollview is parented to the UI root's center
    /// anchor, not to this panel.
    /// </summary>
    public GameObject _dropPos;

    PGStageInfo _stage;
    OnDelegateWithNoArgs _startCallback;
    OnDelegateWithInt2 _onWipeCallback;
    OnDelegateWithNoArgs _closeCallback;
    RPGManage _rpgDelegate;
    /// <summary>
    /// Sits outside this panel's hierarchy, so Close has to destroy it separately.
    /// </summary>
    UITaskDropScrollview _dropUI;
    /// <summary>
    /// Chooses between common and elite lookups, and selects the rules for buying attempts and for
    /// the double flag.
    /// </summary>
    bool _isCommon;
    #endregion

    #region UI Interface

    /// <summary>
    /// Stores the callbacks and fills the panel. del runs when a battle starts, wipeCallback
    /// receives (runs, flag) for sweeps, and closeDel runs on close. rpg supplies purchase and page
    /// checks.
    /// </summary>
    public void Init(int id, bool isCommon, OnDelegateWithNoArgs del, OnDelegateWithInt2 wipeCallback, RPGManage rpg, OnDelegateWithNoArgs closeDel)
    {
        // All five buttons send to the same OnBtnClick, which tells them apart by comparing the
        // sender GameObject.
        WSUITools.GetOrAddUIButtonMessage(_btnClose.gameObject, gameObject, "OnBtnClick");
        WSUITools.GetOrAddUIButtonMessage(_btnStart.gameObject, gameObject, "OnBtnClick");
        WSUITools.GetOrAddUIButtonMessage(_btnWipeOne.gameObject, gameObject, "OnBtnClick");
        WSUITools.GetOrAddUIButtonMessage(_btnWipeTen.gameObject, gameObject, "OnBtnClick");
        WSUITools.GetOrAddUIButtonMessage(_btnBuy.gameObject, gameObject, "OnBtnClick");

        _isCommon = isCommon;
        _startCallback = del;
        _onWipeCallback = wipeCallback;
        _closeCallback = closeDel;
        _rpgDelegate = rpg;

        if (_isCommon)
            _stage = Game.getGame()._playerInfo.GetCommonStage(id);
        else
            _stage = Game.getGame()._playerInfo.GetEliteStage(id);

        _labelTitle.text = _stage._name;
        _labelDescripe.text = _stage._baseInfo._decripe;
        _labelEnemyCombat.text = "" + _stage._baseInfo._power;

        // The instance is read only for its strength value, shown in _labelStrenth.
        PGInstanceInfo inst;
        if (_isCommon)
        {
            inst = Game.getGame()._playerInfo.GetCommonInstance(_stage._baseInfo._instanceID);
            _labelStrenth.text = inst._baseInfo._strength.ToString();
        }
        else
        {
            inst = Game.getGame()._playerInfo.GetEliteInstance(_stage._baseInfo._instanceID);
            _labelStrenth.text = inst._baseInfo._strength.ToString();
        }

        // A star value outside 1 to 3, such as 0, falls to default and shows all stars empty.
        // Sweeping is offered only at exactly 3 stars.
        switch (_stage._star)
        {
            case 1:
                {
                    _star1.spriteName = "sp_star_full";
                    _star2.spriteName = "sp_star_empty";
                    _star3.spriteName = "sp_star_empty";
                    _wipeUI.SetActive(false);
                    break;
                }
            case 2:
                {
                    _star1.spriteName = "sp_star_full";
                    _star2.spriteName = "sp_star_full";
                    _star3.spriteName = "sp_star_empty";
                    _wipeUI.SetActive(false);
                    break;
                }
            case 3:
                {
                    _star1.spriteName = "sp_star_full";
                    _star2.spriteName = "sp_star_full";
                    _star3.spriteName = "sp_star_full";
                    _wipeUI.SetActive(true);
                    break;
                }
            default:
                {
                    _star1.spriteName = "sp_star_empty";
                    _star2.spriteName = "sp_star_empty";
                    _star3.spriteName = "sp_star_empty";
                    _wipeUI.SetActive(false);
                    break;
                }
        }
        // Must come after _stage is assigned, because the scrollview reads the stage's NPC list
        // and drop ids.
        AddNpcDropUI();

        UpdateCount();

        #region SetGuide
        // If one of the four battle guide steps is current, a forced guide points at the start
        // button. Otherwise a non-forced guide appears if this stage still needs one.
        PGGuideManage guide = Game.getGame()._playerInfo._guideManage;
        if (guide.CheckCurGuide(WSGuideType.MISSION_BATTLE)
            || guide.CheckCurGuide(WSGuideType.STAGE_2)
            || guide.CheckCurGuide(WSGuideType.STAGE_3)
            || guide.CheckCurGuide(WSGuideType.STAGE_4))
        {
            UIGuideNewManage.Show(string.Empty, _btnStart.gameObject, null, true);
        }
        else if(guide.NeedStageGuide(_stage._id))
        {
            UIGuideNoForceManage.Show(string.Empty, _btnStart.gameObject.transform.position, _btnStart.gameObject, true);
        }
        #endregion
    }

    /// <summary>
    /// Runs the close callback before destroying this panel and the separately parented drop
    /// scrollview.
    /// </summary>
    void Close()
    {
        if (_closeCallback != null)
            _closeCallback();
        PGResouceManage.Instance.DestroyRes(gameObject);
        PGResouceManage.Instance.DestroyRes(_dropUI.gameObject);
    }

    /// <summary>
    /// Adds value to the attempts used, so a positive value reduces the attempts left.
    /// </summary>
    public void AddCount(int value)
    {
        _stage._curCount += value;
        UpdateCount();
    }

    /// <summary>
    /// Ignores updates meant for other stages. Only the panel showing stageId takes the new count
    /// and buy count.
    /// </summary>
    public void ResetCount(int stageId, int count, int buyCount)
    {
        if (_stage._id == stageId)
        {
            _stage._curCount = count;
            _stage._buyCount = buyCount;
            UpdateCount();
        }
    }

    /// <summary>
    /// Recomputes the attempts label, the buy button, the double flag and the multi-wipe count,
    /// then refreshes the wipe-item label.
    /// </summary>
    public void UpdateCount()
    {
        // Example: with limit 5 and 2 used, countleft is 3 and the label reads "3/5".
        int countleft = _stage._baseInfo._limitCount - _stage._curCount;
        _labelCount.text = countleft.ToString() + "/" + _stage._baseInfo._limitCount.ToString();

        if (_isCommon)
        {
            _btnBuy.gameObject.SetActive(false);
            NGUITools.SetActive(_doubleFlag, Game.getGame().IsDoubleCommonStage());
        }
        else
        {
            // The buy button appears only for elite stages that have no attempts left. Common
            // stages never show it.
            if (countleft > 0)
                _btnBuy.gameObject.SetActive(false);
            else
                _btnBuy.gameObject.SetActive(true);
            NGUITools.SetActive(_doubleFlag, Game.getGame().IsDoubleEliteStage());
        }

        #region Show Wipe Count Left
        PlayerInfo info = Game.getGame()._playerInfo;
        // Integer division: with strength 50 and a cost of 6 per run, 8 runs are affordable.
        int wipeTimesPossible = info._dailyStrength / (_stage._costStrength);
        // Example: 20 affordable runs and 3 attempts left give 3. With 15 attempts left the result
        // is capped at 10.
        if (wipeTimesPossible >= 10)
        {
            _wipeTimesLeft = countleft;
            if (countleft >= 10)
                _wipeTimesLeft = 10;
        }
        else if (wipeTimesPossible >= 1)
        {
            // Example: 8 affordable runs and 3 attempts left give 3, while 8 and 12 give 8.
            _wipeTimesLeft = Mathf.Min(wipeTimesPossible, countleft);
        }
        else
        {
            // With strength for less than one run, the count ignores strength. CheckStrength then
            // stops the wipe and opens the strength purchase.
            _wipeTimesLeft = Mathf.Min(10, countleft);
        }

        if (_wipeTimesLeft > 0)
            _labelWipeMaxTimes.text = Language.Get("扫荡{0}次", _wipeTimesLeft.ToString());
        else
            _labelWipeMaxTimes.text = Language.Get("次数不足");
        #endregion

        UpdateWipeItemUI();
    }

    public void UpdateWipeItemUI()
    {
        // When the player holds none of the configured wipe item, the label shows 0.
        CItem wipeItem = Game.getGame()._playerInfo.GetCItemInfoByItemId(Game.getGame()._config.WipeItemId);
        if (wipeItem != null)
            _labelWipeItemCount.text = wipeItem._count.ToString();
        else
            _labelWipeItemCount.text = "0";
    }

    void AddNpcDropUI()
    {
        // Loads the drop scrollview prefab. It is added under the center anchor rather than under
        // this panel.
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Task/UI_Task_Drop_Scrollview", ".prefab", typeof(GameObject), false);


        GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab);
        go.transform.position = _dropPos.transform.position;

        _dropUI = go.GetComponent<UITaskDropScrollview>();
        _dropUI.Init(_stage.GetNpcList(), _stage._baseInfo._dropID);
    }
    #endregion

    #region UICallBack

    /// <summary>
    /// Routes each button by the sender object. Every action path runs its checks first and returns
    /// early as soon as one fails, and each failing check opens its own dialog.
    /// </summary>
    void OnBtnClick(GameObject obj)
    {
        if (_btnClose.gameObject == obj)
        {
            Close();
        }
        else if (_btnBuy.gameObject == obj)
        {
            PlayerInfo info = Game.getGame()._playerInfo;
            WSVIPInfoContainer vipInfoContainer = Game.getGame()._wsVipInfoContainer;
            WSVIPInfo curVipInfo = vipInfoContainer.GetPrototype(info._VIP);
            // Buying is capped by the current VIP level's elite buy count. Reaching the cap leads
            // to a dead end at the top VIP level, or to a tagged dialog offering the VIP page.
            if (_stage._buyCount >= curVipInfo._buyEliteCount)
            {
                // The last prototype in the list is taken as the highest VIP level.
                WSVIPInfo highestLevelVipInfo = vipInfoContainer._prototypeList[vipInfoContainer._prototypeList.Count - 1];
                if (info._VIP >= highestLevelVipInfo._level)
                {
                    WSMessageBox.DoModal(null, 0, Language.Get("提示"), Language.Get("今天的次数已用完，明天再来吧"), Language.Get("关闭"), null, false);
                }
                else
                {
                    string s = Language.Get("今日您已经重置{0}次了，购买更多次数需要更高的VIP等级", _stage._buyCount.ToString());
                    WSMessageBox.DoModal(MessageBoxCallback, 100, Language.Get("提示"), s, Language.Get("查看特权"), Language.Get("取消"), false);
                }
            }
            else
            {
                // Price of the next purchase, found by passing the purchase number (buy count + 1)
                // to the container. MessageBoxCallback computes it again when the player confirms.
                int diamondNeed = vipInfoContainer.GetCostByCountWithFunc(_stage._buyCount + 1, WSVIPInfo.Func.Elite);
                string s = Language.Get("是否花费{0}钻石购买次数？还可以购买{1}次", diamondNeed.ToString(), (curVipInfo._buyEliteCount - _stage._buyCount).ToString());
                WSMessageBox.DoModal(MessageBoxCallback, 888, Language.Get("提示"), s, Language.Get("确定"), Language.Get("取消"), false);
            }
        }
        else if (_btnStart.gameObject == obj)
        {
            PGGuideManage guide = Game.getGame()._playerInfo._guideManage;
            if (guide.CheckCurGuide(WSGuideType.MISSION_BATTLE)
                || guide.CheckCurGuide(WSGuideType.STAGE_2)
                || guide.CheckCurGuide(WSGuideType.STAGE_3)
                || guide.CheckCurGuide(WSGuideType.STAGE_4))
            {
                // During the forced battle guide the guide is re-anchored to the start button
                // before the checks run.
                UIGuideNewManage.ResetParent(_btnStart.gameObject);
            }

            if (!CheckAttackCountLeft(1))
                return;
            if (!CheckStrength(_stage._costStrength))
                return;

            // A battle start needs one attempt and one run's strength. On success the non-forced
            // guide is removed, the callback fires and the panel closes.
            UIGuideNoForceManage.DestroyInstance();
            _startCallback();
            Close();
        }
        else if (_btnWipeOne.gameObject == obj)
        {
            if (!CheckAttackCountLeft(1))
                return;
            if (!CheckStrength(_stage._costStrength))
                return;

            // If not enough wipe items are held, a diamond sweep needs the VIP feature and a
            // confirmation. The dialog's userData carries the run count into OnWipeConfirm.
            if (!_rpgDelegate.CheckWipeItem(1))
            {
                if (!CheckDiamondRaidsFunction()) return;

                string s = Language.Get("扫荡卷不足，将花费{0}个钻石来完成扫荡{1}次扫荡", "1", "1");
                WSMessageBox.DoModal(OnWipeConfirm,
                    1, Language.Get("提示"), s, Language.Get("确定"), Language.Get("取消"), true);
            }
            else
            {
                // The second argument is 1 on the wipe-item path and 0 on the diamond path in
                // OnWipeConfirm.
                _onWipeCallback(1, 1);
            }
        }
        else if (_btnWipeTen.gameObject == obj)
        {
            // The multi-wipe needs a VIP level with continuous raids open. It then uses
            // _wipeTimesLeft for the attempts, the strength and the items.
            if (!CheckVIP()) return;
            // If _wipeTimesLeft is 0, CheckAttackCountLeft returns false without any dialog.
            if (!CheckAttackCountLeft(_wipeTimesLeft))
                return;
            if (!CheckStrength(_wipeTimesLeft * _stage._costStrength))
                return;

            if (!_rpgDelegate.CheckWipeItem(_wipeTimesLeft))
            {
                if (!CheckDiamondRaidsFunction()) return;

                string s = Language.Get("扫荡卷不足，将花费{0}个钻石来完成扫荡{1}次扫荡", _wipeTimesLeft.ToString(), _wipeTimesLeft.ToString());
                WSMessageBox.DoModal(OnWipeConfirm,
                    _wipeTimesLeft, Language.Get("提示"), s, Language.Get("确定"), Language.Get("取消"), true);
            }
            else
            {
                _onWipeCallback(_wipeTimesLeft, 1);
            }
        }

    }

    bool CheckVIP()
    {
        PlayerInfo info = Game.getGame()._playerInfo;
        WSVIPInfoContainer vipInfoContainer = Game.getGame()._wsVipInfoContainer;
        WSVIPInfo curVipInfo = vipInfoContainer.GetPrototype(info._VIP);
        if (!curVipInfo._isContinousRaidsOpen)
        {
            string s = Language.Get("您当前不能使用多次扫荡功能，需要更高的VIP等级");
            WSMessageBox.DoModal(MessageBoxCallback, 100, Language.Get("提示"), s, Language.Get("查看特权"), Language.Get("取消"), false);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns false without a dialog when n is 0 or less. When attempts are short, common stages
    /// get a plain notice and elite stages get an offer to buy, tagged 123.
    /// </summary>
    bool CheckAttackCountLeft(int n)
    {
        if (n <= 0)
        {
            return false;
        }
        int countLeft = _stage._baseInfo._limitCount - _stage._curCount;
        if (countLeft < n)
        {
            if (_isCommon)
            {
                WSMessageDlg.DoModal(Language.Get("今天的次数已用完，明天再来吧"), true);
                return false;
            }
            else
            {
                WSMessageBox.DoModal(MessageBoxCallback, 123, Language.Get("提示"),
                    Language.Get("没有足够的攻打次数,是否前去购买?"), Language.Get("确定"), Language.Get("取消"), false);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Too little strength starts the strength purchase flow through the RPG delegate and blocks
    /// the action.
    /// </summary>
    bool CheckStrength(int n)
    {
        PlayerInfo info = Game.getGame()._playerInfo;
        if (info._dailyStrength < n)
        {
            _rpgDelegate.BuyStrength();
            return false;
        }
        return true;
    }

    bool CheckDiamondRaidsFunction()
    {
        PlayerInfo info = Game.getGame()._playerInfo;
        WSVIPInfoContainer vipInfoContainer = Game.getGame()._wsVipInfoContainer;
        WSVIPInfo curVipInfo = vipInfoContainer.GetPrototype(info._VIP);
        if (!curVipInfo._isDiamondRaidsOpen)
        {
            string s = Language.Get("没有足够的扫荡券,开通更高等级的VIP就可以使用钻石直接扫荡啦");
            WSMessageBox.DoModal(MessageBoxCallback, 100, Language.Get("提示"), s, Language.Get("查看特权"), Language.Get("取消"), false);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Tags set in this class: 100 opens the VIP page, 123 re-enters the buy flow and 888 confirms
    /// buying an attempt. Button index 1 is the confirming button.
    /// </summary>
    void MessageBoxCallback(int userData, int btIndex)
    {
        if (userData == 100)
        {
            if (btIndex == 1)
            {
                _rpgDelegate.OpenPage(UIPageName.VIPIntro, -1, null);
            }
        }
        if (userData == 123)
        {
            if (btIndex == 1)
            {
                // Acts as a press of the buy button, so the VIP cap checks run again before any
                // price dialog.
                OnBtnClick(_btnBuy.gameObject);
            }
        }
        if (userData == 888)
        {
            if (btIndex == 1)
            {
                PlayerInfo info = Game.getGame()._playerInfo;
                WSVIPInfoContainer vipInfoContainer = Game.getGame()._wsVipInfoContainer;
                // Price is recomputed from the current buy count. The request is sent only if the
                // player has that many diamonds.
                int diamondNeed = vipInfoContainer.GetCostByCountWithFunc(_stage._buyCount + 1, WSVIPInfo.Func.Elite);
                if (!_rpgDelegate.CheckPlayerDiamond(diamondNeed)) return;
                Game.getGame().SendRequestEliteBuyCount(_stage._id);
            }
        }
    }

    /// <summary>
    /// count arrives as the dialog's userData and is used both as the diamond amount checked and as
    /// the number of runs.
    /// </summary>
    void OnWipeConfirm(int count, int btnIndex)
    {
        if (btnIndex == 1)
        {
            if (!_rpgDelegate.CheckPlayerDiamond(count)) return;
            _onWipeCallback(count, 0);
        }
    }
    #endregion

}

/// <summary>
/// One enemy slot in the drop scrollview. NPCs take their quality and star values from the NPC
/// data, and other generals use the NORMAL quality frame.
/// </summary>
public class UITaskDropGeneral : MonoBehaviour
{
    public UISprite _background;
    public UISprite _icon;
    public UISprite _frame;
    public GameObject _star;

    private WSGeneralBaseInfo _g;

    public void Init(WSGeneralBaseInfo g)
    {
        _g = g;
        _icon.spriteName = g._icon;
        if (g._isNpc)
        {
            // The _isNpc flag decides which cast is used, so the flag must match the object's real
            // type.
            WSGeneralNpcInfo npc = (WSGeneralNpcInfo)g;
            _background.spriteName = Global.GetIconBackground(npc._npcQualityLevel);
            _frame.spriteName = Global.GetIconFrame(npc._npcQualityLevel);
            Global.SetFamousSignByGeneralsQuality(npc._npcStar, _star);
        }
        else
        {
            WSGeneralInfo general = (WSGeneralInfo)g;
            _background.spriteName = Global.GetIconBackground(ixteTro.OfficerQualityLevel.NORMAL);
            _frame.spriteName = Global.GetIconFrame(ixteTro.OfficerQualityLevel.NORMAL);
            Global.SetFamousSignByGeneralsQuality(general._quality, _star);
        }
    }

    /// <summary>
    /// Holding the slot shows a tip for the stored general, and releasing it removes the tip.
    /// </summary>
    public void OnPressBegin()
    {
        UILongPressTip.Show(_g, gameObject);
    }

    public void OnPressEnd()
    {
        UILongPressTip.DestroyInstance();
    }


}

/// <summary>
/// One drop slot. Icon and frame take the item's own atlas, and the background keeps the sprite's
/// existing atlas.
/// </summary>
public class UITaskDropItem : MonoBehaviour
{
    public UISprite _background;
    public UISprite _icon;
    public UISprite _frame;

    public UIAtlas _iconAtlas;
    public UIAtlas _itemAtlas;

    private DropItem _dropItem;

    

    public void Init(DropItem item)
    {
        _dropItem = item;
        _icon.atlas = item._atlas;
        _frame.atlas = item._atlas;
        _icon.spriteName = item.icon;
        _frame.spriteName = item.frame;
        _background.spriteName = item.background;
    }

    public void OnPressBegin()
    {
        UILongPressTip.Show(_dropItem._baseItem, gameObject, false);
    }

    public void OnPressEnd()
    {
        UILongPressTip.DestroyInstance();
    }

}

public class UITaskDropScrollview : MonoBehaviour
{
    public List<UITaskDropGeneral> _enemyList = new List<UITaskDropGeneral>();
    public List<UITaskDropItem> _itemList = new List<UITaskDropItem>();

    /// <summary>
    /// Fills the preplaced slots in order and hides the slots that have no data. Data beyond the
    /// slot count is dropped.
    /// </summary>
    public void Init(List<WSGeneralNpcInfo> enemyList, int[] dropID)
    {
        int i = 0;
        // i carries over into the next loop, so only slots after the last filled enemy are hidden.
        for (; i < _enemyList.Count && i < enemyList.Count; i++)
        {
            WSGeneralNpcInfo npc = enemyList[i];
            _enemyList[i].Init(npc);
        }

        for (; i < _enemyList.Count; i++)
        {
            _enemyList[i].gameObject.SetActive(false);
        }

        i = 0;
        // preId skips only an id equal to the one just before it, so [3,3,5] reads drop 3 once but
        // [3,5,3] reads it twice. Items are deduplicated by id across all drops below anyway.
        int preId = -1;
        List<DropItem> items = new List<DropItem>();
        foreach (int id in dropID)
        {
            if (id == preId)
                continue;
            preId = id;
            WSDropInfo drop = Game.getGame()._wsDropInfoContainer.GetPrototype(id);
            foreach (DropItem item in drop._baseItemList)
            {
                // Coin entries are never shown.
                if (item._itemType == ixteTro.ItemType.coin)
                    continue;

                bool same = false;
                foreach (DropItem item2 in items)
                {
                    if (item2.id == item.id)
                    {
                        same = true;
                        break;
                    }
                }
                if (!same)
                {
                    items.Add(item);
                }
            }
        }

        // i was reset to 0 above, so item slots fill from the first one.
        for (; i < _itemList.Count && i < items.Count; i++)
        {
            _itemList[i].Init(items[i]);
        }
        for (; i < _itemList.Count; i++)
        {
            _itemList[i].gameObject.SetActive(false);
        }
    }
}
