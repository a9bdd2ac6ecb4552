/*
 * Acts as the single shared game object: it holds the UI atlases, the sockets, the loaded
 * prototype tables and the per-session player state, and it offers helpers that turn server
 * messages into client item and drop objects for the UI. getGame creates the one instance on first
 * use, and every later call returns that same instance. The conversion helpers read the prototype
 * containers and fall back to a table's first entry when an id is unknown, so those containers
 * must be filled before they are used. SlowMotion and UpdateGame share the slow-motion fields: the
 * coroutine lowers Time.timeScale, and UpdateGame restores it once enough real time has passed.
 */
using UnityEngine;
using System.Collections;
using ixteTro;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

public partial class Game : SocketClassListener
{
    /// <summary>
    /// Backing field for getGame. It stays null until the first call and afterwards always holds
    /// the instance that call created.
    /// </summary>
    private static Game _game;

    //@maunal

	public UIAtlas _equipAtlas = null;
	/// <summary>
	/// GetDropList gives this atlas to general and general-chip entries. _equipAtlas, declared
	/// above it, serves equipment, other items, soul chips, currencies and experience.
	/// </summary>
	public UIAtlas _iconAtlas = null;
    public UIAtlas _normalAtlas = null;

	// @network
	private SocketClass _socket;
    private SocketClass _socketCenterServer;

	// @data container
	public WSArmyInfoContainer _wsArmyInfoContainer = null;
	/// <summary>
	/// These prototype tables are keyed by data id. GetItemBaseInfo, ConvertEquipInfoToCEquipInfo
	/// and the drop helpers read from them without checking for null, so each table they touch must
	/// be loaded first.
	/// </summary>
	public WSGeneralInfoContainer _wsGeneralInfoContainer = null;
	public WSGeneralNpcInfoContainer _wsGeneralNpcContainer = null;
	public WSSkillInfoContainer _wsSkillInfoContainer = null;
    public WSComboSkillInfoContainer _wsComboSkillInfoContainer = null;
	public WSSceneInfoContainer _wsSceneInfoContainer = null;
	public WSBuffInfoContainer _wsBuffInfoContainer = null;
	public WSPreludeInfoContainer _wsPreludeInfoContainer = null;

    //副本数据（基础）
    public WSInstanceInfoContainer _wsCommonInstanceContainer = null;
    public WSInstanceInfoContainer _wsEliteInstanceContainer = null;
    public WSCommonStageContainer _wsCommonStageContainer = null;
    public WSEliteStageContainer _wsEliteStageContainer = null;
    public WSStageUnitContainer _wsStageUnitContainer = null;

    //英雄副本数据（基础）
    public WSHeroInstanceInfoContainer _wsHeroInstanceInfoContainer = null;
    public WSHeroStageInfoContainer _wsHeroStageInfoContainer = null;

    //试炼厅副本数据（基础）
    public WSProvingInstanceInfoContainer _wsProvingInstanceInfoContainer = null;
	public WSProvingStageInfoContainer _wsProvingStageInfoContainer = null;

    //战棋数据（基础）
    public WSTacticsInstanceContainer _wsTacticsInstanceContainer = null;
    public WSTacticsStageContainer _wsTacticsStageContainer = null;

    //特殊卡牌和卡牌碎片（基础）
    public WSCardUpgradeSoulContainer _wsCardUpgradeSoulCaontainer = null;

	public WSMissionInfoContainer _wsMissionContainer = null;
    public WSOtherMissionInfoContainer _wsOtherMissionInfoContainer = null;
    public WSMissionDailyInfoContainer _wsMissionDailyInfoContainer = null;
    public WSTargetOpenContainer _wsTargetOpenContainer = null;

	public WSTechnologyInfoContainer _wsTechnologyContainer = null;
	public WSTechUpgradeContainer _wsTechUpgradeContainer = null;
	public WSTechBaseContainer _wsTechBaseContainer = null;
	public WSTechInfoContainer _wsTechInfoContainer = null;
	public WSArmorInfoContainer _wsArmorContainer = null;


    //2.1 rpg副本数据（基础）
    public WSRpgCityInfoContainer _wsrpgCityInfoContainer = null;
    public WS2dNpcInfoContainer _ws2dNpcInfoContainer = null;
    public WS3dNpcInfoContainer _ws3dNpcInfoContainer = null;
    public WSTalkInfoContainer _wsTalkInfoContainer = null;

    //提升质量
    public WSUpQualityInfoContainer _wsUpQualityInfoContainer = null;

    //升星
    public WSGeneralsStarContainer _wsGeneralsStarContainer = null;
    public WSGeneralsStepInStarContainer _wsGeneralsStepInStarContainer = null;

    //采集战
    public WSFiefInfoContainer _wsFiefItemContainer = null;

    //道具
    public WSItemSharedContainer _wsItemSharedContainer = null;
    public WSEquipInfoContainer _wsEquipInfoContainer = null;

    //装备升级
    public WSEquipUpgradeInfoContainer _wsEquipUpgradeInfoContainer = null;

    //装备精炼
    public WSEquipRefineInfoContainer _wsEquipRefineInfoContainer = null;

    //套装
    public WSSuitInfoContainer _wsSuitInfoContainer = null;

    //碎片
    public WSGeneralChipInfoContainer _wsGeneralChipInfoContainer = null;
    public WSEquipChipInfoContainer _wsEquipChipInfoContainer = null;
    public WSSoulChipInfoContainer _wsSoulChipInfoContainer = null;

    //透视
    public WSCommonBoxInfoContainer _wsCommonBoxInfoContainer = null;

    //获取途径
    public WSAchieveWayInfoContainer _wsAchieveWayInfoContainer = null;

