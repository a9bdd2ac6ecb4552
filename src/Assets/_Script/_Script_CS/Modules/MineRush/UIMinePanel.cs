/*
 * Runs the world-mine screen. It keeps the selected mine tag, asks the server for that mine's
 * holes, and draws them through MapWorldMine. It also opens dialogs for checking, occupying or
 * attacking a clicked hole. Requests go out as protobuf messages through Game.Send, and replies
 * come back through OnReceiveEvent, which updates the shared PlayerInfo world-mine data before it
 * refreshes the map, the chat views or the locate button. init must run first so that the map, RPG
 * manager and close delegate are stored before initWithHoleId sets up the tag switch. Closing
 * takes two steps: Close only asks to leave, and the MINE_LEAVE reply tears everything down.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

public class UIMinePanel : MonoBehaviour {

    /// <summary>
    /// The TAG values are cast straight to MineralType, sent as mine ids in requests and compared
    /// with WSMineInfo._id, so they must keep the same numbers as those.
    /// </summary>
    public enum TAG {
        Money = 1,
        Diamond = 2,
        Chip = 3,
    }

    public UITAGSwitch _tagSwitch;
    public GameObject _btnLog;
    public GameObject _btnLocate;
    public UISprite _locateIcon;
    public UILabel _locateLabel;

    /// <summary>
    /// Defaults to Money. It is set from a hole's prototype in initWithHoleId and from the switch
    /// in TagSwitchCallback.
    /// </summary>
    private TAG _curTag = TAG.Money;

    private RPGManage _rpgDelegate;
    private OnDelegateWithNoArgs _delegate;
    private MapWorldMine _worldMineMap;
    private UIChannelSmall _smallChatView;
    private UIChannelPanel _chatView;

    /// <summary>
    /// Holds the hole last clicked. The occupy and attack callbacks read it later, so
    /// ClickMineHoleCallback must set it before those dialogs call back.
    /// </summary>
    private PGWorldMineHole _curMineHole;

    /// <summary>
    /// Holds the hole to follow after the next MINE_ONE reply, with -1 meaning none. That reply
    /// resets it to -1, so later refreshes do not follow the same hole again.
    /// </summary>
    private int _selectedHoleId = -1; 
    /// <summary>
    /// Holds the last tag the switch reported. It starts at -1, so the first report is always
    /// treated as a change.
    /// </summary>
    private int _lastSelect = -1;

    /// <summary>
    /// Only sends the leave request for the current tag. The panel, map and chat views stay until a
    /// MINE_LEAVE reply succeeds.
    /// </summary>
    public void Close() {
        SendRequestMineLeave((int)_curTag);
    }

    public void init(OnDelegateWithNoArgs closeDel, RPGManage rpg, MapWorldMine mw, int holeId = -1) {
        _delegate = closeDel;

        _rpgDelegate = rpg;
        _worldMineMap = mw;

        PlayerInfo info = Game.getGame()._playerInfo;

        // The log button's update badge starts from the world-mine news flag in PlayerInfo.
        Global.SetObjectUpdateState(_btnLog, info._worldMine._isNewsInWorldMine);

        // Wires the locate button to LocateSelf by message name, so renaming LocateSelf silently
        // unhooks the button.
        WSUITools.GetOrAddUIButtonMessage(_btnLocate, gameObject, "LocateSelf");

        InitSmallChatView();

        // Comes last so that the delegates, map and small chat are in place before the tag switch
        // can call back.
        initWithHoleId(holeId);
    }

    public void initWithHoleId(int holeId = -1) {
        _selectedHoleId = holeId;

        WSMineInfoContainer container = Game.getGame()._wsMineInfoContainer;

        WSMineInfo tag = container.GetPrototypeByHoleId(holeId);

        // When no prototype is found for the id, the tag falls back to Money.
        if (tag == null) {
            _curTag = TAG.Money;
        } else {
            _curTag = (TAG)tag._id;
        }

        List<int> indexList = new List<int>{
            (int)TAG.Money, (int)TAG.Diamond, (int)TAG.Chip
        };

        // The switch gets all three tags with the current one selected. TagSwitchCallback handles
        // whatever it reports.
        _tagSwitch.Init(TagSwitchCallback, indexList, (int)_curTag);
    }

    private void TagSwitchCallback(int n) {
        // Re-selecting the same tag does not refetch; it only closes the full chat and follows
        // _selectedHoleId again. This is how LocateSelf reaches the player's hole on an unchanged
        // tag. After a MINE_ONE reply that id is -1, and GetMineHoleWithHoleId returns null unless
        // a hole has id -1.
        if (n == _lastSelect) {
            CloseChatView();
            LocateMinehole(_selectedHoleId);
            return;
        }

        _lastSelect = n;
        _curTag = (TAG)n;

        CloseChatView();

        // The map switches to the new mineral at once, before the data request below gets its
        // reply.
        if (_worldMineMap != null) {
            _worldMineMap.UpdateMap((MineralType)_curTag);
        }

        // Hole data for the new tag is handled in the MINE_ONE case, which then calls SetMine.
        SendRequestOneMine((int)_curTag);
    }

    /// <summary>
    /// Redraws every hole stored in PlayerInfo for the current tag's mineral, then follows the
    /// target. It is called after MINE_ONE has stored fresh holes.
    /// </summary>
    private void SetMine(int targetHoleId) {
        PlayerInfo info = Game.getGame()._playerInfo;

        List<PGWorldMineHole> holes = info._worldMine._holes;

        if (_worldMineMap != null) {
            _worldMineMap.UpdateMines(holes, (MineralType)_curTag);
        }

        LocateMinehole(targetHoleId);
    }

    private void LocateMinehole(int targetHoleId) {
        if (_worldMineMap != null) {
            // Is null when the id is not among the stored holes, and is passed to Follow as is.
            PGWorldMineHole hole = GetMineHoleWithHoleId(targetHoleId);
            _worldMineMap.Follow(hole);
        }
    }

    private void InitSmallChatView() {
        // Creates the small chat only once. The null check keeps a second init from adding another
        // one under the bottom-left anchor.
        if (_smallChatView == null) {
            GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Channel/UIChannelSmall", ".prefab", typeof(GameObject));

            GameObject uiObj = UIRootManage.AddChild(UIRootManage.Instance._anchorBottomLeft.gameObject, obj, null, UIRootManage.UIType.UI_TYPE_CHAT_SMALL);
   
            _smallChatView = uiObj.GetComponent<UIChannelSmall>();
            _smallChatView.Init(SmallChatViewCallback);
            _smallChatView.SetNew(false);
        } 

    }

    private void SmallChatViewCallback() {
        InitChatView();
    }

    private void InitChatView() {
        // Opens the full chat at the centre anchor on the Society channel. A panel that is still
        // live is not opened twice.
        if (_chatView == null) {
            GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Channel/UIChannelPanel", ".prefab", typeof(GameObject));

            GameObject uiObj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj, null, UIRootManage.UIType.UI_TYPE_CHAT);
   
            _chatView = uiObj.GetComponent<UIChannelPanel>();
            _chatView.init(_rpgDelegate);

            _chatView.OpenWithTag(ChatManage.ChannelTag.Society);
        }
    }

    private void CloseChatView() {
        if (_chatView != null) {
            // Tag switches call this, so changing mine destroys any open full chat panel.
            PGResouceManage.Instance.DestroyRes(_chatView.gameObject, 0);
        }
    }

    public void OpenRank() {
        GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Mine/UIMineRankPanel", ".prefab", typeof(GameObject));

        GameObject uiObj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj);
   
        UIMineRankPanel uiMineRank = uiObj.GetComponent<UIMineRankPanel>();
        // The rank panel starts on the mine tag currently shown here.
        uiMineRank.Init(_curTag);
    }

    /* Attack, Occupy, Display Check */
    public void ClickMineHoleCallback(int n) {
        _curMineHole = GetMineHoleWithHoleId(n);

        // A click on an id that is not among the stored holes does nothing.
        if (_curMineHole == null) {
            return;
        } 
        
        PlayerInfo info = Game.getGame()._playerInfo;

        // There are three outcomes. A hole in state 1 opens the check dialog, but only if
        // CheckPlayerState allows it. A hole held by the player's own society opens the occupier
        // view. Any other hole opens the attacker view, whose confirm runs Attack.
        if (_curMineHole._holeStateInfo.state == 1) {

            if (!info._worldMine.CheckPlayerState()) {
                return;
            }

            GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Mine/UIMineHoleCheck", ".prefab", typeof(GameObject));

            GameObject uiObj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj);

            UIMineHoleCheck ui = uiObj.GetComponent<UIMineHoleCheck>();
            ui.Init(_curMineHole, MineHoleCheckCallback);

        } else if (info._societyInfo._baseInfo._id == _curMineHole._holeStateInfo.societyInfo.societyId) {

            GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Mine/UIMineHoleOccupier", ".prefab", typeof(GameObject));

            GameObject uiObj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj);

            UIMineHoleOccupier ui = uiObj.GetComponent<UIMineHoleOccupier>();
            ui.Init(_curMineHole);

        } else {

            GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Mine/UIMineHoleAttacker", ".prefab", typeof(GameObject));

            GameObject uiObj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj);

            UIMineHoleAttacker ui = uiObj.GetComponent<UIMineHoleAttacker>();
            ui.Init(_curMineHole, Attack);
        }
    }

    /* Occupy callback */
    private void MineHoleCheckCallback(int n) {
        // The value n from the check dialog is sent as the hole id. Chip holes first go through
        // the icon picker, whose callback sends the occupy with _curMineHole's id and the chosen
        // value. Other minerals occupy at once with generalDataId 0.
        if (_curMineHole == null) {
            return;
        }

        if (_curMineHole._holeTypeInfo._mineralType == MineralType.Chip) {
            ChooseIcon();
        } else {
            SendRequestMineHoleOccupy(n, 0);
        }
    }

    /* Occupy choose icon */
    private void ChooseIcon() {
        GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Player/UIChooseIconPanel", ".prefab", typeof(GameObject));
            
        // The picker is attached to this panel's parent rather than to an anchor. The chosen value
        // arrives in ChooseIconCallback.
        GameObject uiObj = UIRootManage.AddChild(transform.parent.gameObject, obj);
            
        UIChooseIconPanel panel = uiObj.GetComponent<UIChooseIconPanel>();

        PlayerInfo info = Game.getGame()._playerInfo;
        panel.init(ChooseIconCallback, null, info.IconId, Language.Get("选择点将的武将"));
    }

    private void ChooseIconCallback(int n) {
        SendRequestMineHoleOccupy(_curMineHole._holeStateInfo.id, n);
    }

    /// <summary>
    /// Scans PlayerInfo's holes in order and returns the first whose state id matches, or null. For
    /// example, with holes of ids 5 and 8 and holeId 8, it returns the second hole.
    /// </summary>
    private PGWorldMineHole GetMineHoleWithHoleId(int holeId) {
        PGWorldMineHole mineHole = null;

        PlayerInfo info = Game.getGame()._playerInfo;

        for (int i = 0; i < info._worldMine._holes.Count; ++i) {
            PGWorldMineHole hole = info._worldMine._holes[i];
            if (hole._holeStateInfo.id == holeId) {
                mineHole = hole;
                break;
            }
        }
        return mineHole;
    }

    private void Attack() {
        // Runs from the attacker dialog and checks CheckPlayerState again before sending. Chip
        // holes go through the icon picker, and other minerals attack with generalDataId 0.
        PlayerInfo info = Game.getGame()._playerInfo;

        if (!info._worldMine.CheckPlayerState()) {
            return;
        }

        if (_curMineHole._holeTypeInfo._mineralType == MineralType.Chip) {
            AttckChooseIcon();
        } else {
            SendRequestMineHoleAttack(_curMineHole._holeStateInfo.id, 0);
        }
    }

    /* Attack choose icon */
    private void AttckChooseIcon() {
        // Uses the same picker as ChooseIcon, but its callback sends an attack instead of an
        // occupy.
        GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Player/UIChooseIconPanel", ".prefab", typeof(GameObject));
            
        GameObject uiObj = UIRootManage.AddChild(transform.parent.gameObject, obj);
            
        UIChooseIconPanel panel = uiObj.GetComponent<UIChooseIconPanel>();

        PlayerInfo info = Game.getGame()._playerInfo;
        panel.init(AttackChooseIconCallback, null, info.IconId, Language.Get("选择点将的武将"));
    }

    private void AttackChooseIconCallback(int n) {
        // attack
        SendRequestMineHoleAttack(_curMineHole._holeStateInfo.id, n);
    }

    public void Log() {
        SendRequestMineLog();
    }

    /* Request */
    public void SendRequestOneMine(int mineId) {
        // Every Send* method here follows one pattern. It fills a protobuf request, serializes it
        // into a MemoryStream and rewinds the stream before Game.Send. The replies are handled in
        // OnReceiveEvent.
        ixteTro.MineInfoRequest message = new ixteTro.MineInfoRequest();
        message.id = mineId;

        MemoryStream tream = new MemoryStream();
        Serializer.Serialize(tream, message);
        // Serialize leaves the position at the end of the stream, so without this seek Send would
        // start reading there.
        tream.Seek(0L, SeekOrigin.Begin);

        Game.getGame().Send(27000, tream, false);
    }

    public void SendRequestMineLeave(int mineId) {
        ixteTro.MineLeaveRequest message = new ixteTro.MineLeaveRequest();
        message.id = mineId;

        MemoryStream tream = new MemoryStream();
        Serializer.Serialize(tream, message);
        tream.Seek(0L, SeekOrigin.Begin);

        Game.getGame().Send(27016, tream, true);
    }

    public void SendRequestMineHoleOccupy(int holeId, int generalDataId) {
        ixteTro.MineHoleOccupyRequest message = new ixteTro.MineHoleOccupyRequest();
        message.id = holeId;
        message.generalDataId = generalDataId;

        MemoryStream tream = new MemoryStream();
        Serializer.Serialize(tream, message);
        tream.Seek(0L, SeekOrigin.Begin);

        Game.getGame().Send(27011, tream, true);
    }

    private void SendRequestMineHoleAttack(int holeId, int generalDataId) {
        ixteTro.MineHoleAttackRequest message = new ixteTro.MineHoleAttackRequest();
        message.id = holeId;
        message.generalDataId = generalDataId;
        
        MemoryStream tream = new MemoryStream();
        Serializer.Serialize(tream, message);
        tream.Seek(0L, SeekOrigin.Begin);
        
        Game.getGame().Send(27012, tream, true);
    }

    public void SendRequestMineLog() {
        ixteTro.MineLogRequest message = new ixteTro.MineLogRequest();

        MemoryStream tream = new MemoryStream();
        Serializer.Serialize(tream, message);
        tream.Seek(0L, SeekOrigin.Begin);

        Game.getGame().Send(27030, tream, true);
    }

    /* Receive event */
    public void OnEnable() {
        // Registers only while the panel is enabled. OnDisable removes the same delegate, so
        // registration matches the enabled state.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }
    public void OnDisable() {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }
    /// <summary>
    /// The handler receives every command, and any command not listed here is ignored. Most cases
    /// treat messageResponse.state 0 as success and otherwise show msg in a modal.
    /// </summary>
    public void OnReceiveEvent(int cmd, byte[] data) {

        switch ((CMD)cmd) {

        case CMD.MINE_ONE: {
            ixteTro.MineInfoResponse response = Serializer.Deserialize<ixteTro.MineInfoResponse>(Game.BytesToStream(data));
            Game.DebugPort((CMD)cmd, response, 1);

            if (response.messageResponse.state == 0) {

                PlayerInfo info = Game.getGame()._playerInfo;
                // Stores the reply's holes and a GetRange copy of the tops list in PlayerInfo.
                // SetMine then redraws the map from that data and follows _selectedHoleId.
                info._worldMine.SetMine((int)_curTag, response.holeInfos);

                info._worldMine._tops.Clear();
                info._worldMine._tops.AddRange(response.tops.GetRange(0, response.tops.Count));

                SetMine(_selectedHoleId);
                _selectedHoleId = -1;

            } else {
                WSMessageDlg.DoModal(response.messageResponse.msg, true);
            }
            
        }
            break;

        case CMD.MINE_LEAVE: {
            ixteTro.MineLeaveResponse response = Serializer.Deserialize<ixteTro.MineLeaveResponse>(Game.BytesToStream(data));
            Game.DebugPort((CMD)cmd, response, 1);

            if (response.messageResponse.state == 0) {   

                // Teardown order is map, full chat, small chat, then the close delegate. The panel
                // is removed from the UI root last, so the delegate runs while the panel still
                // exists.
                if (_worldMineMap != null) {
                    _worldMineMap.Close();
                    Destroy(_worldMineMap.gameObject);
                    _worldMineMap = null;
                }

                if (_chatView != null) {
                    PGResouceManage.Instance.DestroyRes(_chatView.gameObject, 0);
                }

                if (_smallChatView != null) {
                    PGResouceManage.Instance.DestroyRes(_smallChatView.gameObject, 0);
                }

                if (_delegate != null) {
                    _delegate();
                }

                UIRootManage.DelChild(gameObject);
                
            } else {
                WSMessageDlg.DoModal(response.messageResponse.msg, true);
            }
        }
            break;

        case CMD.MINE_HOLE_OCCUPY: {
            ixteTro.MineHoleOccupyResponse response = Serializer.Deserialize<ixteTro.MineHoleOccupyResponse>(Game.BytesToStream(data));
            Game.DebugPort((CMD)cmd, response, 1);

            if (response.messageResponse.state == 0) {

            } else {
                WSMessageDlg.DoModal(response.messageResponse.msg, true);
            }
        }
            break;

        case CMD.MINE_HOLE_ATTACK: {
            ixteTro.MineHoleAttackResponse response = Serializer.Deserialize<ixteTro.MineHoleAttackResponse>(Game.BytesToStream(data));
            Game.DebugPort((CMD)cmd, response, 1);

            if (response.messageResponse.state == 0) {
                
                // Builds a battle from the reply, with its own units as self and the target units
                // as AI enemies. Each combo-skill init comes after its unit list is filled. The
                // battle info is stored in Game._battleInfo before DirectStartBattle is called.
                BattleInfo info = new BattleInfo();
                info._type = BattleType.PVP_WORLD_MINE_ROB;
                info._battleSceneId = Game.getGame().GetRandomBattleSceneId();
                info._isLeft = true;
                info._timeLimit = response.timeLimit;
                
                foreach (ixteTro.FightUnit unit in response.fightUnits) {
                    info._selfUnitList.Add(Game.getGame().GenerateUnitInfo(unit, 0, BattleGeneralType.BATTLE_GENERAL_SELF));
                }
                info.InitMyComboSkill();
                
                foreach (ixteTro.FightUnit unit in response.targetFightUnits) {
                    info._enemyUnitList.Add(Game.getGame().GenerateUnitInfo(unit, 180, BattleGeneralType.BATTLE_GENERAL_ENEMY_AI));
                }
                info.InitEnemyComboSkill();
                
                Game.getGame()._battleInfo = info;
                
                if (_rpgDelegate != null) {
                    _rpgDelegate.DirectStartBattle();
                }
                
                PGWorldMine mine = Game.getGame()._playerInfo._societyInfo._worldMineInfo;
                // Clears _robFightEndEarlyResp on the society's world-mine info once the new fight
                // is set up.
                mine._robFightEndEarlyResp = null;

            } else {
                WSMessageDlg.DoModal(response.messageResponse.msg, true);
            }
        }
            break;

        case CMD.MINE_HOLE_UPDATE: {
            // This case is not gated on a response state. It merges the reply into the current
            // tag's holes and redraws each hole that UpdateMine returns. It then points
            // _playerMineHole at the stored hole with _playerHoleId, so UpdateLocateLabel reads
            // current data.
            ixteTro.MineHoleStateUpdateResponse response = Serializer.Deserialize<ixteTro.MineHoleStateUpdateResponse>(Game.BytesToStream(data));
            Game.DebugPort((CMD)cmd, response, 1);

            PlayerInfo info = Game.getGame()._playerInfo;
            List<PGWorldMineHole> holes = info._worldMine.UpdateMine((int)_curTag, response.holeInfos);

            if (_worldMineMap != null) {
                for (int i = 0; i < holes.Count; ++i) {
                    _worldMineMap.UpdateMine(holes[i]);
                }
            }

            PGWorldMineHole hole = GetMineHoleWithHoleId(info._worldMine._playerHoleId);
            // _playerMineHole stays as it was when the player's hole is not among the stored
            // holes.
            if (hole != null) {
                info._worldMine._playerMineHole = hole;
            }
        }
            break;

        case CMD.MINE_LOG: {
            ixteTro.MineLogResponse response = Serializer.Deserialize<ixteTro.MineLogResponse>(Game.BytesToStream(data));
            Game.DebugPort((CMD)cmd, response, 1);

            if (response.messageResponse.state == 0) {

                GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Mine/UISocietyLog", ".prefab", typeof(GameObject));

                GameObject uiObj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj);

                UISocietyLog ui = uiObj.GetComponent<UISocietyLog>();
                ui.init(response.logBody);

                PlayerInfo info = Game.getGame()._playerInfo;
                // While the news flag is set, opening the log also requests the global instance
                // state. The GLOBAL_INSTANCE_STATE case then sets the log button's badge from
                // RobMine.
                if (info._worldMine._isNewsInWorldMine) {
                    Game.getGame().SendRequestGlobalInstanceState(true);
                }
            } else {
                WSMessageDlg.DoModal(response.messageResponse.msg, true);
            }
        }
            break;

        case CMD.GLOBAL_INSTANCE_STATE: {
            ixteTro.GlobalInstanceStateResponse response = Serializer.Deserialize<ixteTro.GlobalInstanceStateResponse>(Game.BytesToStream(data));

            if (response.messageResponse.state == 0) {
                Global.SetObjectUpdateState(_btnLog, response.RobMine);
            }
        }
            break;        

        // This case parses no payload and reads the state already held in PlayerInfo. Any state
        // other than 1 shows the locate button, sets its icon from the tag of the player's hole,
        // caches that hole and restarts a once-per-second label refresh. State 1 hides the button
        // and stops the refresh.
        case CMD.MINE_PLAYER_STATE: {

            PlayerInfo info = Game.getGame()._playerInfo;

            if (info._worldMine._playerState != 1) {
                NGUITools.SetActive(_btnLocate.transform.parent.gameObject, true);

                WSMineInfoContainer container = Game.getGame()._wsMineInfoContainer;
                WSMineInfo tag = container.GetPrototypeByHoleId(info._worldMine._playerHoleId);

                // A tag id outside the three TAG values leaves the sprite as it was.
                if (tag != null) {
                    if (tag._id == (int)TAG.Money) {
                        _locateIcon.spriteName = "sp_money";
                    } else if (tag._id == (int)TAG.Diamond) {
                        _locateIcon.spriteName = "sp_diamond";
                    } else if (tag._id == (int)TAG.Chip) {
                        _locateIcon.spriteName = "sp_kuangicon";
                    }
                }

                PGWorldMineHole hole = GetMineHoleWithHoleId(info._worldMine._playerHoleId);
                if (hole != null) {
                    info._worldMine._playerMineHole = hole;
                }


                // Cancelling first keeps repeated state messages from stacking several refresh
                // loops.
                CancelInvoke("UpdateLocateLabel");
                InvokeRepeating("UpdateLocateLabel", 0, 1f);

            } else {
                NGUITools.SetActive(_btnLocate.transform.parent.gameObject, false);
                CancelInvoke("UpdateLocateLabel");
            }

        }
            break;
        }
    }

    /// <summary>
    /// Runs every second through InvokeRepeating. It does nothing while the state is 1 or no hole
    /// is cached.
    /// </summary>
    private void UpdateLocateLabel() {
        PlayerInfo info = Game.getGame()._playerInfo;

        if (info._worldMine._playerState != 1 && info._worldMine._playerMineHole != null) {

            // Scales _last by 60 * 1000 before passing it as the third argument; for example, a
            // _last of 30 becomes 1,800,000.
            long lastTime = info._worldMine._playerMineHole._holeTypeInfo._last * 60 * 1000;
            _locateLabel.text = Global.FormatTimeCountdown(info._worldMine._playerMineHole._holeStateInfo.last, true, lastTime);
        }
    }

    /// <summary>
    /// Reuses initWithHoleId with the player's hole id. The switch moves to that hole's tag, and
    /// the hole is followed once MINE_ONE arrives, or at once if the same tag is reported again.
    /// </summary>
    private void LocateSelf() {
        PlayerInfo info = Game.getGame()._playerInfo;
        initWithHoleId(info._worldMine._playerHoleId);
    }
}
