/*
 * Runs the player's post-login data load as a chain of server requests, one per LoadDynamicState
 * value, in enum order. LoadDynamicData sends the request for a state, and OnReceiveEvent,
 * registered with Game in init, advances to the next state when a reply reports success. Some
 * states are skipped straight to the next when their feature is closed or does not apply. On
 * SYNC_FINISH the player data is initialised, the result becomes success and the handler is
 * removed. A failed reply sets the result to error with the server's message, and the chain stops
 * there.
 */
using UnityEngine;

public class LoadPlayerInfo : MonoBehaviour {
    /// <summary>
    /// Declaration order is the load order and the progress scale: LoadDynamicData sends each
    /// state's request and advances with state + 1, so inserting, removing or reordering members
    /// changes both what is sent next and the progress fraction.
    /// </summary>
    public enum LoadDynamicState
    {
        SYNC_GLOBAL_SETTING,
        SYNC_ALL_CARDS,
        SYNC_ALL_ITEMS,

        // 主线任务
        SYNC_MISSION_MAIN,
        // 支线任务
        SYNC_MISSION_BRANCH,
        // 普通副本
        SYNC_COMMON_INSTANCE,
        // 精英副本
        SYNC_ELITE_INSTANCE,
        // 活动副本
        SYNC_HERO_INSTANCE,

        // 科技
        SYNC_TECH,

        // 竞技场信息
        SYNC_ARENA_INFO,
        // 竞技场阵型
        SYNC_ARENA_FORMATION,

        // 首充活动
        SYNC_FIRST_CHARGE,
        // 系统活动
        SYNC_ACTIVITY,

        // 称号
        SYNC_TITLE,
        // 成就
        SYNC_ACHIEVEMENT,

        // 社团状态
        SYNC_SOCIETY_STATE,
        // 社团信息
        SYNC_SOCIETY_CHECK,
        // 社团技能信息
        SYNC_SOCIETY_SKILL,

        // 金字塔绑定状态
        SYNC_PYRAMID_STATE,

        // 竞技场第1名
        SYNC_ARENA_FIRST,

        /// <summary>
        /// Value 20, so progress reaches exactly 1.0 here; a change in member count must match the
        /// divisor in LoadDynamicData.
        /// </summary>
        SYNC_FINISH
    }

    /// <summary>
    /// run while requests are in flight, error after any failed reply, success only once
    /// SYNC_FINISH has run.
    /// </summary>
    public enum Result
    {
        run,
        error,
        success
    }

    private LoadDynamicState _state;
    private Result _result;
    private string _errorMessage = string.Empty;
    /// <summary>
    /// Filled from the society state reply; the society check and society skill steps send their
    /// requests only when it is above zero.
    /// </summary>
    private long _societyId;


    /// <summary>
    /// Single shared component, located or created lazily by Instance.
    /// </summary>
    private static LoadPlayerInfo _instance = null;

    public LoadDynamicState State
    {
        get { return _state; }
    }

    public Result result
    {
        get { return _result; }
    }

    public string ErrorMessage
    {
        get { return _errorMessage; }
    }

    /// <summary>
    /// Fraction from 0 to 1, set at the start of each step from the state's enum value.
    /// </summary>
    private float mProgress;
    public float Progress
    {
        get { return mProgress; }
    }