    //回收
    public WSReconverInfoContainer _wsReconverInfoContainer = null;

    //掉落
    public WSDropInfoContainer _wsDropInfoContainer = null;

    //天赋
    public WSTalentInfoContainer _wsTalentInfoContainer = null;

    //招募
    public WSPubDrawContainer _wsPubDrawContainer = null;

    //名将
    public WSFamousInfoContainer _wsFamousInfoContainer = null;
    public WSFamousUpgradeInfoContainer _wsFamousUpgradeInfoContainer = null;

    //主角升级
    public WSRoleUpgradeContainer _wsRoleUpgradeContainer = null;

    //武将羁绊
    public WSGeneralFriendsInfoContainer _wsGeneralFriendsInfoContainer = null;

    //裂变
    public WSSeedInfoContainer _wsSeedInfoContainer = null;

    //内政NPC对战
    public WSFiefNpcInfoContainer _wsFiefNpcContainer = null;

    //国战
    public WSNormalPkDayRewardContainer _wsNormalPkDayRewardContainer = null;
    public WSSkyLadderNameContainer _wsSkyLadderNameContainer = null;
    public WSSkyLadderTitleContainer _wsSkyLadderTitleContainer = null;

    //首冲
    public WSFirstBattleGeneralContainer _wsFirstBattleGeneralContainer = null;
    public WSFirstBattleSkillContainer _wsFirstBattleSkillContainer = null;
    public WSFirstBattleContainer _wsFirstBattleContainer = null;

    //引导
    public WSGuideContainer _wsGuideContainer = null;

    //功能开放
    public WSOpenLevelContainer _wsOpenLevelContainer = null;

    //vip
    public WSVIPInfoContainer _wsVipInfoContainer = null;
    public WSVIPGiftInfoContainer _wsVipGiftInfoContainer = null;

    //装备强化推荐
    public WSEquipRecommendContainer _wsEquipRecommendContainer = null;

    //BOSS奖励
    public WSBossEffectInfoContainer _wsBossEffectContainer = null;

    //探险副本
    public WSExploreStageContainer _wsExploreStageContainer = null;

    //状态
    public WSBuffEffectContainer _wsBuffEffectContainer = null;

    //装备经验书
    public WSEquipExpBookContainer _wsEquipExpBookContainer = null;

    //功能介绍
    public WSFuncIntroInfoContainer _wsFuncIntroContainer = null;

    //布阵引导
    public WSGuideFormationContainer _wsGuideFormationContainer = null;
    public WSGuideFormationDragContainer _wsGuideFormationDragContainer = null;

   //公告
	public WSBulletinInfoContainer _wsBulletinInfoContainer = null;

   //本地推送
    public WSLocalNotificationContainer _wsLocalNotificationContainer = null;

    //帮助
    public WSHelpInfoContainer _wsHelpContainer = null;

    //IAP
    public WSIAPItemContainer _wsIAPItemContainer = null;

    //联盟
    public WSSocietyInfoContainer _wsSocietyContainer = null;
    public WSSocietySkillContainer _wsSocietySkillContainer = null;
    public WSDonateInfoContainer _wsDonateInfoContainer = null;
    public WSSocietyInstanceContainer _wsSocietyInstanceContainer = null;
    public WSSocietyStageContainer _wsSocietyStageContainer = null;
    public WSSocietyLogContainer _wsSocietyLogContainer = null;

    // 活动
    public WSActivityInfoContainer _wsActivityInfoContainer = null;
    public WSActivitySevenContainer _wsActivitySevenContainer = null;
    public WSActivitySevenAchieveContainer _wsActivitySevenAchieveContainer = null;

    // 运营活动
    public WSConditionContainer _wsConditionContainer = null;

    //家族
    public WSFamilyInfoContainer _wsFamilyInfocontainer = null;

    //改名
    public WSNameInfoContainer _wsNameInfoContainer = null;

    //登陆提醒
    public WSTipsInfoContainer _wsTipsInfoContainer = null;

    //称号
    public WSTitleInfoContainer _wsTitleInfoContainer;

    //成就
    public WSAchievementContainer _wsAchievementContainer;

    //强化/精炼大师
    public WSEquipStrengthenMasterContainer _wsEquipStrengthenMasterContainer;
    public WSEquipRefineMasterContainer _wsEquipRefineMasterContainer;

    //新增在线/七日活动列表
    public WSActivityTipContainer _wsActivityTipContainer;
    public WSActivityOnlineContainer _wsActivityOnlineContainer;

    //玉簪
    public WSJadeContainer _wsJadeContainer;
    public WSJadeRecordContainer _wsJadeRecordContainer;

    //金字塔
    public WSPyramidInfoContainer _wsPyramidInfoContainer;

    //道具子类型
    public WSParamsInfoContainer _wsParamsInfoContainer;

    //商城
    public WSStoreInfoContainer _wsStoreInfoContainer;

    //矿洞副本
    public WSMineInfoContainer _wsMineInfoContainer = null;
    public WSMineHoleTypeContainer _wsMineTypeContainer = null;
    public WSMineHoleInfoContainer _wsMineHoleInfoContainer = null;

    //联盟权限/科技/贡献
    public WSSocietyPermissionContainer _wsSocietyPermissionContainer;
    public WSSocietyTechNormalContainer _wsSocietyTechNormalContainer;
    public WSSocietyTechWarContainer _wsSocietyTechWarContainer;
    public WSSocietyContributeContainer _wsSocietyContributeContainer;

    //联盟导入商城/联盟矿山
    public WSSocietyShopImportContainer _wsSocietyShopImportContainer;
    public WSSocietyMineContainer _wsSocietyMineContainer;

    //---------------------------------------------------//

