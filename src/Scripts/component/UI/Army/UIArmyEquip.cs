/*
 * Drives the equipment panel for one general. It fills four slot widgets (weapon, armor, cloak,
 * token) from the player's items equipped at that general's position. It opens the select, detail,
 * recommend-detail and master popups, and it marks equip changes on local items before passing
 * them to Game.CheckSendEquipChange. Init must run first, because it sets _gMaster, _position and
 * _dynamicManage, which later handlers read; clicking another head calls Init again to rebind the
 * panel. Popup close callbacks and the recommend widget route back into RefreshAll, which rereads
 * all four slots. While the panel is enabled, it handles server responses for upgrade, compose and
 * refine by patching local player data and then refreshing any open popups.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using System;
using ixteTro;

public class UIArmyEquip : MonoBehaviour
{
    public UIArmyEquipItem _weaponUI;
    public UIArmyEquipItem _armorUI;
    public UIArmyEquipItem _cloakUI;
    public UIArmyEquipItem _tokenUI;

    public GameObject _btnOneKey;
    public GameObject _btnMaster;
    public GameObject _btnBack;

    public UIEquipRecommend _recommendUI;

    /// <summary>
    /// Position of the shown general. Slot lookups and the _equipPosition written onto items are
    /// both keyed on it, so it must stay in step with _gMaster.
    /// </summary>
    private GeneralPosition _position;
    public List<UIEquipHead> _leftHeadList = new List<UIEquipHead>();

    /// <summary>
    /// Slot picked in OnChange. OnSelectFinish reads it to know which slot the chosen id goes into,
    /// so it must be set before the select popup reports back.
    /// </summary>
    private WSEquipType _selectType;

    private GeneralInfo _gMaster;

    private UIArmyDynamicManage _dynamicManage;

    /// <summary>
    /// Open detail popup, or null when none is open. OnDetail sets it and DetailClose clears it;
    /// refresh calls check it before touching the popup.
    /// </summary>
    private UI_Army_Equip_Detail _detailUI;
    /// <summary>
    /// Open recommend popup for an empty slot, or null. OnEmptyEquipClick sets it,
    /// OnEmptyEquipClose clears it, and RefreshUI and compose responses check it.
    /// </summary>
    private UIEquipRecommendDetail _emptyDetailUI;

    private UIEquipMaster _masterUI;

    /// <summary>
    /// Binds the panel to a general and can be called again to switch generals. Each slot widget
    /// receives its equipped item (possibly null), the recommended equip for the general's type,
    /// and the shared OnChange, OnDetail and OnEmptyEquipClick callbacks.
    /// </summary>
    public void Init(GeneralInfo info, UIArmyDynamicManage del)
    {
        _gMaster = info;
        _position = _gMaster._position;
        _dynamicManage = del;

        WSUITools.GetOrAddUIButtonMessage(_btnOneKey, this.gameObject, "OnBtnClick");
        WSUITools.GetOrAddUIButtonMessage(_btnMaster, this.gameObject, "OnBtnClick");

        // Runs after _position is assigned, because the head highlight compares against it.
        InitHeadList();

        PlayerInfo playerInfo = Game.getGame()._playerInfo;

        _tokenUI.Init(WSEquipType.Token, playerInfo.GetEquip(_position, WSEquipType.Token), OnChange,
            Game.getGame().GetRecommendEquip(_gMaster._baseGeneralInfo._type, WSEquipType.Token),
            OnDetail, OnEmptyEquipClick);
        _cloakUI.Init(WSEquipType.Cloak, playerInfo.GetEquip(_position, WSEquipType.Cloak), OnChange,
            Game.getGame().GetRecommendEquip(_gMaster._baseGeneralInfo._type, WSEquipType.Cloak),
            OnDetail, OnEmptyEquipClick);
        _armorUI.Init(WSEquipType.Armor, playerInfo.GetEquip(_position, WSEquipType.Armor), OnChange,
            Game.getGame().GetRecommendEquip(_gMaster._baseGeneralInfo._type, WSEquipType.Armor),
            OnDetail, OnEmptyEquipClick);
        _weaponUI.Init(WSEquipType.Weapon, playerInfo.GetEquip(_position, WSEquipType.Weapon), OnChange,
            Game.getGame().GetRecommendEquip(_gMaster._baseGeneralInfo._type, WSEquipType.Weapon),
            OnDetail, OnEmptyEquipClick);

        // The guide target is chosen after the slots are filled, since GetUpgradeGuideObj reads
        // each slot widget's current equip.
        InitRecommend();

        SetGuideUI();

    }

    /// <summary>
    /// Gives positions 1 to 5 to the head widgets in list order and stops when either runs out.
    /// With 7 heads only the first 5 get a position; with 3 heads, positions 4 and 5 go unused.
    /// </summary>
    private void InitHeadList()
    {
        GeneralPosition position = GeneralPosition.POSITION_1;

        for (int i = 0; i < _leftHeadList.Count && position <= GeneralPosition.POSITION_5; ++i, position++)
        {
            _leftHeadList[i].Init(position, OnHeadClick);
        }

        // The highlight pass runs over every head, including any beyond the fifth that got no
        // Init.
        foreach (var item in _leftHeadList)
        {
            item.UpdateSelect(_position);
        }
    }

    /// <summary>
    /// Switches the panel to the clicked general. An unknown id, or the general already shown, does
    /// nothing, so the panel is not rebuilt for no reason.
    /// </summary>
    private void OnHeadClick(long gId)
    {
        var info = Game.getGame()._playerInfo.GetGeneralWithGID(gId);
        if (info != null && info != _gMaster)
        {
            this.Init(info, _dynamicManage);
        }
    }

    /// <summary>
    /// Tells the owner first, then settles any active guide, and destroys this panel's GameObject
    /// last.
    /// </summary>
    public void Close()
    {
        _dynamicManage.EquipCloseCallback();

        PGGuideManage guideMrg = Game.getGame()._playerInfo._guideManage;
        // For the equip and upgrade guides, the owner only shows its close guide. The compose
        // guide is also reported finished here and flagged as just finished.
        if (guideMrg.CheckCurGuide(WSGuideType.ARMY_EQUIP)||guideMrg.CheckCurGuide(WSGuideType.EQUIP_UPGRADE))
        {
            UIGuideNewManage.ResetParent(_btnBack);
            _dynamicManage.SetCloseGuide();
        }
        else if (guideMrg.CheckCurGuide(WSGuideType.EQUIP_COMPOSE))
        {
            UIGuideNewManage.ResetParent(_btnBack);
            _dynamicManage.SetCloseGuide();
            guideMrg.SendGuideFinish();
            guideMrg._justFinishGuide = true;
        }

        PGResouceManage.Instance.DestroyRes(this.gameObject);
    }

    /// <summary>
    /// Public refresh entry. It redraws the recommend widget and whichever popups are open; when no
    /// popup is open, only the widget is redrawn.
    /// </summary>
    public void RefreshUI()
    {
        _recommendUI.RefreshUI(0);
        if (_detailUI != null)
        {
            _detailUI.RefreshUI();
        }

        if (_emptyDetailUI != null)
        {
            _emptyDetailUI.RefreshUI();
        }
    }

    /// <summary>
    /// Points the guide at the one-key button or at the first upgradable slot icon. If neither
    /// guide is active, nothing is shown.
    /// </summary>
    private void SetGuideUI()
    {
        PGGuideManage guideMrg = Game.getGame()._playerInfo._guideManage;

        if (guideMrg.CheckCurGuide(WSGuideType.ARMY_EQUIP))//一键装配引导
        {
            UIGuideNewManage.Show(string.Empty, _btnOneKey);
        }
        else if (guideMrg.CheckCurGuide(WSGuideType.EQUIP_UPGRADE))//装备升级引导
        {
            UIGuideNewManage.Show(string.Empty, GetUpgradeGuideObj());
        }
    }

    /// <summary>
    /// Returns the icon of the first slot, in weapon, armor, cloak, token order, whose equip is
    /// below the current level's cap. For example, with a cap of 30, a weapon at 30 and armor at
    /// 12, it returns the armor icon. It returns null when every slot is empty or capped.
    /// </summary>
    private GameObject GetUpgradeGuideObj()
    {
        GameObject guideObj = null;

        int equipLevelMax = Game.getGame()._playerInfo._curLevelInfo._equipLevelMax;

        if (_weaponUI.GetEquip() != null && _weaponUI.GetEquip()._level < equipLevelMax)
        {
            guideObj = _weaponUI._icon.gameObject;
        }
        else if (_armorUI.GetEquip() != null && _armorUI.GetEquip()._level < equipLevelMax)
        {
            guideObj = _armorUI._icon.gameObject;
        }
        else if (_cloakUI.GetEquip() != null && _cloakUI.GetEquip()._level < equipLevelMax)
        {
            guideObj = _cloakUI._icon.gameObject;
        }
        else if (_tokenUI.GetEquip() != null && _tokenUI.GetEquip()._level < equipLevelMax)
        {
            guideObj = _tokenUI._icon.gameObject;
        }

        return guideObj;
    }

    /// <summary>
    /// Slot widgets call this when the player wants to change a slot; the int is that slot's
    /// WSEquipType.
    /// </summary>
    private void OnChange(int type)
    {
        _selectType = (WSEquipType)type;
        ShowSelect(_selectType);
        
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        // The battle addition is backed up before any change is applied; OnSelectFinish later
        // plays GetCurBattleChange.
        playerInfo.BackupCurBattleAddition();
    }

    /// <summary>
    /// Opens the detail popup for an equip id. An id not found in player data opens nothing.
    /// </summary>
    private void OnDetail(long equipId)
    {
        CEquipInfo equipInfo = Game.getGame()._playerInfo.GetEquip(equipId);
        if (equipInfo != null)
        {
            PGGuideManage guideMrg = Game.getGame()._playerInfo._guideManage;
            if (guideMrg.CheckCurGuide(WSGuideType.EQUIP_UPGRADE))//装备升级引导
            {
                // During the upgrade guide, the guide hold on the slot icon that
                // GetUpgradeGuideObj picked is reset before the popup opens.
                UIGuideNewManage.ResetParent(GetUpgradeGuideObj());
            }

            GameObject prefab =
                    (GameObject)PGResouceManage.Instance.InstantiateRes(
                           "/package_UI/Army/UI_Army_Equip_Detail",
                            ".prefab", typeof(GameObject), false);

            // The popup is added under the center anchor rather than under this panel.
            GameObject obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            _detailUI = obj.GetComponent<UI_Army_Equip_Detail>();
            _detailUI.Init(equipInfo, DetailClose);
        }
    }

    /// <summary>
    /// Clears the popup reference first, so later refreshes skip the closed popup. It then rereads
    /// all slots, because the popup may have changed the equip. During the upgrade guide, the guide
    /// moves to the back button.
    /// </summary>
    private void DetailClose()
    {
        _detailUI = null;
        RefreshAll();

        PGGuideManage guideMrg = Game.getGame()._playerInfo._guideManage;
        if (guideMrg.CheckCurGuide(WSGuideType.EQUIP_UPGRADE))//装备升级引导
        {
            UIGuideNewManage.Show(string.Empty, _btnBack);
        }
    }

    /// <summary>
    /// Opens the recommend-detail popup for an empty slot. The popup gets OpenStage for jumping to
    /// an acquisition stage and OnEmptyEquipClose for reporting its close.
    /// </summary>
    private void OnEmptyEquipClick(int recommendId)
    {
        GameObject prefab =
        (GameObject)PGResouceManage.Instance.InstantiateRes(
               "/package_UI/Army/UI_Equip_Recommend_Detail",
                ".prefab", typeof(GameObject), false);

        GameObject obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null,
            UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Child);

        _emptyDetailUI = obj.GetComponent<UIEquipRecommendDetail>();
        _emptyDetailUI.Init(recommendId, _position, OpenStage, OnEmptyEquipClose);
    }

    /// <summary>
    /// Passes the stage request to the owner, casting the int back to the achieve-way stage type.
    /// Nothing happens if no owner was set.
    /// </summary>
    private void OpenStage(int stageType, int stageId)
    {
        if (_dynamicManage != null)
        {
            _dynamicManage.OpenAchieveWay((WSAchieveWayStageType)stageType, stageId);
        }
    }

    private void OnEmptyEquipClose()
    {
        _emptyDetailUI = null;
        RefreshAll();
    }

    /// <summary>
    /// Handles both buttons registered in Init, matching the clicked object by reference.
    /// </summary>
    private void OnBtnClick(GameObject obj)
    {
        var player = Game.getGame()._playerInfo;

        if (_btnOneKey == obj)
        {
            player = Game.getGame()._playerInfo;
            player.BackupCurBattleAddition();

            PGGuideManage guideMrg = player._guideManage;

            // If the one-key guide is running, this click completes it and the guide moves on to
            // the back button.
            if (guideMrg.CheckCurGuide(WSGuideType.ARMY_EQUIP))
            {
                UIGuideNewManage.ResetParent(_btnOneKey);
                guideMrg.SendGuideFinish();

                UIGuideNewManage.Show(string.Empty, _btnBack);
            }

            // The recommendation is picked by player level and general type. It may be null, in
            // which case OneKeySelect looks up with item id 0.
            var recommendInfo = Game.getGame()._wsEquipRecommendContainer.GetRecommend(player._level, _gMaster._baseGeneralInfo._type);

            // Each slot is replaced separately, and each call sends its own change through
            // CheckSendEquipChange.
            OneKeySelect(WSEquipType.Weapon, recommendInfo);
            OneKeySelect(WSEquipType.Armor, recommendInfo);
            OneKeySelect(WSEquipType.Cloak, recommendInfo);
            OneKeySelect(WSEquipType.Token, recommendInfo);

            // The stat change is played once, after all four slots, against the backup taken
            // above.
            UIAttributeUp.Play(player.GetCurBattleChange());

            _recommendUI.RefreshUI(0);
        }
        else if (_btnMaster == obj)
        {

            // Steps through the enum values from Weapon to Token. The first empty slot shows the
            // message and aborts, so the master popup opens only with all four filled.
            for (WSEquipType type = WSEquipType.Weapon; type <= WSEquipType.Token; type++)
            {
                CEquipInfo equipInfo = player.GetEquip(_position, type);
                if (equipInfo == null)
                {
                    WSMessageDlg.DoModal(Language.Get("穿齐四件装备，才可以开启装备大师"), true);
                    return;
                }
            }

            GameObject prefab =
                    (GameObject)PGResouceManage.Instance.InstantiateRes(
                           "/package_UI/Army/UI_Equip_Master",
                            ".prefab", typeof(GameObject), false);

            GameObject obj1 = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null,
               UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);

            _masterUI = obj1.GetComponent<UIEquipMaster>();
            _masterUI.Init(_position);
        }
    }

    /// <summary>
    /// Replaces one slot with the best candidate. The old item is unmarked, GetBestEquip picks one
    /// using that slot's recommended item id, and the pick is marked with this position before
    /// CheckSendEquipChange receives both. A null pick leaves the slot empty.
    /// </summary>
    private void OneKeySelect(WSEquipType type, WSEquipRecommendInfo recommendInfo)
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;

        CEquipInfo oldEquip = playerInfo.GetEquip(_position, type);
        if (oldEquip != null)
        {
            // Position 0 is written to mean unequipped, the same value OnSelectFinish writes.
            oldEquip._equipPosition = 0;
        }

        int itemId = 0;

        // Armor takes the helmet id and cloak takes the clothing id, the same mapping ShowSelect
        // uses. Without a recommendation, itemId stays 0.
        if (recommendInfo != null)
        {
            switch (type)
            {
                case WSEquipType.Weapon:
                    itemId = recommendInfo._weaponId;
                    break;
                case WSEquipType.Armor:
                    itemId = recommendInfo._helmetId;
                    break;
                case WSEquipType.Cloak:
                    itemId = recommendInfo._clothingId;
                    break;
                case WSEquipType.Token:
                    itemId = recommendInfo._tokenId;
                    break;
            }
        }

        CEquipInfo equipInfo = playerInfo.GetBestEquip(type, itemId);

        if (equipInfo != null)
        {
            equipInfo._equipPosition = (int)_position;
        }

        Game.getGame().CheckSendEquipChange(oldEquip, equipInfo, (int)_position, type);

        switch (type)
        {
            case WSEquipType.Weapon:
                _weaponUI.RefreshUI(equipInfo, Game.getGame().GetRecommendEquip(_gMaster._baseGeneralInfo._type,WSEquipType.Weapon));
                break;
            case WSEquipType.Armor:
                _armorUI.RefreshUI(equipInfo, Game.getGame().GetRecommendEquip(_gMaster._baseGeneralInfo._type, WSEquipType.Armor));
                break;
            case WSEquipType.Cloak:
                _cloakUI.RefreshUI(equipInfo, Game.getGame().GetRecommendEquip(_gMaster._baseGeneralInfo._type, WSEquipType.Cloak));
                break;
            case WSEquipType.Token:
                _tokenUI.RefreshUI(equipInfo, Game.getGame().GetRecommendEquip(_gMaster._baseGeneralInfo._type, WSEquipType.Token));
                break;
            default:
                break;
        }

        // Resets the tip animation on all four slots, not just the one changed.
        ResetAllTip();
    }

    /// <summary>
    /// Opens the selection popup as a child of this panel. The popup receives this panel and the
    /// slot's recommended item id, which is 0 when there is none.
    /// </summary>
    private void ShowSelect(WSEquipType type)
    {
        GameObject prefab =
                 (GameObject)PGResouceManage.Instance.InstantiateRes(
                        "/package_UI/Army/UI_Army_Equip_Select",
                         ".prefab", typeof(GameObject), false);

        GameObject obj = UIRootManage.AddChild(this.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
        UIArmyEquipSelect script = obj.GetComponent<UIArmyEquipSelect>();

        var playerinfo = Game.getGame()._playerInfo;
        WSEquipRecommendInfo recommendInfo = Game.getGame()._wsEquipRecommendContainer.GetRecommend(playerinfo._level, _gMaster._baseGeneralInfo._type);

        int itemId = 0;

        if (recommendInfo != null)
        {
            switch (type)
            {
                case WSEquipType.Weapon:
                    itemId = recommendInfo._weaponId;
                    break;
                case WSEquipType.Armor:
                    itemId = recommendInfo._helmetId;
                    break;
                case WSEquipType.Cloak:
                    itemId = recommendInfo._clothingId;
                    break;
                case WSEquipType.Token:
                    itemId = recommendInfo._tokenId;
                    break;
            }
        }

        script.Init(this, type, itemId);
    }

    /// <summary>
    /// Applies the chosen id to the slot stored by OnChange. The old item is unmarked; an id above
    /// 0 is looked up and marked with this position, while 0 or less leaves the slot empty. Both
    /// items are then passed to CheckSendEquipChange.
    /// </summary>
    public void OnSelectFinish(long id)
    {
        CEquipInfo oldEquip = Game.getGame()._playerInfo.GetEquip(_position, _selectType);
        if (oldEquip != null)
        {
            oldEquip._equipPosition = 0;
        }

        CEquipInfo equip = null;
        if (id > 0)
        {
            equip = Game.getGame()._playerInfo.GetEquip(id);
            equip._equipPosition = (int)_position;
        }

        Game.getGame().CheckSendEquipChange(oldEquip, equip, (int)_position, _selectType);

        PlayerInfo playerInfo = Game.getGame()._playerInfo;

        // The equip sound is loaded and played, and its resource release is scheduled after the
        // clip's length, so it is not freed while playing.
        UnityEngine.Object obj = PGResouceManage.Instance.InstantiateRes(
         "/package_Sound_normal/M_Fun_Equip",
          ".mp3", typeof(AudioClip), true);

        AudioClip clip = (AudioClip)obj;

        SoundManage.PlaySound(clip);

        PGResouceManage.Instance.DestroyRes(obj, clip.length);

        //变化属性
        UIAttributeUp.Play(playerInfo.GetCurBattleChange());

        // Redraws the slots and the owner's content first, then the recommend widget.
        RefreshAll();
        _recommendUI.RefreshUI(0);
    }

    /// <summary>
    /// When the compose-guide flag is set but not yet stored, it is cleared and persisted, so later
    /// openings skip it.
    /// </summary>
    private void InitRecommend()
    {
        if (Game.getGame()._isEquipComposeGuide && !PGPlayerData.GetBool(PGPlayerData.KEY_GUIDE_EQUIP_COMPOSE))
        {
            Game.getGame()._isEquipComposeGuide = false;
            PGPlayerData.SetBool(PGPlayerData.KEY_GUIDE_EQUIP_COMPOSE, true);
        }

        List<WSEquipRecommendInfo> recommendInfos = Game.getGame()._wsEquipRecommendContainer.GetRecommendList(Game.getGame()._playerInfo._level, _gMaster._baseGeneralInfo._type);

        // The recommend widget is set up only when at least one recommendation exists, and it gets
        // RefreshAll as its change callback.
        if (recommendInfos.Count > 0)
        {
            _recommendUI.Init(recommendInfos, _gMaster._position, RefreshAll,_dynamicManage);
        }
    }

    /// <summary>
    /// Rereads every slot from player data rather than from the widgets, then lets the owner
    /// update. During the compose guide, it points the guide at the back button.
    /// </summary>
    private void RefreshAll()
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;

        _weaponUI.RefreshUI(playerInfo.GetEquip(_position, WSEquipType.Weapon), Game.getGame().GetRecommendEquip(_gMaster._baseGeneralInfo._type, WSEquipType.Weapon));
        _armorUI.RefreshUI(playerInfo.GetEquip(_position, WSEquipType.Armor), Game.getGame().GetRecommendEquip(_gMaster._baseGeneralInfo._type, WSEquipType.Armor));
        _cloakUI.RefreshUI(playerInfo.GetEquip(_position, WSEquipType.Cloak), Game.getGame().GetRecommendEquip(_gMaster._baseGeneralInfo._type, WSEquipType.Cloak));
        _tokenUI.RefreshUI(playerInfo.GetEquip(_position, WSEquipType.Token), Game.getGame().GetRecommendEquip(_gMaster._baseGeneralInfo._type, WSEquipType.Token));

        _dynamicManage.UpdateContentUI();

        PGGuideManage guideMrg = Game.getGame()._playerInfo._guideManage;
        if (guideMrg.CheckCurGuide(WSGuideType.EQUIP_COMPOSE))
        {
            UIGuideNewManage.Show(string.Empty, _btnBack);
        }
    }

    private void ResetAllTip()
    {
        _weaponUI.ResetTipAnim();
        _armorUI.ResetTipAnim();
        _cloakUI.ResetTipAnim();
        _tokenUI.ResetTipAnim();
    }

    /// <summary>
    /// The handler is registered only while the panel is enabled, so responses arriving while it is
    /// disabled are not handled here.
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
    /// Receives every server message and ignores commands other than the four below. A response
    /// with state 0 updates local player data to match the server, then refreshes any open popup;
    /// any other state shows the server's message.
    /// </summary>
    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            //装备强化
            case CMD.CMD_EQUIP_UPGRADE_BY_BOOK:
                {
                    EquipUpGradeByItemResponse res = Serializer.Deserialize<EquipUpGradeByItemResponse>(Game.BytesToStream(data));
            Game.DebugPort(CMD.CMD_EQUIP_UPGRADE_BY_BOOK, res, 1);
                    if (res.messageResponse.state == 0)
                    {
                        PlayerInfo info = Game.getGame()._playerInfo;
                        // Removes the consumed items by the id and count in the response, then
                        // overwrites the equip's level and experience with the server's values.
                        info.RemovePlayerItem(res.eatItemId, res.eatItemCount);
                        CEquipInfo equip = info.GetEquip(res.equipId);
                        equip._level = res.level;
                        equip._curExp = res.curExp;

                        //刷新界面
                        if (_detailUI != null)
                        {
                            _detailUI.RefreshStrengthen();
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(res.messageResponse.msg, true);
                    }
                }
                break;

            case CMD.CMD_EQUIP_UPGRADE_BY_EQUIP:
                {
                    EquipUpGradeByEquipResponse res = Serializer.Deserialize<EquipUpGradeByEquipResponse>(Game.BytesToStream(data));
            Game.DebugPort(CMD.CMD_EQUIP_UPGRADE_BY_EQUIP, res, 1);
                    if (res.messageResponse.state == 0)
                    {
                        PlayerInfo info = Game.getGame()._playerInfo;
                        CEquipInfo equip = info.GetEquip(res.equipId);
                        equip._level = res.level;
                        equip._curExp = res.curExp;

                        // The consumed equip is removed only if it is still known locally.
                        CEquipInfo eatEquip = info.GetEquip(res.eatEquipId);
                        if (eatEquip != null)
                        {
                            info.RemovePlayerEquip(eatEquip);
                        }

                        //刷新界面
                        if (_detailUI != null)
                        {
                            _detailUI.RefreshStrengthen();
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(res.messageResponse.msg, true);
                    }
                }
                break;

            case CMD.CMD_COMPOSE_EQUIP:
                {
                    EquipComposeResponse res = Serializer.Deserialize<EquipComposeResponse>(Game.BytesToStream(data));
            Game.DebugPort(CMD.CMD_COMPOSE_EQUIP, res, 1);
                    if (res.messageResponse.state == 0)
                    {
                        PlayerInfo info = Game.getGame()._playerInfo;

                        // Removes the required base equip and adds the converted new equip. The
                        // recipe items are then removed by walking ids and counts in parallel up
                        // to the shorter array; with 3 ids and 2 counts, only two items are
                        // removed.
                        CEquipInfo needEquip = info.GetEquip(res.needEquipId);
                        if (needEquip != null)
                        {
                            info.RemovePlayerEquip(needEquip);
                        }

                        CEquipInfo newEquip = Game.getGame().ConvertEquipInfoToCEquipInfo(res.equipInfo);
                        info.AddPlayerEquip(newEquip);

                        //删除材料
                        var newItemInfo = newEquip._baseEquipInfo;
                        for (int i = 0; i < newItemInfo._composeItemIds.Length && i < newItemInfo._composeItemNums.Length; i++)
                        {
                            info.RemovePlayerItem(newItemInfo._composeItemIds[i], newItemInfo._composeItemNums[i]);
                        }

                        // The extra material is removed only when its id is positive.
                        if (newItemInfo._composeMaterialItemId > 0)
                        {
                            info.RemovePlayerItem(newItemInfo._composeMaterialItemId, newItemInfo._composeMaterialCount);
                        }

                        _recommendUI.RefreshUI(0);

                        if (_emptyDetailUI != null)
                        {
                            _emptyDetailUI.RefreshUI();
                        }

                        // Money is re-requested from the server rather than adjusted here.
                        Game.getGame().SendRequestPlayerMoney(true);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(res.messageResponse.msg, true);
                    }
                }
                break;

            case CMD.CMD_EQUIP_REFINE:
                {
                    EquipRefineResponse res = Serializer.Deserialize<EquipRefineResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_EQUIP_REFINE, res , 1);
                    if (res.messageResponse.state == 0)
                    {
                        PlayerInfo info = Game.getGame()._playerInfo;
                        CEquipInfo equip = info.GetEquip(res.equipId);

                        if (equip != null)
                        {
                            // The equip derives the soul cost and stone count from the response's
                            // refine count. Both are subtracted before the new refine level is
                            // written.
                            info._cardSoul -= equip.GetRefineMoney(res.refineCount);

                            info.RemovePlayerItem(Game.getGame()._config.refineImteId, equip.GetRefineStoneCount(res.refineCount));

                            equip.RefineLevel = res.level;

                            //刷新界面
                            if (_detailUI != null)
                            {
                                _detailUI.RefreshUI();
                            }
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(res.messageResponse.msg, true);
                    }
                }
                break;

            default:
                break;
        }
    }
}