    public static LoadPlayerInfo Instance
    {
        get
        {
            // Prefers an existing LoadPlayerInfo in the scene; otherwise one is created on a new
            // GameObject marked DontDestroyOnLoad so it survives scene changes.
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(LoadPlayerInfo)) as LoadPlayerInfo;

                if (_instance == null)
                {
                    var obj = new GameObject("LoadPlayerInfo");
                    DontDestroyOnLoad(obj);
                    _instance = obj.AddComponent<LoadPlayerInfo>();
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Resets the load to its first step; _societyId is left as is, but the society state step
    /// rewrites it before either society step reads it.
    /// </summary>
    public void Clear()
    {
        _state = LoadDynamicState.SYNC_GLOBAL_SETTING;
        _result = Result.run;
        mProgress = 0.0f;
        _errorMessage = string.Empty;
    }

    /// <summary>
    /// Clear must run first so the first reply advances from SYNC_GLOBAL_SETTING, and the delegate
    /// is registered before the first request is sent so that reply is not missed.
    /// </summary>
    public void init()
    {
        Clear();

        Game.getGame().AddReceiveDelegate(new Game.OnReceiveDelegate(OnReceiveEvent));
        LoadDynamicData(_state);
    }


    /// <summary>
    /// 动态读取网络资源
    /// </summary>
    /// <param name="state"></param>
    private void LoadDynamicData(LoadDynamicState state)
    {
        // _state is set before any request or skip, because reply handlers advance from _state + 1
        // and skips recurse from it.
        _state = state;
        int progress = (int)state;
        // Integer state over 20: SYNC_TECH (8) gives 0.4, SYNC_FINISH (20) gives 1.0.
        mProgress = progress / 20.0f;

        // This if-chain and the one below are separate, but only one branch in total can match a
        // single state value, so each call sends at most one request.
        if (state == LoadDynamicState.SYNC_GLOBAL_SETTING)
        {
            Game.getGame().SendRequestGlobalSetting(false);
        }
        else if (state == LoadDynamicState.SYNC_ALL_CARDS)
        {
            Game.getGame().SendGetAllCards(false);
        }
        else if (state == LoadDynamicState.SYNC_ALL_ITEMS)
        {
            Game.getGame().SendRequestAllItems(false);
        }

        if (state == LoadDynamicState.SYNC_MISSION_MAIN)
        {
            Game.getGame().SendMainMission();
        }
        else if (state == LoadDynamicState.SYNC_MISSION_BRANCH)
        {
            Game.getGame().SendGetAllOtherMission(false);
        }
        else if (state == LoadDynamicState.SYNC_COMMON_INSTANCE)
        {
            Game.getGame().SendAllCommonInstance(false);
        }
        else if (state == LoadDynamicState.SYNC_ELITE_INSTANCE)
        {
            Game.getGame().SendAllEliteInstance(false);
        }
        else if (state == LoadDynamicState.SYNC_HERO_INSTANCE)
        {
            Game.getGame().SendRequestHeroInstance(false);
        }
        else if (state == LoadDynamicState.SYNC_TECH)
        {
            Game.getGame().SendAllTechnology(false);
        }
        else if (state == LoadDynamicState.SYNC_ARENA_INFO)
        {
            // With the arena closed, both arena steps recurse straight on, so no arena reply is
            // awaited and progress jumps ahead.
            if (Game.getGame().CheckOpen(WSOpenType.ARENA, false))
            {
                Game.getGame().SendArenaInit(false);
            }
            else
            {
                LoadDynamicData(_state + 1);
            }
        }
        else if (state == LoadDynamicState.SYNC_ARENA_FORMATION)
        {
            if (Game.getGame().CheckOpen(WSOpenType.ARENA, false))
            {
                Game.getGame().SendArenaGetFormation(false);
            }
            else
            {
                LoadDynamicData(_state + 1);
            }
        }
        else if (state == LoadDynamicState.SYNC_FIRST_CHARGE)
        {
            Game.getGame().SendFirstChargeInit();
        }
        else if (state == LoadDynamicState.SYNC_ACTIVITY)
        {
            Game.getGame().SendActivityCheck();
        }
        else if (state == LoadDynamicState.SYNC_TITLE)
        {
            Game.getGame().SendTitleHaves();
        }
        else if (state == LoadDynamicState.SYNC_ACHIEVEMENT)
        {
            Game.getGame().SendAchievementHaves();
        }
        else if (state == LoadDynamicState.SYNC_SOCIETY_STATE)
        {
            Game.getGame().SendRequestSocietyStateCheck();
        }
        else if (state == LoadDynamicState.SYNC_SOCIETY_CHECK)
        {
            // No society (id zero or below) skips this step and, through the same test, the skill
            // step too, going on to the pyramid step.
            if (_societyId > 0)
            {
                Game.getGame().SendRequestSocietyCheck();
            }
            else
            {
                LoadDynamicData(state + 1);
            }
        }
        else if (state == LoadDynamicState.SYNC_SOCIETY_SKILL)
        {
            if (_societyId > 0)
            {
                Game.getGame().SendSocietyTechCheck();
            }
            else
            {
                LoadDynamicData(state + 1);
            }
        }
        else if (state == LoadDynamicState.SYNC_PYRAMID_STATE)
        {
            WSParamsInfoContainer paramsInfoDB = Game.getGame()._wsParamsInfoContainer;
            WSParamsInfo upgradeLevelData = paramsInfoDB.GetPrototypeWithIDType(WSParamsInfo.IDType.PyramidUpgrade);
            PlayerInfo p = Game.getGame()._playerInfo;
            // The bind state is requested only while the player's level is below the
            // PyramidUpgrade parameter; at or above it the step is skipped.
            if (p._level >= upgradeLevelData._value)
            {
                LoadDynamicData(state + 1);
            }
            else
            {
                Game.getGame().SendPyramidBindStateRequest();
            }
        }
        else if (state == LoadDynamicState.SYNC_ARENA_FIRST)
        {
            Game.getGame().SendArenaFirstPlayer();
        }
        else if (state == LoadDynamicState.SYNC_FINISH)
        {
            // End of the chain: player data is initialised from everything loaded above, the
            // shield list is requested through ChatManage, and success is set.
            Game.getGame()._playerInfo.InitData();

            ChatManage.Instance.SendRequestShieldList();

            _result = Result.success;
            // Unregisters with a new delegate over the same method so later replies with these
            // commands no longer drive the chain.
            Game.getGame().RemoveReceiveDelegate(new Game.OnReceiveDelegate(OnReceiveEvent));
        }
    }

    /// <summary>
    /// Every branch follows one pattern: deserialize the reply, and on state 0 apply any data and
    /// request the next step from the current _state, or on any other state record the error and
    /// stop. The next step comes from _state, not from which command arrived.
    /// </summary>
    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.GLOBAL_SETTING:
                {
                    ixteTro.GlobalSettingResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.GlobalSettingResponse>(Game.BytesToStream(data));
                    // State 0 is treated as success; any other value ends the load with the
                    // server's message.
                    if (response.messageResponse.state == 0)
                    {
                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        // No further request is sent after an error and the receive delegate stays
                        // registered.
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;
            case CMD.CMD_ALL_CARDS:
                {
                    ixteTro.AllCardsResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.AllCardsResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;
            case CMD.CMD_ALL_ITEMS:
                {
                    ixteTro.BagItemsResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.BagItemsResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;

            case CMD.MAIN_MISSION:
                {
                    ixteTro.MainMissionResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.MainMissionResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;
            case CMD.GET_ALL_OTHER_MISSION:
                {
                    ixteTro.OtherMissionResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.OtherMissionResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;
            case CMD.CMD_ALL_COMMON_INSTANCE:
                {
                    ixteTro.AllCommonInstanceResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.AllCommonInstanceResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;
            case CMD.CMD_ALL_ELITE_INSTANCE:
                {
                    ixteTro.AllEliteInstanceResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.AllEliteInstanceResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;

            case CMD.CMD_ALL_TECHNOLOGY:
                {
                    ixteTro.ShowArmysResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.ShowArmysResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;
            case CMD.CMD_HERO_INSTANCE:
                {
                    ixteTro.AllHeroInstanceResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.AllHeroInstanceResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;

            case CMD.ARENA_INIT:
                {
                    ixteTro.ShowArenaResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.ShowArenaResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;
            case CMD.ARENA_FORMATION_GET:
                {
                    ixteTro.ShowArenaFormationResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.ShowArenaFormationResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;
            case CMD.ACTIVITY_FIRST_CHARGE_INIT:
                {
                    ixteTro.ActivityFirstChargeCheckResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.ActivityFirstChargeCheckResponse>(Game.BytesToStream(data));
                    // The reply is deserialized and passed to Game.DebugPort before its state is
                    // checked.
                    Game.DebugPort(CMD.ACTIVITY_FIRST_CHARGE_INIT, response, 1);

                    if (response.messageResponse.state == 0)
                    {
                        PGActivityManage activityManage = Game.getGame()._playerInfo._activityInfo;
                        // The charged total is stored before the boxes are picked so it is set
                        // even when the list is empty.
                        activityManage._myChargeMoney = response.chargeTotal;
                        System.Collections.Generic.List<ixteTro.ActivityFirstChargeInfo> chargeInfoList = response.chargeInfos;
                        // Ascending by needMoney, so the cheapest tier becomes the small box:
                        // tiers needing 600 and 60 sort to 60 first, giving small = 60 and big =
                        // 600.
                        chargeInfoList.Sort(SortFirstCharge);
                        // With one tier only the small box is set, and with none neither box
                        // changes, so values from an earlier load stay.
                        if (chargeInfoList.Count > 0)
                        {
                            activityManage._firstChargeSmallBox = chargeInfoList[0];
                        }
                        if (chargeInfoList.Count > 1)
                        {
                            activityManage._firstChargeBigBox = chargeInfoList[1];
                        }
                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;
            case CMD.ACTIVITY_CHECK:
                {
                    ixteTro.ActivityAllResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.ActivityAllResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;
            case CMD.TITLE_HAVES:
                {
                    ixteTro.TitleHavesResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.TitleHavesResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.TITLE_HAVES, response, 1);
                    if (response.messageResponse.state == 0)
                    {
                        // Hands the title id list from the reply to the title manager before
                        // moving on.
                        Game.getGame()._playerInfo._playerTitleMG.InitAllData(response.titleIds);
                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;
            case CMD.ACHIEVEMENT_HAVES:
                {
                    ixteTro.AchievementHavesResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.AchievementHavesResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        // The list is cleared first so a repeated load replaces achievements
                        // rather than appending duplicates.
                        Game.getGame()._playerInfo._achievementMissionList.Clear();
                        foreach (ixteTro.AchievementInfo info in response.achievementInfos)
                        {
                            CMissionBase mission = new CMissionBase();
                            mission._id = info.achievementID;
                            // Each achievement is copied into a new CMissionBase: id, finished
                            // state and progress.
                            mission._isFinish = info.state;
                            mission._progress = info.process;
                            Game.getGame()._playerInfo._achievementMissionList.Add(mission);
                        }
                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;
            case CMD.SOCIETY_STATE_CHECK:
                {
                    ixteTro.AskSociatyIdResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.AskSociatyIdResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        // Must be stored before advancing, because the next two steps test it
                        // right away.
                        _societyId = response.sociatyId;

                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;
            case CMD.SOCIETY_CHECK:
                {
                    ixteTro.SociatyInitResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.SociatyInitResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;
            case CMD.SOCIETY_TECH_CHECK:
                {
                    ixteTro.SociatyTechCheckResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.SociatyTechCheckResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;
            case CMD.PYRAMID_BIND_STATE:
                {
                    ixteTro.PyramidBindStateResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.PyramidBindStateResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.PYRAMID_BIND_STATE, response, 1);
                    if (response.messageResponse.state == 0)
                    {
                        // The bind flag is saved on the player's pyramid data before moving on.
                        Game.getGame()._playerInfo._pyramid._bindState = response.binded;

                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;

            case CMD.ARENA_FIRST_PLAYER:
                {
                    ixteTro.ArenaFirstPlayerResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.ArenaFirstPlayerResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.ARENA_FIRST_PLAYER, response, 1);
                    if (response.messageResponse.state == 0)
                    {
                        // The reply's role info is stored on the player as the arena's first
                        // player.
                        Game.getGame()._playerInfo._arenaFirstPlayerInfo = response.roleInfo;
                        LoadDynamicData(_state + 1);
                    }
                    else
                    {
                        _result = Result.error;
                        _errorMessage = response.messageResponse.msg;
                    }
                }
                break;
            // Commands outside the load chain are ignored and leave the state untouched.
            default:
                break;
        }
    }

    /// <summary>
    /// Comparison for List.Sort ordering tiers by needMoney ascending; List.Sort does not keep the
    /// order of equal tiers.
    /// </summary>
    int SortFirstCharge(ixteTro.ActivityFirstChargeInfo a, ixteTro.ActivityFirstChargeInfo b) {
        return a.needMoney.CompareTo(b.needMoney);
    }
}