	/// <summary>
	/// 当前章节Id数据
	/// </summary>
	public int _stageId = 1;

	/// <summary>
	/// Reset puts this back to 1, the same value as _stageId and _battleSceneId.
	/// </summary>
	public int _cityId = 1;
	// 战斗后是否要切换场景
	public bool _sceneSwitch = false;
	// 界面打开数量, 用于控制类似返回键的处理
	public int _windowCount = 0;

    // @player info
    public PlayerInfo _playerInfo = null;
    // 在navmesh区域里， 用于主角点击地面移动角色
    public bool _inNavmesh = false;

    /// <summary>
    /// getTimeTag treats any value of 0 or less as "no server time yet" and returns -1 in that
    /// case. Reset puts it back to -1.
    /// </summary>
    private long _timeTag = -1;		// 服务器返回的时间戳

    private long _sendTimeTag = 0;	// 客户端最后发送数据的时间戳（发送时计算）
    /// <summary>
    /// getTimeTag subtracts this from the current realtimeSinceStartup expressed in milliseconds,
    /// so it must be recorded in that same unit.
    /// </summary>
    private long _receiveTimeTag = 0;		// 客户端上次接收数据的时间戳

	// 战斗数据
	public BattleInfo _battleInfo = null;
    public int _battleSceneId = 1;

    /// <summary>
    /// -1 marks "no role". CreatePlayerInfo does not write this field; it only sets the role id on
    /// the new PlayerInfo.
    /// </summary>
    public long _roleID = -1;
    public long _fiefEnemyRoleId = -1;

    public RoleUpgradeResponse _respRoleUpgrade = null;

    /// <summary>
    /// Both ResetReConnection and Reset clear this list, so nothing in it survives a reconnect or a
    /// full reset.
    /// </summary>
    private List<int> _cmdWaitingList = new List<int>();

    public bool _isLastBattleLose = false;

    private List<int> _preludeRecord = new List<int>();

    /// <summary>
    /// GetDropList reads the item ids for each currency and resource entry from here. Reset does
    /// not replace it.
    /// </summary>
    public Config _config = new Config();

    public bool _useAutoFight = false;

    //  装备合成引导标志.
    public bool _isEquipComposeGuide = false;

    public GeneralInfo _generalNeedPromote = null;

    public bool _inExplore = false;

   public  bool  _firstTimeInRpg = true;
    public RPGManage _rpgDelegate;

   public  NoticeManage _noticeManage;

    /// <summary>
    /// 是否处于慢镜头状态
    /// </summary>
    private bool _isBeginSlowMotion;
    /// <summary>
    /// 慢镜头持续的时间
    /// </summary>
    private float _slowMotionTime;
    /// <summary>
    /// 开始慢镜头的时间
    /// </summary>
    private float _beginSlowMotionTime;

    //强制引导步骤
    public int _noForceGuideStep = 1;

    public int _eventGuideStep = 1;

    //断线类型
    private DisConnectType _disConectType;

    //  记录连接的地址, 用于重新连接.-----------
    public string _curIpAddress;
    public int _curPort;
    //-----------------------------------------

    private OnReceiveDelegate _OnReceiveEvent;
    /// <summary>
    /// Queue.Synchronized wraps the queue so that each single Enqueue or Dequeue call is locked.
    /// The separate locker object is there for sequences of several calls.
    /// </summary>
    private Queue _queuedEvents = Queue.Synchronized(new Queue());
    private object _queuedEventsLocker = new object();

    private SocketConnectStatus _socketConnect;
    public SocketStatus _nextSocketStatus;
    public SocketStatus _socketStatus;

    /// <summary>
    /// Reset sets this back to 0. ReConnectionMax, declared below, is fixed at 3.
    /// </summary>
    private int _reConnectionCount;
    private int ReConnectionMax = 3;

    /// <summary>
    /// The constructor is private, so getGame is the only way to get an instance. It re-creates the
    /// list and the Config that the field initializers already made, sets the guide steps to 1 and
    /// then applies the engine settings in init.
    /// </summary>
    private Game()
    {
        _cmdWaitingList = new List<int>();
        _config = new Config();
        _firstTimeInRpg = true;

       _noticeManage = new NoticeManage();
        _noForceGuideStep = 1;
        _eventGuideStep = 1;
        init();
    }

    /// <summary>
    /// Lazy singleton: the first call constructs the instance, which also runs init; every later
    /// call returns the same object.
    /// </summary>
    public static Game getGame()
    {
        if (_game == null)
        {
            _game = new Game();
        }
        return _game;
    }

    ////////////// init -> start game ////////////////

