/*
 * Awake registers the manager as the RPG delegate of Game and ChatManage. OnEnable registers it as
 * a finger receiver and a network receiver. Start builds the HUD and the city, brings back pages
 * hidden by a battle, and ends the loading screen. Game._windowCount is the shared count of open
 * pages and maps. OpenPage, OpenWorldMine and OpenSocietyMine raise it, while OnPageClosed and
 * CloseMap lower it. RefreshView shows the city HUD only when the count is back to 0. Each frame,
 * Update reports the player's walking to the server and opens an NPC the player has just walked
 * into.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using ixteTro;
using Games.GlobalDefine;

/// <summary>
/// The city (RPG scene) manager, created by RPGManageOnLoad on the object "rpgManage".
/// It links the city HUD (RPGManageUIScript) and the money bar (UIPlayerData), and is the page router:
/// every page of the city is opened through OpenPage and, when its panel closes, the city view comes back.
/// It also fills the city scene: the player, the NPCs, the other players that the server reports, the arena #1 statue's
/// title; a tap in the city talks to an NPC or walks the player there.
/// </summary>
public class RPGManage : FingerEvent
{
    #region 界面路径
    // The city HUD and the money bar
    private const string PATH_CITY_UI = "/package_UI/RPG/UI_RPG_Main";
    private const string PATH_PLAYER_DATA = "/package_UI/public/UIPlayerData";
    private const string PATH_BUY_STRENGTH = "/package_UI/RPG/UIBuyStrengthBox";
    private const string PATH_HELP = "/package_UI/RPG/UIHelpPanel";
    private const string PATH_FORMATION = "/package_UI/Formation/UIBattleFormation";
    private const string PATH_ARMY = "/package_UI/Army/UI_Army_Manage";
    private const string PATH_WORLD_MINE_UI = "/package_UI/Mine/UIMinePanel";
    private const string PATH_WORLD_MINE_MAP = "/package_mapMine/Prefab/MapWorldMine";
    private const string PATH_SOCIETY_MINE_MAP = "/package_mapMine/Prefab/MapSociatyMine";
    private const string PATH_ARENA_FIRST_TITLE = "/package_UI/3D/RpgArenaFirstTitle";
    private const string PATH_ARENA_FIRST = "/package_UI/RPG/UIArenaFirst";

    // Prefab of each page's panel (folder as the panel's cells and pop-ups use it)
    private static readonly Dictionary<UIPageName, string> _pagePath = new Dictionary<UIPageName, string>
    {
        { UIPageName.Activity, "/package_UI/Activity/UI_Activity_Panel" },
        { UIPageName.ActivitySeven, "/package_UI/Activity/UI_Activity_Seven" },
        { UIPageName.AllCards, "/package_UI/Card/UIAllCardsPanel" },
        { UIPageName.Arena, "/package_UI/PVP/UI_Normal_Pk_Panel" },
        { UIPageName.Army, PATH_ARMY },
        { UIPageName.BranchMission, "/package_UI/Mission/UIMissionPanel" },
        { UIPageName.Explore, "/package_UI/Explore/UI_Explore_Panel" },
        { UIPageName.FamousGeneral, "/package_UI/Famous/UIFamousPanel" },
        { UIPageName.FbShare, "/package_UI/Activity/UIFbSharePanel" },
        { UIPageName.Fief, "/package_UI/Fief/UI_Fief_Panel" },
        { UIPageName.FirstCharge, "/package_UI/Activity/UI_First_Charge_Panel" },
        { UIPageName.Friend, "/package_UI/Contacts/UIContactsPanel" },
        { UIPageName.Gift, "/package_UI/Activity/UI_Activity_Gift" },
        { UIPageName.HeroInstance, "/package_UI/Instance/UIInstancePanel" },
        { UIPageName.InstanceOverview, "/package_UI/Instance/UIInstanceOverview" },
        { UIPageName.ItemWay, "/package_UI/Package/UIItemInfoPanel" },
        { UIPageName.JADE, "/package_UI/Jade/UI_Jade_Lobby" },
        { UIPageName.Mail, "/package_UI/Mail/UIMailPanel" },
        { UIPageName.Manual, "/package_UI/Manual/UIManualPanel" },
        { UIPageName.MoneyTree, "/package_UI/VIP/UIMoneyTreePanel" },
        { UIPageName.Package, "/package_UI/Package/UIPackagePanel" },
        { UIPageName.PointStore, "/package_UI/Store/UIPointStorePanel" },
        { UIPageName.Proving, "/package_UI/Proving/UIProvingPanel" },
        { UIPageName.ProvingAdd, "/package_UI/Proving/UIProvingPanel" },
        { UIPageName.Pyramid, "/package_UI/Pyramid/UIPyramidPanel" },
        { UIPageName.Ranking, "/package_UI/Ranking/UI_Ranking_Panel" },
        { UIPageName.Reconver, "/package_UI/Package/UIReconverPanel" },
        { UIPageName.Setting, "/package_UI/Player/UISettingPanel" },
        { UIPageName.Sign, "/package_UI/Sign/UISignPanel" },
        { UIPageName.SkyLadder, "/package_UI/PvpRealtime/UI_Realtime_Pk_Panel" },
        { UIPageName.Society, "/package_UI/Society/UI_Society_Check" },
        { UIPageName.Stage, "/package_UI/Task/UI_Task_Map" },
        { UIPageName.StageAdd, "/package_UI/Task/UI_Task_Map" },
        { UIPageName.Store, "/package_UI/Store/UIStorePanel" },
        { UIPageName.Tactics, "/package_UI/Tactics/UITacticsPanel" },
        { UIPageName.Tavern, "/package_UI/Tavern/UITavernPanel" },
        { UIPageName.Technology, "/package_UI/Technology/UI_Tech_Panel" },
        { UIPageName.Title, "/package_UI/Title/UITitlePanel" },
        { UIPageName.VipGift, "/package_UI/Activity/UI_Activity_Vip_Gift" },
        { UIPageName.VIPIntro, "/package_UI/VIP/UIVIPPanel" },
    };

    // Pages whose feature opens at a player level (WSOpenLevelContainer)
    private static readonly Dictionary<UIPageName, WSOpenType> _pageOpenType = new Dictionary<UIPageName, WSOpenType>
    {
        { UIPageName.Arena, WSOpenType.ARENA },
        { UIPageName.Explore, WSOpenType.EXPLORE },
        { UIPageName.FamousGeneral, WSOpenType.FAMOUS },
        { UIPageName.Fief, WSOpenType.FIEF },
        { UIPageName.HeroInstance, WSOpenType.STAGE_EQUIP },
        { UIPageName.JADE, WSOpenType.JADE },
        { UIPageName.Mail, WSOpenType.MAIL },
        { UIPageName.MoneyTree, WSOpenType.MONEY_TREE },
        { UIPageName.Proving, WSOpenType.STAGE_PROVING },
        { UIPageName.ProvingAdd, WSOpenType.STAGE_PROVING },
        { UIPageName.SkyLadder, WSOpenType.SKY_LADDER },
        { UIPageName.Society, WSOpenType.SOCIETY },
        { UIPageName.Tactics, WSOpenType.TACTICS },
        { UIPageName.Technology, WSOpenType.TECH },
    };
    #endregion

    /// <summary>
    /// Passed as userData to WSMessageBox; MessageBoxCallback receives it back and uses it to tell
    /// which box was answered.
    /// </summary>
    private const int MSG_DIAMOND_SHORTAGE = 7001;
    private const int MSG_MONEY_SHORTAGE = 7002;

    /// <summary>
    /// Either assigned ahead of time or found or created in InitCityUI.
    /// </summary>
    public RPGManageUIScript _uiScript;
    public UIPlayerData _playerDataScript;
    /// <summary>
    /// Set only while the jade lobby is open; its close delegate clears it.
    /// </summary>
    public UIJadeLobby _jadeUI;

    // the caller's callback of each open page, called with the page when it closes
    private Dictionary<int, OnDelegateWithInt> _pageCloseCallback = new Dictionary<int, OnDelegateWithInt>();
    /// <summary>
    /// Created in InitCityWorld. SendRequestPlayerMove looks it up in the scene if it is still
    /// null.
    /// </summary>
    private RPGPlayerManage _player;
    // the city scene: the parent of the head titles, the NPCs, the other players by role id, the arena #1 statue
    private GameObject _titlePanel;
    private List<RPGNPCManage> _npcList = new List<RPGNPCManage>();
    /// <summary>
    /// Keyed by role id. Added by AddOtherPlayer and removed on the leave-room message.
    /// </summary>
    private Dictionary<long, RPGPlayerManage> _otherPlayers = new Dictionary<long, RPGPlayerManage>();
    /// <summary>
    /// The scene object named "ArenaFirst", or null. OnFingerTap compares the tapped collider's
    /// object with it.
    /// </summary>
    private GameObject _arenaFirst;

    #region 生命周期
    /// <summary>
    /// OnDestroy clears these references only if they still point to this manager, so a newer
    /// manager's registration is left alone.
    /// </summary>
    void Awake()
    {
        Game.getGame()._rpgDelegate = this;
        ChatManage.Instance._rpgDelegate = this;
    }

    /// <summary>
    /// The order matters. Pages are shown again before UpdatePagesAfterBattle, which only refreshes
    /// pages that are active. RefreshView comes last, so the HUD appears only if no page is counted
    /// as open.
    /// </summary>
    void Start()
    {
        InitCityUI();
        InitCityWorld();

        // pages that were open before a battle come back (UIRootManage hid them on the scene change)
        UIRootManage.Instance.SetViewStatus(true);
        UpdatePagesAfterBattle();

        // the city is where the loading that LoginController/RPGManageOnLoad started ends
        Loading.Instance.LoadingFinished();
        RefreshView();
    }

    void OnDestroy()
    {
        if (Game.getGame()._rpgDelegate == this)
        {
            Game.getGame()._rpgDelegate = null;
        }
        if (ChatManage.Instance._rpgDelegate == this)
        {
            ChatManage.Instance._rpgDelegate = null;
        }
        // Leaving the city tells the server the player left the room.
        Game.getGame().SendRequestPlayerLeaveRoom();
    }

    /// <summary>
    /// AddFingerEvent ignores a receiver it already holds, so enabling again does not register
    /// twice.
    /// </summary>
    void OnEnable()
    {
        FingerEventManage.Instance.AddFingerEvent(this);
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    void OnDisable()
    {
        // Reading Instance while the finger manager is going away would create a new one, so
        // removal is skipped then.
        if (!FingerEventManage.IsDestroying)
        {
            FingerEventManage.Instance.RemoveFingerEvent(this);
        }
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    // A page brought back refreshes what the battle changed through its UpdateView (the fief shows a rob's result, the stage map the stars won)
    private void UpdatePagesAfterBattle()
    {
        // Only an active fief page is refreshed. It is given OnPageClosed again as its close
        // delegate.
        UIRootManage.ResetViewInfo fief = UIRootManage.GetChild(UIPageName.Fief);
        if (fief != null && fief._obj != null && fief._obj.activeSelf)
        {
            fief._obj.GetComponent<UI_Fief_Panel>().UpdateView((int)UIPageName.Fief, OnPageClosed, this);
        }
        // The stage and the added stage page share UITaskMap, so both are checked.
        foreach (UIPageName page in new[] { UIPageName.Stage, UIPageName.StageAdd })
        {
            UIRootManage.ResetViewInfo stage = UIRootManage.GetChild(page);
            if (stage != null && stage._obj != null && stage._obj.activeSelf)
            {
                stage._obj.GetComponent<UITaskMap>().UpdateView((int)page, OnPageClosed, this);
            }
        }
    }

    /// <summary>
    /// Each UI piece is reused if one already exists in the scene; otherwise it is built from its
    /// prefab. The HUD goes under the centre anchor, and the money bar goes under the top anchor
    /// with the money type.
    /// </summary>
    private void InitCityUI()
    {
        if (_uiScript == null)
        {
            _uiScript = FindObjectOfType(typeof(RPGManageUIScript)) as RPGManageUIScript;
        }
        if (_uiScript == null)
        {
            GameObject res = PGResouceManage.Instance.InstantiateRes(PATH_CITY_UI, ".prefab", typeof(GameObject), false) as GameObject;
            GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, res);
            if (go != null)
            {
                _uiScript = go.GetComponent<RPGManageUIScript>();
            }
        }
        if (_uiScript != null)
        {
            _uiScript.SetRpgManage(this);
            _uiScript.Init();
            _uiScript.UpdateGuide();    // the feature buttons locked by the player's level (Show only updates them when the HUD comes back)
            Game.getGame().SendActivityOnlineCheck();    // the online reward's chest (answer 23019)
        }

        if (_playerDataScript == null)
        {
            _playerDataScript = FindObjectOfType(typeof(UIPlayerData)) as UIPlayerData;
        }
        if (_playerDataScript == null)
        {
            GameObject res = PGResouceManage.Instance.InstantiateRes(PATH_PLAYER_DATA, ".prefab", typeof(GameObject), false) as GameObject;
            GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorTop.gameObject, res, null, UIRootManage.UIType.UI_TYPE_MONEY);
            if (go != null)
            {
                _playerDataScript = go.GetComponent<UIPlayerData>();
            }
        }
        if (_playerDataScript != null)
        {
            _playerDataScript.init(this);
        }
    }
    #endregion

    #region 页面
    /// <summary>
    /// Some page names are not panels. Chat and buying strength open their own views.
    /// ArmyStrengthen becomes the Army page on its equip tab, and EliteStage becomes the Stage page
    /// with the same param. None and Child do nothing. Redirected pages take the rest of this path
    /// through the recursive call.
    /// </summary>
    public void OpenPage(UIPageName page, int param = -1, OnDelegateWithInt callback = null)
    {
        switch (page)
        {
            case UIPageName.None:
            case UIPageName.Child:
                return;
            case UIPageName.Chat:
                ChatManage.Instance.OpenChatView(ChatManage.ChannelTag.Public);
                return;
            case UIPageName.BuyStrength:
                BuyStrength();
                return;
            case UIPageName.ArmyStrengthen:
                OpenPage(UIPageName.Army, (int)UIArmyDynamicState.EQUIP, callback);
                return;
            case UIPageName.EliteStage:
                OpenPage(UIPageName.Stage, param, callback);
                return;
        }

        WSOpenType openType;
        // Pages with no entry in _pageOpenType have no level gate and always pass this check.
        if (_pageOpenType.TryGetValue(page, out openType) && !Game.getGame().CheckOpen(openType, true))
        {
            return;
        }

        // a page already open is shown again instead of a second copy
        UIRootManage.ResetViewInfo opened = UIRootManage.GetChild(page);
        // Reusing a page does not count it again or store the new callback. The first opening's
        // count and callback still apply.
        if (opened != null && opened._obj != null)
        {
            opened._obj.SetActive(true);
            return;
        }

        string path;
        if (!_pagePath.TryGetValue(page, out path))
        {
            Debug.LogError("RPGManage.OpenPage: no panel for page " + page);
            return;
        }
        // When the client config's _isAppleCheck flag is set, the VIP page loads a different panel
        // prefab.
        if (page == UIPageName.VIPIntro && LCClientConfig.Instance._clientConfig._isAppleCheck)
        {
            path = "/package_UI/VIP/UIVIPPanelForAppStore";
        }

        GameObject go = AddPage(path, page);
        if (go == null)
        {
            return;
        }

        // The page's number is the tag the panel passes back to OnPageClosed, and the callback is
        // stored under it.
        int tag = (int)page;
        _pageCloseCallback[tag] = callback;
        // Counted and the HUD hidden before InitPage, because FbShare closes inside InitPage. With
        // a count of 0 it goes to 1 and back to 0, and RefreshView then shows the HUD again.
        Game.getGame()._windowCount++;
        if (_uiScript != null)
        {
            _uiScript.Show(false);
        }
        ChatManage.Instance.CloseSmallChatView();

        InitPage(go, page, param);
    }

    /// <summary>
    /// Passing the page name lets UIRootManage.GetChild find the panel later. OpenPage relies on
    /// that to reuse it, and UpdatePagesAfterBattle relies on it to refresh it.
    /// </summary>
    private GameObject AddPage(string path, UIPageName page)
    {
        GameObject res = PGResouceManage.Instance.InstantiateRes(path, ".prefab", typeof(GameObject), false) as GameObject;
        if (res == null)
        {
            Debug.LogError("RPGManage: prefab not found " + path);
            return null;
        }
        return UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, res, null, UIRootManage.UIType.UI_TYPE_DEFAULT, page);
    }

    // Calls the page panel's own init with what its signature asks: the tag (the page), the close delegate, this, the tab
    private void InitPage(GameObject go, UIPageName page, int param)
    {
        int tag = (int)page;
        OnDelegateWithInt close = OnPageClosed;
        switch (page)
        {
            case UIPageName.Activity:
                {
                    UIActivityPanel panel = go.GetComponent<UIActivityPanel>();
                    panel.InitBase(tag, close);
                    panel.Init(this);
                }
                break;
            case UIPageName.ActivitySeven:
                go.GetComponent<UIActivitySeven>().Init(tag, close, this);
                break;
            case UIPageName.AllCards:
                go.GetComponent<UIAllCardsScript>().init(tag, close, this);
                break;
            case UIPageName.Arena:
                {
                    UI_Normal_Pk_Panel panel = go.GetComponent<UI_Normal_Pk_Panel>();
                    panel.InitBase(tag, close);
                    panel.Init(this);
                }
                break;
            case UIPageName.Army:
                {
                    UIArmyManage panel = go.GetComponent<UIArmyManage>();
                    panel.InitBase(tag, close);
                    // A param below 0, which is also the default, opens the army page on its
                    // detail tab.
                    panel.Init(this, param < 0 ? (int)UIArmyDynamicState.DETAIL : param);
                }
                break;
            case UIPageName.BranchMission:
                {
                    UIMissionPanel.MissionType type = UIMissionPanel.MissionType.Daily;
                    // Only params within the mission type range from Target to Achievement are
                    // used; anything else opens the daily tab.
                    if (param >= (int)UIMissionPanel.MissionType.Target && param <= (int)UIMissionPanel.MissionType.Achievement)
                    {
                        type = (UIMissionPanel.MissionType)param;
                    }
                    go.GetComponent<UIMissionPanel>().init(tag, close, this, type);
                }
                break;
            case UIPageName.Explore:
                {
                    UIExplore explore = go.GetComponent<UIExplore>();
                    // This panel's Init takes a delegate with no argument, so the tag is captured
                    // and handed to OnPageClosed.
                    explore.Init(delegate { OnPageClosed(tag); }, this);
                    explore.Show();
                }
                break;
            case UIPageName.FamousGeneral:
                {
                    UIFamousPanel.OPEN open = UIFamousPanel.OPEN.All;
                    // Params outside the range from Wei to All open the All tab.
                    if (param >= (int)UIFamousPanel.OPEN.Wei && param <= (int)UIFamousPanel.OPEN.All)
                    {
                        open = (UIFamousPanel.OPEN)param;
                    }
                    go.GetComponent<UIFamousPanel>().Init(tag, close, this, open);
                }
                break;
            case UIPageName.FbShare:
                // a pop-up over the city, which closes itself: the city view comes back under it at once
                OnPageClosed(tag);
                break;
            case UIPageName.Fief:
                go.GetComponent<UI_Fief_Panel>().Init(tag, close, this);
                break;
            case UIPageName.FirstCharge:
                {
                    UIFirstChargePanel panel = go.GetComponent<UIFirstChargePanel>();
                    panel.InitBase(tag, close);
                    panel.Init(this);
                }
                break;
            case UIPageName.Friend:
                go.GetComponent<UIContactsPanel>().init(tag, close, this);
                break;
            case UIPageName.Gift:
                go.GetComponent<UIActivityGift>().Init(tag, close, this);
                break;
            case UIPageName.HeroInstance:
                {
                    UIInstanceScript panel = go.GetComponent<UIInstanceScript>();
                    panel.Init(tag, close, this);
                    // A positive param opens the instance's levels for that value; 0 or below
                    // leaves the panel as Init left it.
                    if (param > 0)
                    {
                        panel.OpenSpecifiedLevels(param);
                    }
                }
                break;
            case UIPageName.InstanceOverview:
                go.GetComponent<UIInstanceOverview>().Init(tag, close, this);
                break;
            case UIPageName.ItemWay:
                go.GetComponent<UIItemInfoPanel>().init(tag, close, this, param);
                break;
            case UIPageName.JADE:
                _jadeUI = go.GetComponent<UIJadeLobby>();
                // The lobby reference is cleared before the page counts as closed, so a callback
                // run by OnPageClosed sees no open jade lobby.
                _jadeUI.Init(delegate()
                {
                    _jadeUI = null;
                    OnPageClosed(tag);
                }, param);
                break;
            case UIPageName.Mail:
                go.GetComponent<UIMailPanel>().init(tag, close, this);
                break;
            case UIPageName.Manual:
                go.GetComponent<UIManualPanel>().init(tag, close, this);
                break;
            case UIPageName.MoneyTree:
                go.GetComponent<UIMoneyTreePanel>().init(tag, close, this);
                break;
            case UIPageName.Package:
                go.GetComponent<UIPackageScript>().Init(tag, close, this);
                break;
            case UIPageName.PointStore:
                // The param is cast to StoreType as it is, with no range check.
                go.GetComponent<UIPointStorePanel>().init(tag, close, this, (StoreType)param);
                break;
            case UIPageName.Proving:
            case UIPageName.ProvingAdd:
                go.GetComponent<UIProvingPanel>().init(tag, close, this);
                break;
            case UIPageName.Pyramid:
                go.GetComponent<UIPyramidPanel>().init(tag, close, this);
                break;
            case UIPageName.Ranking:
                // A param of 0 or below shows the level ranking.
                go.GetComponent<RankingPanel>().Init(tag, close, param > 0 ? (RankingType)param : RankingType.Level);
                break;
            case UIPageName.Reconver:
                {
                    UIReconverPanel.TAG t = UIReconverPanel.TAG.Generals;
                    // Params outside the range from Generals to Equip open the generals tab.
                    if (param >= (int)UIReconverPanel.TAG.Generals && param <= (int)UIReconverPanel.TAG.Equip)
                    {
                        t = (UIReconverPanel.TAG)param;
                    }
                    go.GetComponent<UIReconverPanel>().Init(tag, close, this, t);
                }
                break;
            case UIPageName.Setting:
                {
                    UISettingPanel panel = go.GetComponent<UISettingPanel>();
                    panel.InitBase(tag, close);
                    panel.Init();
                }
                break;
            case UIPageName.Sign:
                go.GetComponent<UISignPanel>().init(tag, close, this);
                break;
            case UIPageName.SkyLadder:
                {
                    UI_Realtime_Pk_Panel panel = go.GetComponent<UI_Realtime_Pk_Panel>();
                    panel.InitBase(tag, close);
                    panel.Init(this);
                }
                break;
            case UIPageName.Society:
                go.GetComponent<UISocietyCheckPanel>().Init(tag, close, this);
                break;
            case UIPageName.Stage:
            case UIPageName.StageAdd:
                go.GetComponent<UITaskMap>().Init(tag, close, this, param);
                break;
            case UIPageName.Store:
                // A param of 0 or below opens the normal store.
                go.GetComponent<UIStorePanel>().init(tag, close, this, param > 0 ? (StoreType)param : StoreType.Normal);
                break;
            case UIPageName.Tactics:
                go.GetComponent<UITacticsPanel>().init(tag, close, this);
                break;
            case UIPageName.Tavern:
                go.GetComponent<UITavernPanel>().init(tag, close, this);
                break;
            case UIPageName.Technology:
                go.GetComponent<UITechManage>().Init(tag, close, this);
                break;
            case UIPageName.Title:
                // the title list closes the opener's view at once (the city comes back under it) and closes itself;
                // a title changed refreshes the city view
                go.GetComponent<UITitlePanel>().Init(RefreshView, delegate { OnPageClosed(tag); });
                break;
            case UIPageName.VipGift:
                go.GetComponent<UIActivityVipGift>().Init(tag, close, this);
                break;
            case UIPageName.VIPIntro:
                {
                    UIVIPPanel.PageTag t = UIVIPPanel.PageTag.Power;
                    // Params outside the range from Recharge to Power open the Power tab.
                    if (param >= (int)UIVIPPanel.PageTag.Recharge && param <= (int)UIVIPPanel.PageTag.Power)
                    {
                        t = (UIVIPPanel.PageTag)param;
                    }
                    go.GetComponent<UIVIPPanel>().init(tag, close, this, t);
                }
                break;
        }
    }

    // Close delegate of every page: back to the city, then the opener's callback
    private void OnPageClosed(int tag)
    {
        // The count never goes below 0, even if a close is reported twice.
        Game game = Game.getGame();
        if (game._windowCount > 0)
        {
            game._windowCount--;
        }

        OnDelegateWithInt callback = null;
        // The callback is removed before RefreshView and called after it. The opener therefore
        // sees the city view already restored, and it can open the same page again without its new
        // callback being deleted.
        if (_pageCloseCallback.TryGetValue(tag, out callback))
        {
            _pageCloseCallback.Remove(tag);
        }

        RefreshView();

        if (callback != null)
        {
            callback(tag);
        }
    }

    /// <summary>
    /// Back to the city: when no page is open, the HUD and the money bar show again with the current player data.
    /// </summary>
    public void RefreshView()
    {
        // With a page or map still open, only the money bar's numbers are updated, and the HUD
        // stays hidden.
        if (Game.getGame()._windowCount > 0)
        {
            if (_playerDataScript != null)
            {
                _playerDataScript.UpdateInfo();
            }
            return;
        }

        if (_uiScript != null)
        {
            _uiScript.Show(true);
            _uiScript.updateHeadUI();
            _uiScript.updateMissionUI();
            _uiScript.UpdateFirstCharge();
            _uiScript.UpdateActivityOnline();
            // The army icon's state comes from whether the player can compose a general from
            // chips.
            _uiScript.UpdateArmyIconState(Game.getGame()._playerInfo.CheckGeneralChipCompose());
            ShowNpcGuide();
        }
        if (_player != null)
        {
            _player.UpdateTitle();
        }
        if (_playerDataScript != null)
        {
            _playerDataScript.Appear();
        }
        // the mini chat bar belongs to the city view (ChatManage.CloseChatView brings it back when no page is open)
        ChatManage.Instance.OpenSmallChatView();
    }

    public void ShowDataUI(bool show)
    {
        if (_playerDataScript == null)
        {
            return;
        }
        if (show)
        {
            _playerDataScript.Appear();
        }
        else
        {
            _playerDataScript.Disappear();
        }
    }

    public void OpenFormation(UIFormationType type, List<WSStageUnitInfo> enemyList = null, OnDelegateWithNoArgs saveDel = null, OnDelegateWithNoArgs specialBackDel = null)
    {
        // Tagged as Child, this panel is not reused by OpenPage and does not change _windowCount.
        // Only the money bar is hidden, and closing it runs RefreshView.
        GameObject go = AddPage(PATH_FORMATION, UIPageName.Child);
        if (go == null)
        {
            return;
        }
        ShowDataUI(false);
        UIBattleFormation formation = go.GetComponent<UIBattleFormation>();
        formation.Init(delegate()
        {
            RefreshView();
        }, this);
        formation.Show(type, enemyList, saveDel, specialBackDel);
    }

    /// <summary>
    /// Also a Child panel: it does not count as a window and does not hide the HUD. Closing it runs
    /// only the caller's closeDel.
    /// </summary>
    public void OpenArmy(List<GeneralInfo> generalList, GeneralInfo general, OnDelegateWithNoArgs closeDel = null)
    {
        GameObject go = AddPage(PATH_ARMY, UIPageName.Child);
        if (go == null)
        {
            return;
        }
        go.GetComponent<UIArmyManage>().Init(generalList, general, this, closeDel);
    }

    // The way to get an item through a stage: the stage map with that stage chosen
    public void OpenAchieveWay(WSAchieveWayStageType stageType, int stageId, OnDelegateWithInt closeDel = null)
    {
        OpenPage(stageType == WSAchieveWayStageType.Elite ? UIPageName.EliteStage : UIPageName.Stage, stageId, closeDel);
    }

    public void OpenExplore()
    {
        OpenPage(UIPageName.Explore);
    }

    public void OpenHelp()
    {
        GameObject go = AddPage(PATH_HELP, UIPageName.Child);
        if (go != null)
        {
            go.GetComponent<UIHelpPanel>().Init(this);
        }
    }

    public void OpenWorldMine(int holeId)
    {
        MapWorldMine map = null;
        // InstantiateRes hands back the map's own instance
        GameObject mapGo = PGResouceManage.Instance.InstantiateRes(PATH_WORLD_MINE_MAP, ".prefab", typeof(GameObject), false) as GameObject;
        // If the map prefab is missing, the panel still opens, with a null map.
        if (mapGo != null)
        {
            map = mapGo.GetComponent<MapWorldMine>();
        }

        GameObject go = AddPage(PATH_WORLD_MINE_UI, UIPageName.Child);
        if (go == null)
        {
            return;
        }
        // These maps are not opened through OpenPage, so the window count is raised here and
        // CloseMap lowers it.
        Game.getGame()._windowCount++;
        ShowCity(false);
        go.GetComponent<UIMinePanel>().init(CloseMap, this, map, holeId);
    }

    public void OpenSocietyMine()
    {
        GameObject mapGo = PGResouceManage.Instance.InstantiateRes(PATH_SOCIETY_MINE_MAP, ".prefab", typeof(GameObject), false) as GameObject;
        // Both checks return before anything is counted, so a missing map leaves the city view as
        // it was.
        if (mapGo == null)
        {
            Debug.LogError("RPGManage: prefab not found " + PATH_SOCIETY_MINE_MAP);
            return;
        }
        MapSociatyMine map = mapGo.GetComponent<MapSociatyMine>();
        if (map == null)
        {
            Debug.LogError("RPGManage: no MapSociatyMine on " + PATH_SOCIETY_MINE_MAP);
            return;
        }
        Game.getGame()._windowCount++;
        ShowCity(false);
        map.Init(CloseMap);
    }

    /// <summary>
    /// The shared close for both mine maps. It undoes the count and restores the city if nothing
    /// else is open.
    /// </summary>
    private void CloseMap()
    {
        if (Game.getGame()._windowCount > 0)
        {
            Game.getGame()._windowCount--;
        }
        RefreshView();
    }

    /// <summary>
    /// Showing again only brings back the HUD and the money bar. The mini chat bar comes back
    /// through RefreshView.
    /// </summary>
    private void ShowCity(bool show)
    {
        if (_uiScript != null)
        {
            _uiScript.Show(show);
        }
        if (!show)
        {
            ChatManage.Instance.CloseSmallChatView();
        }
        ShowDataUI(show);
    }

    /// <summary>
    /// Example: "mine_guard:12" opens the world mine on hole 12. A part after the colon that is not
    /// a number is ignored. A link starting with "http" opens outside the game, and any other text
    /// does nothing.
    /// </summary>
    public void OpenUrl(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        // links written into chat, e.g. "mine_guard:<hole id>" (UIMineHoleOccupier)
        const string MINE_GUARD = "mine_guard:";
        if (url.StartsWith(MINE_GUARD))
        {
            int holeId;
            if (int.TryParse(url.Substring(MINE_GUARD.Length), out holeId))
            {
                OpenWorldMine(holeId);
            }
        }
        else if (url.StartsWith("http"))
        {
            Application.OpenURL(url);
        }
    }
    #endregion

    #region 资源检查
    /// <summary>
    /// Whether the player has the diamonds; if not, offers the recharge page.
    /// </summary>
    public bool CheckPlayerDiamond(long cost)
    {
        // Returns false at once. The recharge page opens later, from MessageBoxCallback, only if
        // the player accepts.
        if (Game.getGame()._playerInfo._diamond >= cost)
        {
            return true;
        }
        WSMessageBox.DoModal(MessageBoxCallback, MSG_DIAMOND_SHORTAGE, Language.Get("提示"), Language.Get("钻石不足,是否前往充值?"), Language.Get("充值"), Language.Get("取消"));
        return false;
    }

    /// <summary>
    /// Whether the bag holds count wipe (sweep) tickets; the callers tell the player themselves.
    /// </summary>
    public bool CheckWipeItem(int count)
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        // The ticket's item id comes from the game config's WipeItemId.
        return playerInfo.GetItemCount(Game.getGame()._config.WipeItemId) >= count;
    }

    /// <summary>
    /// Not enough money (coins): offers the money tree, where coins are bought.
    /// </summary>
    public void HandleMoneyShortage()
    {
        // If the money tree is not open yet, the player only gets a plain shortage message, since
        // there is nowhere to send them.
        if (Game.getGame().CheckOpen(WSOpenType.MONEY_TREE, false))
        {
            WSMessageBox.DoModal(MessageBoxCallback, MSG_MONEY_SHORTAGE, Language.Get("提示"), Language.Get("金币不足,是否前往摇钱树?"), Language.Get("前往"), Language.Get("取消"));
        }
        else
        {
            WSMessageDlg.DoModal(Language.Get("金币不足"), true);
        }
    }

    private void MessageBoxCallback(int userData, int btIndex)
    {
        // Only button index 1 opens a page; any other answer closes the box with no further
        // action.
        if (btIndex != 1)
        {
            return;
        }
        if (userData == MSG_DIAMOND_SHORTAGE)
        {
            OpenPage(UIPageName.VIPIntro, (int)UIVIPPanel.PageTag.Recharge);
        }
        else if (userData == MSG_MONEY_SHORTAGE)
        {
            OpenPage(UIPageName.MoneyTree);
        }
    }

    public void BuyStrength()
    {
        GameObject res = PGResouceManage.Instance.InstantiateRes(PATH_BUY_STRENGTH, ".prefab", typeof(GameObject), false) as GameObject;
        // Added as a dialog and not counted in _windowCount, so the HUD stays up behind it. Its
        // callback refreshes the money bar.
        GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, res, null, UIRootManage.UIType.UI_TYPE_DIALOG);
        if (go != null)
        {
            go.GetComponent<UIBuyStrengthBox>().init(this, delegate()
            {
                if (_playerDataScript != null)
                {
                    _playerDataScript.UpdateInfo();
                }
            });
        }
    }
    #endregion

    #region 任务 / 引导
    // The main mission button: the mission page on its target (main line) tab
    public void MissionClick()
    {
        OpenPage(UIPageName.BranchMission, (int)UIMissionPanel.MissionType.Target);
    }

    // After a mission reward: the HUD shows the current main mission
    public void CheckMissionState()
    {
        if (_uiScript != null)
        {
            _uiScript.updateMissionUI();
        }
    }

    // The guide's "go find" button: the player walks to the guide's NPC (auto-routing) and talks to it there
    public void ClickNpcGuide()
    {
        _uiScript.HideNpcGuideUI();
        RPGNPCManage npc = GuideNpc();
        if (npc == null)
        {
            UIGuideForceMaskManage.DestroyInstance();
            return;
        }
        // The _findNpc flag stops ShowNpcGuide from offering the button again. OpenNpc clears it
        // and ends the auto-routing when the player reaches the NPC.
        Game.getGame()._playerInfo._guideManage._findNpc = true;
        _uiScript.ShowAutoRouting(true);
        TalkTo(npc);
    }

    // The NPC that the current guide sends the player to: the money tree's, until its guide is done
    private RPGNPCManage GuideNpc()
    {
        PGGuideManage guide = Game.getGame()._playerInfo._guideManage;
        // There is no guide NPC unless the money tree guide is the current one and is not to be
        // skipped. List.Find returns null if the city has no money tree NPC.
        if (!guide.CheckCurGuide(WSGuideType.MONEY_TREE) || guide.NeedSkipGuide())
        {
            return null;
        }
        return _npcList.Find(npc => npc._npcInfo._functionType == WSFunctionType.MONEY_TREE);
    }

    // The guide's button in place of the main mission's, pointed at by the guide's hand
    private void ShowNpcGuide()
    {
        RPGNPCManage npc = GuideNpc();
        // Shown only while no guided walk is running and the button is not already up, so repeated
        // refreshes do not show it twice.
        if (npc != null && !Game.getGame()._playerInfo._guideManage._findNpc && !_uiScript._npcGuideUI.activeSelf)
        {
            _uiScript.ShowNpcGuideUI(npc._npcInfo._name);
            UIGuideNewManage.Show(string.Empty, _uiScript._npcGuideUI);
        }
    }

    public void GoToSkyLadder()
    {
        if (!Game.getGame().IsSkyLadderOpenTime())
        {
            WSMessageDlg.DoModal(Language.Get("天梯尚未开启"), true);
            return;
        }
        OpenPage(UIPageName.SkyLadder);
    }
    #endregion

    #region 战斗
    // The formation is set (Game._battleInfo): go to the battle; the open pages are kept hidden until the city is back
    public void DirectStartBattle()
    {
        // The open pages are hidden here, and Start in the next city shows them again with
        // SetViewStatus(true).
        UIRootManage.Instance.SetViewStatus(false);
        Game.LoadLevel("Battle");
    }

    // A fight that needs no formation (the real-time arena match has started)
    public void StartBattleNoFormation()
    {
        DirectStartBattle();
    }

    public void SendRequestPlayerMove(CMD cmd)
    {
        if (_player == null)
        {
            _player = FindObjectOfType(typeof(RPGPlayerManage)) as RPGPlayerManage;
        }
        if (_player == null)
        {
            return;
        }
        // The server works on the ground plane: the 3D x and z of the position and of the facing
        // are sent as x and y.
        Transform t = _player._myTransform != null ? _player._myTransform : _player.transform;

        RoleMoveRequest request = new RoleMoveRequest();
        request.direction = new Tag();
        request.direction.x = t.forward.x;
        request.direction.y = t.forward.z;
        request.position = new Tag();
        request.position.x = t.position.x;
        request.position.y = t.position.z;
        request.timestamp = Game.getGame().getTimeTag();

        Stream stream = new MemoryStream();
        ProtoBuf.Serializer.Serialize<RoleMoveRequest>(stream, request);
        // Serialising leaves the stream at its end, so it is rewound for Send to read it from the
        // start.
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)cmd, stream);
    }
    #endregion

    #region 主城场景
    // The city scene's people: the player at the city's start, its NPCs, the arena #1's title over the statue;
    // then the server is told the player came in (it reports the other players with 1006 and 1009)
    private void InitCityWorld()
    {
        // The titles object uses the 3DUI layer and carries a UIPanel; every head title in the
        // city is parented to it.
        Game game = Game.getGame();
        PlayerInfo playerInfo = game._playerInfo;
        _titlePanel = AddCityObject("Titles", Vector3.zero);
        _titlePanel.layer = LayerMask.NameToLayer("3DUI");
        _titlePanel.AddComponent<UIPanel>();

        RoleCardInfo role = new RoleCardInfo();
        role.roleId = game._roleID;
        role.roleName = playerInfo._nickName;
        role.roleLevel = playerInfo._level;
        role.vipLevel = playerInfo._VIP;
        WSRpgCityInfo city = game._wsrpgCityInfoContainer.getMajorCityInfo(playerInfo._rpgCity);
        _player = AddCityObject(role.roleName, city._startPos).AddComponent<RPGPlayerManage>();
        // The local player uses index 0. Other players are created with the number already in
        // _otherPlayers as their index.
        _player.Init(role, playerInfo._modelPath, playerInfo._modelQualityLevel, _titlePanel, 0);

        foreach (WS3dNpcInfo info in game._ws3dNpcInfoContainer.GetNpcListByCity(playerInfo._rpgCity))
        {
            RPGNPCManage npc = AddCityObject(info._name, info._position).AddComponent<RPGNPCManage>();
            npc.transform.eulerAngles = info._rorate;
            npc.Init(info, _titlePanel);
            _npcList.Add(npc);
        }

        _arenaFirst = GameObject.Find("ArenaFirst");
        if (_arenaFirst != null && playerInfo._arenaFirstPlayerInfo != null)
        {
            GameObject title = PGResouceManage.Instance.InstantiateRes(PATH_ARENA_FIRST_TITLE, ".prefab", typeof(GameObject), true) as GameObject;
            title.transform.parent = _titlePanel.transform;
            // The title is hung on the child named "Head" of the ArenaFirst object.
            title.GetComponent<RpgArenaFirstTitle>().UpdateInfo(playerInfo._arenaFirstPlayerInfo, _arenaFirst.transform.Find("Head").gameObject);
        }
        // Sent last, after the title panel exists, because the players the server reports back are
        // created under it.
        game.SendRequestPlayerIntoRoom();
    }

    /// <summary>
    /// City objects are children of the manager, so they are destroyed with it.
    /// </summary>
    private GameObject AddCityObject(string name, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = transform;
        go.transform.position = position;
        return go;
    }

    void Update()
    {
        if (_player == null)
        {
            return;
        }
        // the player's walking and stopping go to the server (RPGPlayerManage.IsChange: a new state, or a turn after a second)
        if (_player.IsChange())
        {
            // Sent only when the player's state has changed. ResetChange then clears the flag, so
            // each change reaches the server once.
            SendRequestPlayerMove(_player.Satus == RPGPlayerStatus.RPGPLAYER_STATUS_MOVE ? CMD.CMD_ROLE_MOVE : CMD.CMD_ROLE_MOVE_STOP);
            _player.ResetChange();
        }
        // walking up to an NPC talks to it
        foreach (RPGNPCManage npc in _npcList)
        {
            // Compared squared, so no square root is needed. Example: with radius 2, a player 1.5
            // away gives 2.25 < 4, which counts as inside. An NPC opens only on the frame the
            // player goes from outside to inside, not every frame while standing there.
            bool inside = _player.SqrDistance(npc.transform.position) < npc._colliderRadius * npc._colliderRadius;
            if (inside && !npc._standInside)
            {
                OpenNpc(npc);
            }
            npc._standInside = inside;
        }
    }

    // A tap in the city (no page open): on an NPC or its title walks to it and talks, on the arena #1 statue shows
    // the arena's first player, anywhere else walks the player there
    public override bool OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
    {
        RaycastHit hit;
        // Returning false leaves the tap to lower-priority finger receivers. This happens while a
        // page is open or when the ray hits nothing.
        if (_player == null || Game.getGame()._windowCount > 0 || !Physics.Raycast(Camera.main.ScreenPointToRay(fingerPos), out hit))
        {
            return false;
        }
        GameObject go = hit.collider.gameObject;
        NPCTitle title = go.GetComponent<NPCTitle>();
        // Tapping an NPC's head title counts as tapping that NPC. Otherwise the NPC is looked up
        // among the hit object's parents.
        RPGNPCManage npc = title != null ? title._npcDelegate : go.GetComponentInParent<RPGNPCManage>();
        if (npc != null)
        {
            TalkTo(npc);
        }
        else if (go == _arenaFirst)
        {
            GameObject res = PGResouceManage.Instance.InstantiateRes(PATH_ARENA_FIRST, ".prefab", typeof(GameObject), false) as GameObject;
            UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, res).GetComponent<UIArenaFirst>().Init();
        }
        else
        {
            WalkTo(hit.point);
        }
        // Any tap that hits a collider is taken here and not handed to other receivers.
        return true;
    }

    private void TalkTo(RPGNPCManage npc)
    {
        // A player already inside talks at once. Otherwise the player walks there, and Update
        // opens the NPC on the frame the player enters its radius.
        if (npc._standInside)
        {
            OpenNpc(npc);
        }
        else
        {
            WalkTo(npc.transform.position);
        }
    }

    // Along the route points (Navigation), the camera following
    private void WalkTo(Vector3 target)
    {
        _player.Navigation(target);
        Camera.main.GetComponent<CameraFingerA>().FollowTarget(_player.transform, _player.transform.position);
    }

    // The NPC's dialog (or only its voice when it has nothing to show); the guide's walk to it ends here
    private void OpenNpc(RPGNPCManage npc)
    {
        PGGuideManage guide = Game.getGame()._playerInfo._guideManage;
        if (guide._findNpc)
        {
            guide._findNpc = false;
            _uiScript.ShowAutoRouting(false);
            UIGuideForceMaskManage.DestroyInstance();
        }
        // The NPC's _isUiShowing flag stays set until the dialog's close delegate clears it, so a
        // second walk-in or tap does not open a second dialog.
        if (npc._isUiShowing)
        {
            return;
        }
        if (!npc.HasFuncOrIntro())
        {
            npc.PlaySpeak();
            return;
        }
        npc._isUiShowing = true;
        npc.OpenDetail(this, delegate()
        {
            npc._isUiShowing = false;
        });
    }

    // The other players in the city: 1006 one came in, 1007 one left, 1009 where they walk (a player first seen there is added)
    public void OnReceiveEvent(int cmd, byte[] data)
    {
        // The numbers are the commands the comment above names. Each reply body is read with
        // protobuf-net from the raw bytes.
        switch ((CMD)cmd)
        {
            case CMD.CMD_ROLE_INTO_ROOM:
                {
                    RoleIntoInfoResponse response = ProtoBuf.Serializer.Deserialize<RoleIntoInfoResponse>(Game.BytesToStream(data));
                    OtherRoleMoveInfo info = new OtherRoleMoveInfo();
                    info.role = response.role;
                    info.position = response.position;
                    info.direction = new Tag();
                    // A player who has just come in is shown standing at the reported position,
                    // with an empty direction.
                    info.roleMoveType = RoleMoveType.ROLE_MOVE_STOP;
                    info.roleTitleId = response.roleTitleId;
                    AddOtherPlayer(info);
                }
                break;
            case CMD.CMD_ROLE_LEAVE_ROOM:
                {
                    RoleLeaveInfoResponse response = ProtoBuf.Serializer.Deserialize<RoleLeaveInfoResponse>(Game.BytesToStream(data));
                    RPGPlayerManage player;
                    if (_otherPlayers.TryGetValue(response.roleId, out player))
                    {
                        _otherPlayers.Remove(response.roleId);
                        // Hidden through CameraLimitSum first, so a waiting player can take its
                        // place among those shown, and then the player is removed.
                        CameraLimitSum._Instance.CameraShowPlayer(false, player);
                        player.Remove();
                    }
                }
                break;
            case CMD.CMD_OTHER_ROLE_MOVE_INFO:
                {
                    OtherRoleMoveInfosResponse response = ProtoBuf.Serializer.Deserialize<OtherRoleMoveInfosResponse>(Game.BytesToStream(data));
                    float speed = Game.getGame()._config._RPGPlayerMoveSpeed;
                    foreach (OtherRoleMoveInfo info in response.roleMoveInfo)
                    {
                        // a walking player goes on along its direction until its next report (a second at most)
                        Vector3 target = CityPosition(info.position);
                        if (info.roleMoveType == RoleMoveType.ROLE_MOVE)
                        {
                            // Example: at (10, 0, 5), facing x = 1, y = 0, with speed 3, the
                            // target is (13, 0, 5), which is one speed's worth along the reported
                            // direction.
                            target += CityPosition(info.direction) * speed;
                        }
                        AddOtherPlayer(info).Move(target, speed);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// The role id makes this idempotent. A player already known is returned as is, and an unknown
    /// one is created at the reported position, so a move report can add a player that was never
    /// announced.
    /// </summary>
    private RPGPlayerManage AddOtherPlayer(OtherRoleMoveInfo info)
    {
        RPGPlayerManage player;
        if (!_otherPlayers.TryGetValue(info.role.roleId, out player))
        {
            player = AddCityObject(info.role.roleName, CityPosition(info.position)).AddComponent<RPGPlayerManage>();
            player.init(info, _titlePanel, _otherPlayers.Count);
            _otherPlayers[info.role.roleId] = player;
        }
        return player;
    }

    // the server's x,y are the city's ground (x, z)
    private static Vector3 CityPosition(Tag tag)
    {
        // The height is always 0, so other players are placed at ground level.
        return new Vector3(tag.x, 0, tag.y);
    }
    #endregion
}