    void init()
    {
        // 保证移动设备的安静
        if (Global.TEST_VERSION)
        {
            // Both branches set the same 30 fps target, so Global.TEST_VERSION makes no difference
            // to the frame rate here.
            Application.targetFrameRate = 30;
        }
        else
        {
            Application.targetFrameRate = 30;
        }

        // Keeps the game running while it is in the background and stops the screen from dimming.
        // Both are global Unity settings for the whole application.
        Application.runInBackground = true;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    #region 断线重连相关
    /// <summary>
    /// A lighter reset for reconnecting. It only clears the command waiting list and sets the
    /// first-RPG flag again, leaving the player, battle and socket state as they are.
    /// </summary>
    public void ResetReConnection()
    {
         _firstTimeInRpg = true;
        _cmdWaitingList.Clear();
    }

    /// <summary>
    /// Returns the per-session state to its starting values, including the player, the battle data,
    /// the socket status enums, the time stamps and the reconnection counter. It leaves the
    /// prototype containers, atlases, sockets, _config, the guide steps and any active slow motion
    /// untouched.
    /// </summary>
    public void Reset()
    {
        _stageId = 1;
        _cityId = 1;
        _sceneSwitch = false;
        _windowCount = 0;
        _playerInfo = null;
        _socketStatus = SocketStatus.SOCKET_STATUS_NULL;
        _nextSocketStatus = SocketStatus.SOCKET_STATUS_NULL;
        _socketConnect = SocketConnectStatus.SOCKET_CONNECT_NULL;
        _inNavmesh = false;
        _timeTag = -1;
        _sendTimeTag = 0;
        _receiveTimeTag = 0;
        _battleInfo = null;
        _battleSceneId = 1;
        _roleID = -1;
        _fiefEnemyRoleId = -1;
        _respRoleUpgrade = null;
        _cmdWaitingList.Clear();

        // debug测试需要， 正式版不能关闭
        _useAutoFight = false;

        _isEquipComposeGuide = false;

        _generalNeedPromote = null;

        _inExplore = false;

        _firstTimeInRpg = true;

        _reConnectionCount = 0;
    }

    
    #endregion

    /// <summary>
    /// Meant to be called every frame. It first ends slow motion once the real-time duration has
    /// run out, then calls UpdateEventQueue. The check uses realtimeSinceStartup, so the slowed
    /// Time.timeScale does not stretch the duration.
    /// </summary>
    public void UpdateGame()
    {
        //	---------------slow motion------------------
        if (_isBeginSlowMotion && Time.realtimeSinceStartup - _beginSlowMotionTime >= _slowMotionTime)
        {
            _isBeginSlowMotion = false;
            _slowMotionTime = 0;
            _beginSlowMotionTime = 0;
            Time.timeScale = 1f;
            // Ties the physics step to the restored time scale. With timeScale 1 this gives 0.2
            // seconds, the same rule SlowMotion uses when it lowers the scale.
            Time.fixedDeltaTime = 0.2f * Time.timeScale;
        }
        //--------------------------------------------

        UpdateEventQueue();
    }

    public void OnEnable()
    {
    }

    public void OnDisable()
    {
    }

    /// <summary>
    /// 这个方法被成功反射调用了， 这里编译器给提示没被引用， 是不正确的
    /// 同理DebugPort,需要注意， 这个方法不能删掉
    /// </summary>
    public static void DebugPort(CMD cmd, object obj, int type = 1)
    {
        // A type of 1 labels the entry as received; any other value labels it as sent. ObjectToXml
        // runs only inside the Global.LOG_CMD check, so nothing is serialized when logging is off.
        // The log line holds the command name, its numeric value and the current real time.
        string p = "接受";
        if (type != 1)
        {
            p = "发送";
        }
        if (Global.LOG_CMD)
        {
            Debuger.Log(p + " 协议号:" + cmd + " " + (int)cmd +
                "      " + "time: " + Time.realtimeSinceStartup + " \n" +
                "内容" + Game.ObjectToXml(obj));
        }
    }





    /*--------------------------------- common function --------------------------------*/

    public static UnityEngine.Object LoadResourceFullPath(string filePath)
    {
        // Resources.Load takes a path relative to a Resources folder, without the file extension.
        // On failure this logs an error and returns null, so callers still have to check the
        // result.
        UnityEngine.Object obj = Resources.Load(filePath);

        if (obj == null)
        {
            Debuger.LogError("load resource fail !!! fileName: " + filePath);
        }

        return obj;
    }

    /// <summary>
    /// Tries two places. The path as given comes first, and the Art/ArtPackage-swapped form comes
    /// second. The error is logged only when both attempts fail, and null is returned in that case.
    /// </summary>
    public static UnityEngine.Object LoadAssetAtPath(string filePath)
    {
        UnityEngine.Object obj = null;

        // Example: "ArtPackage/ui/a.png" first tries "Assets/ArtPackage/ui/a.png", then
        // "Assets/Resources/Art/ui/a.png".
        if (filePath.StartsWith("ArtPackage"))
        {
            string realFilePath = "Assets/" + filePath;
            obj = Resources.LoadAssetAtPath(realFilePath, typeof(UnityEngine.Object));
            if (null == obj)
            {
                // string.Replace changes every occurrence of "ArtPackage", not only the leading
                // one.
                realFilePath = "Assets/Resources/" + filePath.Replace("ArtPackage", "Art");
                obj = Resources.LoadAssetAtPath(realFilePath, typeof(UnityEngine.Object));
            }
        }
        else
        {
            string realFilePath = "Assets/Resources/" + filePath;
            obj = Resources.LoadAssetAtPath(realFilePath, typeof(UnityEngine.Object));
            if (null == obj)
            {
                // Example: "Art/ui/a.png" falls back to "Assets/ArtPackage/ui/a.png". Replace also
                // rewrites any later "Art" inside the path, for example in a folder or file name.
                realFilePath = "Assets/" + filePath.Replace("Art", "ArtPackage");
                obj = Resources.LoadAssetAtPath(realFilePath, typeof(UnityEngine.Object));
            }
        }

        if (obj == null)
        {
            Debuger.LogError("load resource fail !!! fileName: " + filePath);
        }

        return obj;
    }

    /// <summary>
    /// 启动慢镜头
    /// </summary>
    /// <param name="time">持续时间</param>
    /// <param name="timeScale">时间系数</param>
    public IEnumerator SlowMotion(float time = 1.5f, float timeScale = 0.01f, float delayTime = 0)
    {
        // Run as a coroutine. WaitForSeconds counts scaled time, so the delay stretches if the
        // time scale is already lowered. The duration that follows is measured in real time by
        // UpdateGame.
        yield return new WaitForSeconds(delayTime);
        _isBeginSlowMotion = true;
        _slowMotionTime = time;
        _beginSlowMotionTime = Time.realtimeSinceStartup;
        // With the default 0.01 this sets fixedDeltaTime to 0.002, which keeps the physics step in
        // proportion to the slowed time. UpdateGame sets both values back to 1 and 0.2.
        Time.timeScale = timeScale;
        Time.fixedDeltaTime = 0.2f * Time.timeScale;
    }

    public void FixedUpdate()
    {
    }

    //转全转屏坐标为800*400的坐标系
    public Vector3 recountScreen(Vector3 v)
    {
        // Both x and y are scaled by 800 divided by the screen height, and z is left as it is.
        // Example: with a height of 1600, the point (400, 200, 5) becomes (200, 100, 5).
        Vector3 vv = Vector3.zero;
        vv.x = v.x * 800 / Screen.height;
        vv.y = v.y * 800 / Screen.height;
        vv.z = v.z;
        return vv;
    }

    public bool isStageEqualCurMission(int stageId)//判断关卡id是否等于当前任务的id
    {
        // _playerInfo is read without a null check, so this must run only after CreatePlayerInfo.
        // The result is true only for a main mission of type BATTLE whose type parameter equals
        // stageId.
        CMainMission cm = _playerInfo._mainMissionInfo;
        if (cm != null && cm._baseData != null && cm._baseData._type == WSMissionType.BATTLE && cm._baseData._typeParam == stageId)
        {
            return true;
        }
        return false;
    }

    public void addSomeEquips()
    {
    }

    //获得玩家时间
    public long getTimeTag()
    {
        // Estimates the current server time by adding the milliseconds that have passed since the
        // last receive. Example: _timeTag 1,000,000, _receiveTimeTag 5,000 and a current real time
        // of 8,000 ms give 1,003,000.
        if (_timeTag > 0)
        {
            long tmp = (long)(Time.realtimeSinceStartup * 1000);

            return _timeTag + tmp - _receiveTimeTag;
        }
        return -1;
    }

    /// <summary>
    /// create player info
    /// </summary>
    /// <param name="roleId"></param>
    public void CreatePlayerInfo(long roleId)
    {
        // Replaces any earlier PlayerInfo completely, so references to the old one held elsewhere
        // are no longer this game's player.
        PlayerInfo playerInfo = new PlayerInfo();
        _playerInfo = playerInfo;
        _playerInfo._roleId = roleId;

        Debuger.Log("CreatePlayerInfo :" + roleId);
    }


    /// <summary>
    /// 显示对话界面
    /// </summary>
    /// <param name="talkId">对话Id</param>
    /// <param name="del">对话结束后的回调函数</param>
    /// <param name="displayModel">是否显示模糊背景</param>
    /// <param name="lockSpeaking">是否强制播放,不允许跳过</param>
    /// <param name="showSkip">是否显示跳过按钮</param>
    /// <param name="showGuide">是否显示引导</param>
    /// <param name="autoDestroyTime">自动销毁时间</param>
    public void ShowTalkUI(int talkId, OnDelegateWithNoArgs del, bool displayModel = true, bool lockSpeaking = false, bool showSkip = true, bool showGuide = false, float autoDestroyTime = -1)
    {
        // Passes every argument on to PGTalkManage unchanged. The callback del is handed over as
        // is.
        PGTalkManage.ShowTalkUI(talkId, del, displayModel, lockSpeaking, showSkip, showGuide, autoDestroyTime);
    }

    /// <summary>
    /// 显示战役总览界面
    /// </summary>
    /// <param name="title">标题栏文字</param>
    /// <param name="dropResult">掉落结果</param>
    /// <param name="del">无参数的回调函数</param>
    public void ShowAwardUI(string title, DropResult dropResult, OnDelegateWithNoArgs del = null)
    {
        // Passes straight on to UIAwardManage. del may be null.
        UIAwardManage.ShowAwardUI(title, dropResult, del);
    }

    public void ShowRuleUI(string textPath, OnDelegateWithInt del = null)
    {
        // Instantiates the shared rule-panel prefab, makes it a child of the center UI anchor, and
        // then initializes its UIUniversalScript with the text path and the callback. A new panel
        // is created on every call.
        GameObject showruleObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UIUniversalRulePanel", ".prefab", typeof(GameObject), false);
        GameObject universalObj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, showruleObj);
        UIUniversalScript universal = universalObj.GetComponent<UIUniversalScript>();
        universal.init(textPath, del);
    }

    public bool GetItemBaseInfo(CItem cItem)
    {
        // Fills the item's type and its type-specific prototype. An unknown item id is logged and
        // replaced by the first shared prototype, which needs a non-empty list.
        WSItemShared item = _wsItemSharedContainer.GetPrototype(cItem._itemId);
        if (item == null)
        {
            Debuger.LogWarning("不存在的 item id: " + cItem._itemId);
            item = _wsItemSharedContainer._prototypeList[0];
        }

        // _itemType is set from the prototype that was found, or from the fallback one, before the
        // switch. It is therefore already set even when the method returns false.
        cItem._itemType = item._iType;
        switch (item._iType)
        {
            case ItemType.generalChip:
                WSGeneralChipInfo generalChip = _wsGeneralChipInfoContainer.GetPrototypeByItmeId(cItem._itemId);
                // A missing general chip is the only case that returns false. The other lookups
                // store whatever their container returns, with no check.
                if (generalChip == null)
                {
                    Debug.LogError("Not found this generals chip " + cItem._itemId);
                    return false;
                }
                else
                {
                    cItem._baseItemInfo = generalChip;
                }
                break;

            case ItemType.equipChip:
                WSEquipChipInfo equipChip = _wsEquipChipInfoContainer.GetPrototypeByItmeId(cItem._itemId);
                cItem._baseItemInfo = equipChip;
                break;

            case ItemType.soulChip:
                WSSoulChipInfo soulChip = _wsSoulChipInfoContainer.GetPrototypeByItmeId(cItem._itemId);
                cItem._baseItemInfo = soulChip;
                break;

            case ItemType.commonBox:
                WSCommonBoxInfo commonBox = _wsCommonBoxInfoContainer.GetPrototypeByItmeId(cItem._itemId);
                cItem._baseItemInfo = commonBox;
                break;

            case ItemType.seed:
                WSSeedInfo seed = _wsSeedInfoContainer.GetPrototypeByItemId(cItem._itemId);
                cItem._baseItemInfo = seed;
                break;

            case ItemType.expBook:
                WSEquipExpBookInfo expBook = _wsEquipExpBookContainer.GetPrototypeByItemId(cItem._itemId);
                cItem._baseItemInfo = expBook;
                break;
            case ItemType.recoverUse:
                WSReconverInfo recover = _wsReconverInfoContainer.GetPrototypeByItemId(cItem._itemId);
                cItem._baseItemInfo = recover;
                break;
            default:
                cItem._baseItemInfo = item;
                break;
        }

        return true;
    }

    public CItem ConvertItemInfoToCItemInfo(ItemInfo info)
    {
        // Returns null only when GetItemBaseInfo fails, which happens only for a general chip
        // whose chip prototype is missing.
        CItem item = new CItem();
        item._itemId = info.itemDataId;
        item._count = info.num;

        if (GetItemBaseInfo(item))
            return item;
        else
            return null;    // can't find this item.
    }

    /// <summary>
    /// Generates the C item info.
    /// param count should > 0. 
    /// </summary>
    public CItem GenerateCItemInfo(int itemId, int count)
    {
        // A count of zero or less gives null, so callers must allow for a null result.
        if (count <= 0)
        {
            return null;
        }

        CItem item = new CItem();
        item._itemId = itemId;
        item._count = count;

        // Unlike ConvertItemInfoToCItemInfo, this ignores the false result and returns the item
        // even when its chip prototype was not found.
        GetItemBaseInfo(item);

        return (CItem)item;
    }

    public CEquipInfo ConvertEquipInfoToCEquipInfo(EquipInfo ei)
    {
        // Copies the server's per-instance values (id, level, experience, stats, slot and refine
        // level) onto a new client equipment object. The shared static data comes from the
        // prototype found by ei.dataId.
        CEquipInfo equip = new CEquipInfo();
        equip._id = ei.equipId;
        equip._level = ei.level;
        equip._curExp = ei.curExp;
        equip._force = ei.force;
        equip._intelligence = ei.intelligence;
        equip._troops = ei.troops;
        equip._equipPosition = ei.equipPosition;

        WSEquipInfo baseEquipInfo = _wsEquipInfoContainer.GetPrototype(ei.dataId);
        if (baseEquipInfo == null)
        {
            // Falls back to the first equipment prototype, which must exist. The object then
            // carries that prototype's data instead of the requested one.
            baseEquipInfo = _wsEquipInfoContainer._prototypeList[0];
            Debug.LogWarning("不存在的装备数据原型 " + ei.dataId);
        }

        equip._baseItemInfo = baseEquipInfo;
        equip._itemType = ItemType.equip;
        equip._count = 1;
        // _itemId is taken from the prototype, not from the server message. After a fallback it is
        // the first prototype's item id.
        equip._itemId = baseEquipInfo._itemId;
        equip.RefineLevel = ei.refineLevel;

        return (CEquipInfo)equip;
    }

    public List<DropItem> GetItemSharedListByDropIds(List<int> dropIds)
    {
        // Pass one collects each drop table once, skipping unknown ids. Pass two gathers their
        // DropItems, again without duplicates. The order of first appearance is kept.
        List<WSDropInfo> baseDropItems = new List<WSDropInfo>();
        foreach (int dropId in dropIds)
        {
            WSDropInfo dropInfo = _wsDropInfoContainer.GetPrototype(dropId);
            if (dropInfo == null)
            {
                continue;
            }
            if (!baseDropItems.Contains(dropInfo))
            {
                baseDropItems.Add(dropInfo);
            }
        }

        List<DropItem> itemList = new List<DropItem>();
        foreach (WSDropInfo info in baseDropItems)
        {
            foreach (DropItem dropItem in info._baseItemList)
            {
                // Duplicates are judged by List.Contains, so the same DropItem shared by two drop
                // tables shows up only once.
                if (!itemList.Contains(dropItem))
                {
                    itemList.Add(dropItem);
                }
            }
        }

        return itemList;
    }

    public List<DropItem> GetItemSharedListByDropId(int dropId)
    {
        // Returns an empty list, never null, for an unknown drop id. Duplicates are removed as in
        // GetItemSharedListByDropIds.
        List<DropItem> itemList = new List<DropItem>();
        WSDropInfo baseDrop = _wsDropInfoContainer.GetPrototype(dropId);
        if (baseDrop == null)
        {
            return itemList;
        }

        foreach (DropItem dropItem in baseDrop._baseItemList)
        {
            if (!itemList.Contains(dropItem))
            {
                itemList.Add(dropItem);
            }
        }

        return itemList;
    }

    /// <summary>
    /// 根据用户仓库恢复序列化消息 得到掉落的完整列表(UI使用)
    /// </summary>
    /// <param name="dropResult">用户仓库信息.</param>
    /// <param name="containsMoney">If set to <c>true</c> contains money.</param>
    /// <param name="containsExp">If set to <c>true</c> contains exp.</param>
    /// <param name="mergerItem">合并道具</param>
    public List<DropItem> GetDropList(DropResult dropResult, bool containsOtherMoney = false, bool containsMoney = false, bool containsExp = false, bool mergerItem = true)
    {
        // Builds the list in a fixed order: generals, equipment, items, gold, other currencies,
        // then experience. A null dropResult gives an empty list. The flags decide which currency
        // and experience entries are added.
        List<DropItem> dropItemList = new List<DropItem>();
        if (dropResult == null)
        {
            return dropItemList;
        }

        //武将
        foreach (OfficerInfo generalInfo in dropResult.officerInfos)
        {
            GeneralInfo cGeneralInfo = new GeneralInfo();
            cGeneralInfo._gID = generalInfo.officerId;
            cGeneralInfo._baseGeneralID = generalInfo.dataId;
            cGeneralInfo._baseGeneralInfo = _wsGeneralInfoContainer.GetPrototype(cGeneralInfo._baseGeneralID);
            cGeneralInfo.Lv = generalInfo.level;
            cGeneralInfo.State = generalInfo.state;
            cGeneralInfo._position = (GeneralPosition)generalInfo.position;
            cGeneralInfo._rankLevel = generalInfo.qLevel;
            cGeneralInfo._accompany._position = (GeneralPosition)generalInfo.retainerPosition;  // 副将位置
            cGeneralInfo._accompany._type = generalInfo.retainerType;	// 副将类型

            DropItem dropItem = new DropItem();
            // The general's prototype is used without a null check, so every officer's dataId must
            // exist in _wsGeneralInfoContainer. The rank level picks both the background and the
            // frame.
            dropItem.id = cGeneralInfo._baseGeneralInfo._itemId;
            dropItem._atlas = Game.getGame()._iconAtlas;
            dropItem.background = Global.GetIconBackground(cGeneralInfo._rankLevel);
            dropItem.icon = cGeneralInfo._baseGeneralInfo._icon;
            dropItem.frame = Global.GetIconFrame(cGeneralInfo._rankLevel);
            dropItem.count = 1;
            dropItem._baseItem = _wsItemSharedContainer.GetPrototype(cGeneralInfo._baseGeneralInfo._itemId);
            dropItem._generalInfo = cGeneralInfo;           
            dropItemList.Add(dropItem);
        }

        //装备
        foreach (EquipInfo equip in dropResult.equipInfos)
        {
            // The conversion falls back to the first prototype for unknown data ids, so this
            // continue skips an entry only when the resolved prototype is itself null.
            CEquipInfo cEquip = ConvertEquipInfoToCEquipInfo(equip);
            WSEquipInfo baseEquip = (WSEquipInfo)cEquip._baseItemInfo;
            if (baseEquip == null)
            {
                continue;
            }
            DropItem dropItem = new DropItem();
            dropItem.id = baseEquip._itemId;
            dropItem._atlas = Game.getGame()._equipAtlas;
            dropItem.background = Global.GetIconBackground(baseEquip._equipQuality);
            dropItem.icon = baseEquip._icon;
            dropItem.frame = Global.GetIconFrame(baseEquip._equipQuality);
            dropItem.count = 1;
            dropItem._baseItem = baseEquip;
            dropItemList.Add(dropItem);
        }

        //道具
        foreach (ItemInfo item in dropResult.itemInfos)
        {
            // Merging matches by id against every entry added so far, including generals and
            // equipment, whose id is the prototype's item id. Example: two ItemInfos with
            // itemDataId 5 and counts 2 and 3 become one entry with count 5. A merged ItemInfo is
            // not converted again.
            if (mergerItem)
            {
                bool is_merger = false;
                foreach (DropItem dItem in dropItemList)
                {
                    if (dItem.id == item.itemDataId)
                    {
                        dItem.count = dItem.count + item.num;
                        is_merger = true;
                        break;
                    }
                }
                if (is_merger)
                {
                    continue;
                }
            }

            // The conversion gives null only for a general chip without a chip prototype, so such
            // items are left out of the list.
            CItem citem = ConvertItemInfoToCItemInfo(item);
            if (null == citem)
            {
                continue;
            }

            WSItemShared baseItem = (WSItemShared)citem._baseItemInfo;

            // A general chip is drawn with its target general's icon and the NORMAL piece
            // background and frame. If the chip has no target general, nothing is added.
            if (baseItem._iType == ItemType.generalChip)
            {
                WSGeneralChipInfo chip = (WSGeneralChipInfo)citem._baseItemInfo;
                WSGeneralInfo targetGeneral = chip._tarGeneralInfo;
                if (targetGeneral != null)
                {
                    DropItem dItem = new DropItem();
                    dItem.id = chip._itemId;
                    dItem._atlas = Game.getGame()._iconAtlas;
                    dItem.background = Global.GetPieceBackground(OfficerQualityLevel.NORMAL);
                    dItem.icon = targetGeneral._icon;
                    dItem.frame = Global.GetPieceFrame(OfficerQualityLevel.NORMAL);
                    dItem.count = item.num;
                    dItem._baseItem = (WSItemShared)chip;
                    dropItemList.Add(dItem);
                }
            }
            else if (baseItem._iType == ItemType.equipChip)
            {
                WSEquipChipInfo chip = (WSEquipChipInfo)citem._baseItemInfo;
                WSEquipInfo targetEquip = chip._targetEquipInfo;
                if (targetEquip != null)
                {
                    DropItem dItem = new DropItem();
                    dItem.id = chip._itemId;
                    dItem._atlas = Game.getGame()._equipAtlas;
                    dItem.background = Global.GetPieceBackground(targetEquip._equipQuality);
                    dItem.icon = targetEquip._icon;
                    // The frame comes from the chip itself, while the background comes from the
                    // target equipment's quality.
                    dItem.frame = chip._frame;
                    dItem.count = item.num;
                    dItem._baseItem = (WSItemShared)chip;
                    dropItemList.Add(dItem);
                }
            }
            else if (baseItem._iType == ItemType.soulChip)
            {
                WSSoulChipInfo chip = (WSSoulChipInfo)citem._baseItemInfo;
                if (chip != null)
                {
                    DropItem dItem = new DropItem();
                    // Soul chips and ordinary items use the prototype's _uniqueId as the entry id,
                    // and the chip type or item order is cast to a QualityType to choose the
                    // background and frame.
                    dItem.id = baseItem._uniqueId;
                    dItem._atlas = Game.getGame()._equipAtlas;
                    dItem.background = Global.GetIconBackground((QualityType)chip._soulChipType);
                    dItem.icon = chip._icon;
                    dItem.frame = Global.GetIconFrame((QualityType)chip._soulChipType);
                    dItem.count = item.num;
                    dItem._baseItem = (WSItemShared)chip;
                    dropItemList.Add(dItem);
                }
            }
            else
            {
                DropItem dItem = new DropItem();
                dItem.id = baseItem._uniqueId;
                dItem._atlas = Game.getGame()._equipAtlas;
                dItem.background = Global.GetIconBackground((QualityType)baseItem._order);
                dItem.icon = baseItem._icon;
                dItem.frame = Global.GetIconFrame((QualityType)baseItem._order);
                dItem.count = item.num;
                dItem._baseItem = (WSItemShared)baseItem;
                dropItemList.Add(dItem);
            }
        }

        //金钱
        if (containsMoney)
        {
            // The cardSoul amount is listed under the item id that _config gives for gold, and
            // only when it is positive.
            if (dropResult.cardSoul > 0)
            {
                dropItemList.Add(GetCoinDropItem(getGame()._config.goldItemId, dropResult.cardSoul));
            }
        }

        //其他货币类
        if (containsOtherMoney)
        {
            // Each currency is added only when its amount is positive, and in this fixed order.
            // Every entry is built with GetCoinDropItem from the matching _config id.
            if (dropResult.diamond > 0)
            {
                dropItemList.Add(GetCoinDropItem(getGame()._config.diamondItemId, dropResult.diamond));
            }

            if (dropResult.hammer > 0)
            {
                dropItemList.Add(GetCoinDropItem(getGame()._config.hammerItemId, dropResult.hammer));
            }

            if (dropResult.honor > 0)
            {
                dropItemList.Add(GetCoinDropItem(getGame()._config.honorItemId, dropResult.honor));
            }

            if (dropResult.dailyStrength > 0)
            {
                dropItemList.Add(GetCoinDropItem(getGame()._config.strengthItemId, dropResult.dailyStrength));
            }

            if (dropResult.armyProvision > 0)
            {
                dropItemList.Add(GetCoinDropItem(getGame()._config.armyProvisionId, dropResult.armyProvision));
            }

            if (dropResult.contribute > 0)
            {
                dropItemList.Add(GetCoinDropItem(getGame()._config.contributeId, dropResult.contribute));
            }

            if (dropResult.wraithStone > 0)
            {
                dropItemList.Add(GetCoinDropItem(getGame()._config.wraithStoneId, dropResult.wraithStone));
            }

            if (dropResult.ladderStone > 0)
            {
                dropItemList.Add(GetCoinDropItem(getGame()._config.skyladderStoneId, dropResult.ladderStone));
            }

            if (dropResult.prestige > 0)
            {
                dropItemList.Add(GetCoinDropItem(getGame()._config.prestigeImteId, dropResult.prestige));
            }

            if (dropResult.jadePoint > 0)
            {
                dropItemList.Add(GetCoinDropItem(getGame()._config.jadeImteId, dropResult.jadePoint));
            }

            if (dropResult.pyramidPoint > 0)
            {
                dropItemList.Add(GetCoinDropItem(getGame()._config.pyramidImteId, dropResult.pyramidPoint));
            }

            if (dropResult.societyContribute > 0)
            {
                dropItemList.Add(GetCoinDropItem(getGame()._config.societyContributeId, dropResult.societyContribute));
            }
        }

        //经验
        if (containsExp)
        {
            // The experience entry has id -1 and no base item, so code that reads _baseItem must
            // check for null here.
            if (dropResult.roleExp > 0)
            {
                DropItem dItem = new DropItem();
                dItem.id = -1;
                dItem._atlas = Game.getGame()._equipAtlas;
                dItem.background = Global.GetIconBackground(QualityType.QUALITY_TYPE_GREEN);
                dItem.icon = "exp";
                dItem.frame = Global.GetIconFrame(QualityType.QUALITY_TYPE_GREEN);
                dItem.count = dropResult.roleExp;
                dItem._baseItem = null;
                dropItemList.Add(dItem);
            }
        }

        return dropItemList;
    }

    /// <summary>
    /// Makes a green-quality entry for a currency or resource. The icon comes from the shared item
    /// prototype when the id is known; otherwise the icon argument is used, and _baseItem stays
    /// null.
    /// </summary>
    private DropItem GetCoinDropItem(int itemId, int count, string icon = "")
    {
        DropItem dropItem = new DropItem();
        dropItem.id = itemId;
        dropItem._atlas = Game.getGame()._equipAtlas;
        dropItem.background = Global.GetIconBackground(QualityType.QUALITY_TYPE_GREEN);
        dropItem.frame = Global.GetIconFrame(QualityType.QUALITY_TYPE_GREEN);
        dropItem.count = count;
        WSItemShared item = _wsItemSharedContainer.GetPrototype(itemId);
        dropItem._baseItem = item;

        if (item != null)
        {
            dropItem.icon = item._icon;
        }
        else
        {
            dropItem.icon = icon;
        }

        return dropItem;
    }
}
