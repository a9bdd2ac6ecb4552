using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;
using UnityEngine;
using ixteTro;


public partial class Game : SocketClassListener
{
    #region 英雄乱斗

    /// <summary>
    /// 进入英雄乱斗大厅
    /// </summary>
    /// <param name="pageNum">返回的页数</param>
    public void SendJadeEnterLobby(int pageNum)
    {
        // The lobby request carries only the page the server should answer with. pageNum is copied
        // unchecked, so it is up to the server whether zero, negative or out-of-range pages are
        // accepted.
        JadeEnterLobbyRequest req = new JadeEnterLobbyRequest();
        req.targetPageNum = pageNum;

        // Serialization writes into a new in-memory stream and leaves the position at the end of
        // the written bytes. The Seek back to 0 that follows lets the stream be read from its
        // first byte; without it nothing would lie ahead of the position.
        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<JadeEnterLobbyRequest>(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        // This request passes true as the third argument, as do most of the hero brawl requests;
        // SendJadeExist below passes false.
        getGame().Send(CMD.JADE_ENTER_LOBBY, sample, true);
    }

    /// <summary>
    /// 英雄乱斗桌内取消准备
    /// </summary>
    public void SendJadeTableCancelReady()
    {
        // Cancelling ready has no fields to fill, so the command code alone tells the server what
        // the player did.
        JadeTableReadyCancelRequest req = new JadeTableReadyCancelRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<JadeTableReadyCancelRequest>(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.JADE_TABLE_READY_CANCEL, sample, true);
    }

    /// <summary>
    /// 英雄乱斗桌内点击准备
    /// </summary>
    public void SendJadeTableReady()
    {
        // Ready and cancel-ready are separate commands with empty bodies, so the caller chooses
        // between them by method rather than by a flag in the request.
        JadeTableReadyRequest req = new JadeTableReadyRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<JadeTableReadyRequest>(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.JADE_TABLE_READY, sample, true);
    }

    /// <summary>
    /// 英雄乱斗桌内房间离开
    /// </summary>
    public void SendJadeTableLeave()
    {
        // Leaving the table is also an empty request; the server works out which table from its
        // own session state, since no table id is sent.
        JadeTableLeaveRequest req = new JadeTableLeaveRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<JadeTableLeaveRequest>(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.JADE_TABLE_LEAVE, sample, true);
    }

    /// <summary>
    /// 英雄乱斗桌内点击坐下
    /// </summary>
    /// <param name="tableId">点击的桌台</param>
    /// <param name="seatType">座位类型</param>
    public void SendJadeTableSit(int tableId, JadeTableSeatType seatType)
    {
        // Both values are copied as given. seatType is already the protocol's enum, so unlike
        // equipment types it needs no conversion.
        JadeTableSitRequest req = new JadeTableSitRequest();
        req.tableId = tableId;
        req.seatType = seatType;

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<JadeTableSitRequest>(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.JADE_TABLE_SIT, sample, true);
    }


    /// <summary>
    /// 英雄乱斗翻页
    /// </summary>
    /// <param name="pageNum">切换到的页数</param>
    public void SendJadePage(int pageNum)
    {
        // Turning a page uses its own request type, field name (pageNum instead of targetPageNum)
        // and command, so it is a separate message from entering the lobby even when the page
        // number is the same.
        JadeCheckPageRequest req = new JadeCheckPageRequest();
        req.pageNum = pageNum;

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<JadeCheckPageRequest>(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.JADE_CHECK_PAGE, sample, true);
    }

    /// <summary>
    /// 刷新桌面显示
    /// </summary>
    public void SendJadeExist()
    {
        // The table refresh request is empty and, unlike the other hero brawl calls, passes false
        // as the third argument.
        JadeExistRequest req = new JadeExistRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<JadeExistRequest>(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.JADE_EXIST, sample, false);
    }

    /// <summary>
    /// 请求英雄乱斗桌面初始化数据
    /// </summary>
    public void SendJadeInit()
    {
        // The table initialization request carries no fields and passes true, like lobby entry.
        JadeInitRequest req = new JadeInitRequest();
        

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<JadeInitRequest>(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.JADE_INIT, sample, true);
    }

    #endregion

    #region 社团

    /// <summary>
    /// 社团竞赛请求buff
    /// </summary>
    public void SendActivitySocietyBuff()
    {
        // The generic argument is left out here; C# infers it from req, so this serializes exactly
        // as the explicit Serialize<ActivitySocietyBuffRequest> form would.
        ActivitySocietyBuffRequest req = new ActivitySocietyBuffRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_SOCIETY_BUFF, sample, false);
    }

    #endregion

    #region 兑换有礼

    /// <summary>
    /// 兑换有礼
    /// </summary>
    /// <param name="id"></param>
    /// <param name="conditionId"></param>
    public void SendActivityExchangeGet(int id, int conditionId)
    {
        // id and conditionId together pick the exchange entry and the condition being redeemed;
        // neither is checked here.
        ActivityExchangeGetRequest req = new ActivityExchangeGetRequest();
        req.id = id;
        req.conditionId = conditionId;

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_EXCHANGE_GET, sample, true);
    }
    #endregion

    #region 在线豪礼

    /// <summary>
    /// 领取在线豪礼
    /// </summary>
    /// <param name="id"></param>
    public void SendActivityOnlineGet(int id)
    {
        // Only the award id is sent; whether enough online time has passed is left to the server.
        ActivityOnlineAwardRequest req = new ActivityOnlineAwardRequest();
        req.id = id;

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_ONLINE_GET, sample, true);
    }

    /// <summary>
    /// 查询在线活动
    /// </summary>
    public void SendActivityOnlineCheck()
    {
        // The online activity query is empty and passes false.
        ActivityOnlineRequest req = new ActivityOnlineRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_ONLINE_CHECK, sample, false);
    }

    #endregion

    #region 战斗直接结束,就是投降

    /// <summary>
    /// 战斗直接结束
    /// </summary>
    public void SendFightGiveUp()
    {
        // Giving up a fight is a single empty request; no fight id is included.
        FightGiveUpRequest req = new FightGiveUpRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<FightGiveUpRequest>(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.FIGHT_GIVE_UP, sample, false);
    }

    #endregion

    #region sky ladder防刷时间

    /// <summary>
    /// sky ladder防刷时间
    /// </summary>
    public void SendSkyLadderHeartBeat()
    {
        // This heartbeat is one of only two requests in this file that go through SendCenterServer
        // instead of Send; the other is SendPvpCancel.
        PreventRunRequest req = new PreventRunRequest();
  
        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<PreventRunRequest>(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().SendCenterServer(CMD.SKY_LADDER_HEART_BEAT, sample, false);
    }
    #endregion

    #region 强化装备

    /// <summary>
    /// 强化装备
    /// </summary>
    /// <param name="equipId"></param>
    /// <param name="count"></param>
    public void SendEquipRefine(long equipId, int count)
    {
        // equipId is a long instance id, and count becomes refineCount, the number of refine steps
        // asked for in one request.
        EquipRefineRequest request = new EquipRefineRequest();
        request.equipId = equipId;
        request.refineCount = count;
        
        Stream stream = new MemoryStream();
        ProtoBuf.Serializer.Serialize<EquipRefineRequest>(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        
        getGame().Send(CMD.CMD_EQUIP_REFINE, stream, true);
    }

    #endregion

    #region 腾讯应用宝

    /// <summary>
    /// 请求验证腾讯平台充值
    /// </summary>
    /// <param name="msg"></param>
    public void SendTencentVerifySuccess(string msg)
    {
        // The message string from the platform is placed into itemMsg unchanged, with no null or
        // empty check.
        TencentVerifyRequest request = new TencentVerifyRequest();
        request.itemMsg = msg;
        Stream stream = new MemoryStream();
        ProtoBuf.Serializer.Serialize<TencentVerifyRequest>(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.Tencent_Verify, stream, true);
    }

    /// <summary>
    /// 腾讯 用户登录成功
    /// </summary>
    /// <param name="openId"></param>
    /// <param name="openKey"></param>
    /// <param name="payToken"></param>
    /// <param name="pf"></param>
    /// <param name="pfKey"></param>
    /// <param name="sessionId"></param>
    /// <param name="sessionType"></param>
    public void SendTencentQuerySuccess(string openId, string openKey, string payToken, string pf, string pfKey, string sessionId, string sessionType)
    {
        // 腾讯信息
        TencentInfo info = new TencentInfo();
        // All seven strings are copied field for field into TencentInfo without validation; a null
        // argument is stored as null in the corresponding field.
        info.openId = openId;
        info.openKey = openKey;
        info.payToken = payToken;
        info.pf = pf;
        info.pfKey = pfKey;
        info.sessionId = sessionId;
        info.sessionType = sessionType;


        // 请求游戏币
        TencentQueryRequest request = new TencentQueryRequest();
        // The query request holds only the nested info object; nothing else is set before
        // serialization.
        request.info = info;

        Stream stream = new MemoryStream();
        ProtoBuf.Serializer.Serialize<TencentQueryRequest>(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.Tencent_Query, stream, false);
    }

    #endregion

    #region 七日活动

    /// <summary>
    /// 七日活动-成就奖励
    /// </summary>
    /// <param name="day">天数</param>
    /// <param name="id">条目序号</param>
    public void SendActivitySevenAchievement(int day, int id)
    {
        // day selects the day's page and id the entry within it; both are needed to identify one
        // achievement reward.
        ActivitySevenMissionRequest request = new ActivitySevenMissionRequest();
        request.day = day;
        request.id = id;

        Stream stream = new MemoryStream();
        ProtoBuf.Serializer.Serialize<ActivitySevenMissionRequest>(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_SEVEN_ACHIEVEMENT, stream, false);
    }

    /// <summary>
    /// 七日活动-四折购买
    /// </summary>
    /// <param name="day"></param>
    public void SendActivitySevenBuyHalf(int day)
    {
        // Only the day is sent; the item and price come from the server's data for that day.
        ActivitySevenHalfBuyRequest request = new ActivitySevenHalfBuyRequest();
        request.day = day;

        Stream stream = new MemoryStream();
        ProtoBuf.Serializer.Serialize<ActivitySevenHalfBuyRequest>(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_SEVEN_BUY_HALF, stream, false);
    }

    /// <summary>
    /// 领取七日活动每日奖励
    /// </summary>
    /// <param name="day"></param>
    public void SendActivitySevenDayAward(int day, int selectDropId = -1)
    {
        ActivitySevenDayAwardRequest request = new ActivitySevenDayAwardRequest();
        request.day = day;
        // selectDropId is set only when it is positive, so the default -1 and an explicit 0 both
        // leave the field at the request's own default. For example, SendActivitySevenDayAward(3)
        // sends only day 3, while SendActivitySevenDayAward(3, 17) also sets selectDropId to 17.
        if (selectDropId > 0)
        {
            request.selectDropId = selectDropId;
        }

        Stream stream = new MemoryStream();
        ProtoBuf.Serializer.Serialize<ActivitySevenDayAwardRequest>(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_SEVEN_DAY_AWARD, stream, false);
    }

    /// <summary>
    /// 七日活动-请求界面初始化
    /// </summary>
    public void SendActivitySevenInit()
    {
        // The seven-day screen initialization request carries no fields and passes true.
        ActivitySevenInitRequest request = new ActivitySevenInitRequest();

        Stream stream = new MemoryStream();
        ProtoBuf.Serializer.Serialize<ActivitySevenInitRequest>(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_SEVEN_INIT, stream, true);
    }

    #endregion

    #region 限时礼包

    /// <summary>
    /// 限时礼包 买礼包
    /// </summary>
    /// <param name="id">礼包id</param>
    public void SendActivityGiftBuy(int id, int selectItemId = -1)
    {
        BuyLimitActivityRequest request = new BuyLimitActivityRequest();
        request.id = id;
        // Same positive-only guard as the daily award: a selectItemId of -1 or 0 means no chosen
        // item is sent.
        if (selectItemId > 0)
        {
            request.selectItemId = selectItemId;
        }

        Stream stream = new MemoryStream();
        ProtoBuf.Serializer.Serialize<BuyLimitActivityRequest>(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_GIFT_BUY, stream, false);
    }

    /// <summary>
    /// 限时礼包 请求初始化
    /// </summary>
    public void SendActivityGiftInit()
    {
        // The limited-time gift initialization is empty and passes true.
        ShowLimitActivityRequest request = new ShowLimitActivityRequest();

        Stream stream = new MemoryStream();
        ProtoBuf.Serializer.Serialize<ShowLimitActivityRequest>(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_GIFT_INIT, stream, true);
    }

    // ----------------------------------
    // vip 礼包

    /// <summary>
    /// vip礼包，请求活动
    /// </summary>
    public void SendActivityVipGiftInit()
    {
        // The VIP gift initialization is a separate request type and command from the limited-time
        // gift one, though it also carries no fields.
        ShowVipLimitActivityRequest request = new ShowVipLimitActivityRequest();

        Stream stream = new MemoryStream();
        ProtoBuf.Serializer.Serialize<ShowVipLimitActivityRequest>(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_VIP_GIFT_INIT, stream, true);
    }

    /// <summary>
    /// VIP礼包，买礼包
    /// </summary>
    /// <param name="vip">vip等级</param>
    public void SendActivityVipGiftBuy(int vip, int selectItemId = -1)
    {
        BuyVipLimitActivityRequest request = new BuyVipLimitActivityRequest();
        // The VIP level goes into the field named vl.
        request.vl = vip;
        // Only a positive selectItemId is written, matching the other gift-buy methods.
        if (selectItemId > 0)
        {
            request.selectItemId = selectItemId;
        }

        Stream stream = new MemoryStream();
        ProtoBuf.Serializer.Serialize<BuyVipLimitActivityRequest>(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_VIP_GIFT_BUY, stream, false);
    }

    #endregion

    #region 微信分享

    /// <summary>
    /// 微信分享活动 领奖
    /// </summary>
    /// <param name="id"></param>
    public void SendActivityWxShareGet(int id)
    {
        WXShareRequest request = new WXShareRequest();
        // The share reward is claimed by id alone and sent with false.
        request.id = id;

        Stream stream = new MemoryStream();
        ProtoBuf.Serializer.Serialize<WXShareRequest>(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_SHARE_GET, stream, false);
    }

    #endregion

    #region 签到活动V3

    /// <summary>
    /// 领取签到
    /// </summary>
    /// <param name="condition"></param>
    public void SendActivityWelfareGet(int condition)
    {
        GetWelfareRequest request = new GetWelfareRequest();
        // condition identifies which sign-in reward is claimed; it is passed through unchanged.
        request.condition = condition;

        Stream stream = new MemoryStream();
        ProtoBuf.Serializer.Serialize<GetWelfareRequest>(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_WELFARE_GET, stream, false);
    }

    #endregion

    #region 基金

    /// <summary>
    /// 领取奖励
    /// </summary>
    public void SendActivityFundGet(int condition)
    {
        GetFundAwardRequest req = new GetFundAwardRequest();
        // The fund reward is picked by its condition value; no fund id is sent.
        req.condition = condition;

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<GetFundAwardRequest>(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_FUND_GET, sample, false);
    }

    /// <summary>
    /// 购买基金
    /// </summary>
    public void SendActivityFundBuy()
    {
        // Buying the fund sends an empty request; price and eligibility are not checked on this
        // side.
        BuyFundRequest req = new BuyFundRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<BuyFundRequest>(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_BUY_FUND, sample, false);
    }

    #endregion

    #region 竞技场

    /// <summary>
    /// 退出 pvp匹配
    /// </summary>
    public void SendPvpCancel()
    {
        // Cancelling PvP matchmaking goes to the center server, like the sky ladder heartbeat, not
        // through Send.
        FightPvpCancelRequest request = new FightPvpCancelRequest();
        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<FightPvpCancelRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().SendCenterServer(CMD.PVP_CANCEL, sample, false);
    }

    #endregion

    #region 活动通用

    /// <summary>
    /// 领取通用活动
    /// </summary>
    /// <param name="id"></param>
    /// <param name="condition"></param>
    public void SendActivityNormalGet(int id, int condition, int selectItemId)
    {
        // Unlike the gift-buy methods, selectItemId has no default here, so every caller must pass
        // a value; any value of 0 or below leaves the field unset.
        ActivityNormalGetRequest req = new ActivityNormalGetRequest();
        req.id = id;
        req.conditionId = condition;
        if (selectItemId > 0)
        {
            req.selectItemId = selectItemId;
        }

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<ActivityNormalGetRequest>(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_NORMAL_GET, sample, true);
    }

    #endregion

    #region 所有活动

    /// <summary>
    /// 请求所有活动
    /// </summary>
    public void SendActivityCheck()
    {
        // Requesting every activity at once is an empty request sent with true.
        ActivityAllRequest req = new ActivityAllRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<ActivityAllRequest>(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_CHECK, sample, true);
    }
    #endregion

    #region 称号请求所有

    /// <summary>
    /// 请求所有称号
    /// </summary>
    public void SendTitleHaves()
    {
        TitleChangeRequest request = new TitleChangeRequest();
        // DebugPort receives the command, the request object and 2 before serialization. This
        // request is built as a TitleChangeRequest even though the command is TITLE_HAVES.
        DebugPort(CMD.TITLE_HAVES, request, 2);
        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<TitleChangeRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.TITLE_HAVES, sample, true);
    }
    #endregion

    #region 成就请求所有

    /// <summary>
    /// 请求所有成就
    /// </summary>
    public void SendAchievementHaves()
    {
        // The achievement list request is empty and passes true.
        AchievementHavesRequest request = new AchievementHavesRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<AchievementHavesRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACHIEVEMENT_HAVES, sample, true);
    }
    #endregion

    #region 首冲礼包
    /// <summary>
    /// 领取首冲礼包
    /// </summary>
    /// <param name="gId">将领id</param>
    public void SendFirstChargeGet(int gId)
    {
        ActivityFirstChargeGetRequest req = new ActivityFirstChargeGetRequest();
        // gId is sent as generalId, the chosen general for the first-charge reward.
        req.generalId = gId;

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<ActivityFirstChargeGetRequest>(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_FIRST_CHARGE_GET, sample, false);
    }
    /// <summary>
    /// 请求首冲礼包
    /// </summary>
    public void SendFirstChargeInit()
    {
        // The first-charge initialization request is empty and passes false.
        ActivityFirstChargeCheckRequest req = new ActivityFirstChargeCheckRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<ActivityFirstChargeCheckRequest>(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.ACTIVITY_FIRST_CHARGE_INIT, sample, false);
    }
    #endregion
    //==========================================
    #region 主线任务和引导
    /// <summary>
    /// 主线任务引导
    /// </summary>
    public void SendMainMissionTalkFinish()
    {
        MainMissionTalkFinishRequest request = new MainMissionTalkFinishRequest();
        // The mission id is read from _playerInfo._mainMissionInfo when the method runs. If either
        // of those is null, member access throws before any stream is created or sent.
        request.missionId = _playerInfo._mainMissionInfo._id;

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<MainMissionTalkFinishRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.MAIN_MISSION_TALK_FINISH, sample, true);
    }

    /// <summary>
    /// 获取主线任务
    /// </summary>
    public void SendMainMission()
    {
        // Getting the main mission sends an empty request with false.
        MainMissionRequest request = new MainMissionRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<MainMissionRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.MAIN_MISSION, sample, false);
    }

    /// <summary>
    /// 读取其他所有任务
    /// </summary>
    public void SendGetAllOtherMission(bool doWaiting = true)
    {
        OtherMissionRequest request = new OtherMissionRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<OtherMissionRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        // doWaiting defaults to true and is forwarded unchanged, so callers that load missions in
        // the background can pass false.
        getGame().Send(CMD.GET_ALL_OTHER_MISSION, sample, doWaiting);
    }

    /// <summary>
    /// 请求日常任务列表
    /// </summary>
    public void SendRequestDailyMission()
    {
        // The daily mission list request is empty and always passes true.
        DailyMissionRequest request = new DailyMissionRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<DailyMissionRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.MISSION_DAILY, sample, true);

    }


    #endregion
    //==========================================
    #region  玩家数据 
    /// <summary>
    /// 请求玩家数据
    /// </summary>
    public void SendRequestPlayerInfo(bool waiting = false)
    {
        // The launch step is recorded first, so it is logged even if building or sending the
        // request later throws.
        StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchSendPlayerInfo);
        PlayInfoRequest request = new PlayInfoRequest();
        // roleId comes from the shared _roleID field, so that field must already be set when this
        // method is called.
        request.roleId = _roleID;

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<PlayInfoRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        // The request is logged as XML through Game.ObjectToXml before sending; this is separate
        // from the protobuf bytes that are actually sent.
        PGLogReport.Instance.Log("CMD_GET_PLAYER_INFO Send : " + Game.ObjectToXml(request));
        // waiting defaults to false here, whereas SendRequestPlayerMoney below defaults it to
        // true.
        getGame().Send(CMD.CMD_GET_PLAYER_INFO, sample, waiting);
    }

    /// <summary>
    /// 请求玩家游戏币与元宝数
    /// </summary>
    public void SendRequestPlayerMoney(bool waiting = true)
    {
        PlayerMoneyRequest request = new PlayerMoneyRequest();
        // The money check also uses the shared _roleID rather than taking a role id as an
        // argument.
        request.roleId = _roleID;
        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<PlayerMoneyRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.CMD_PLAYER_MONEY_CHECK, sample, waiting);
    }


    /// <summary>
    ///  更换昵称
    /// </summary>
    /// <param name="nick"></param>
    public void SendRequestModifyUserName(string nick)
    {
        RoleChangeNickNameRequest request = new RoleChangeNickNameRequest();
        // The nickname is sent as given; length, empty strings and characters are not checked
        // here.
        request.nickName = nick;

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<RoleChangeNickNameRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.CMD_ROLE_MODIFY_USERNAME, sample, true);
    }

    /// <summary>
    /// 购买体力
    /// </summary>
    public void SendRequestBuyStrength()
    {
        // Buying strength sends an empty request; the amount and cost are not chosen on this side.
        BuyStrengthRequest request = new BuyStrengthRequest();


        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<BuyStrengthRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.CMD_BUY_STRENGTH, sample, true);
    }

    /// <summary>
    /// 购买游戏币
    /// </summary>
    public void SendRequestBuyCoin(int count)
    {

        BuyMoneyRequest request = new BuyMoneyRequest();
        // count is copied unchecked into the request, so a zero or negative value reaches the
        // server as is.
        request.count = count;

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<BuyMoneyRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.CMD_BUY_COIN, sample, true);
    }
    #endregion
    //==========================================
    #region  游戏场景相关
    /// <summary>
    /// 进入主城
    /// </summary>
    public void SendRequestPlayerIntoRoom()
    {
        // Entering the main city is an empty request sent with false.
        IntoRoomRequest request = new IntoRoomRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<IntoRoomRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.CMD_SELF_INTO_ROOM, sample, false);
    }

    /// <summary>
    /// 离开主城
    /// </summary>
    public void SendRequestPlayerLeaveRoom()
    {
        // Leaving the main city mirrors entering it: an empty request with false.
        LeaveRoomRequest request = new LeaveRoomRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<LeaveRoomRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.CMD_SELF_LEAVE_ROOM, sample, false);
    }

    /// <summary>
    /// 进入其他场景
    /// </summary>
    public void SendRequestChangeScene(int targetSceneId)
    {
        ChangeSceneRequest request = new ChangeSceneRequest();
        // The target scene id is stored in the field targetScenceId, spelled as it stands in the
        // protocol type.
        request.targetScenceId = targetSceneId;

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<ChangeSceneRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.CMD_CHANGE_SCENE, sample, false);
    }

    /// <summary>
    /// 请求服务器心跳
    /// </summary>
    public void HeartBeat()
    {
        HeartBeatRequest request = new HeartBeatRequest();
        // The request carries the value returned by getTimeTag() as lastHeartBeatTime.
        request.lastHeartBeatTime = getTimeTag();

        // _sendTimeTag records the send moment in milliseconds since startup; the cast truncates,
        // so 12.3456 seconds gives 12345.6 and is stored as 12345. It is set just before Send so
        // that it reflects this heartbeat.
        _sendTimeTag = (long)(Time.realtimeSinceStartup * 1000);

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<HeartBeatRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.CMD_HEART_BEAT, sample, false);
    }


    /// <summary>
    /// 请求游戏全局设置信息
    /// </summary>
    public void SendRequestGlobalSetting(bool doWaiting = true)
    {

        // The global settings request is empty; doWaiting defaults to true and is forwarded.
        GlobalSettingRequest request = new GlobalSettingRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<GlobalSettingRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);

        getGame().Send(CMD.GLOBAL_SETTING, sample, doWaiting);
    }


    #endregion
    //==========================================
    #region  基础数据
    /// <summary>
    /// 请求所有武将数据
    /// </summary>
    public void SendGetAllCards(bool doWaiting = true)
    {
        AllCardsRequest request = new AllCardsRequest();
        // As with the title request, DebugPort is called with the command, the request and 2
        // before the stream is built.
        DebugPort(CMD.CMD_ALL_CARDS, request, 2);

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<AllCardsRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.CMD_ALL_CARDS, sample, doWaiting);
    }
    /// <summary>
    /// 请求所有队伍
    /// </summary>
    public void SendGetTeam(bool doWaiting = true)
    {
        // The team request is empty and forwards doWaiting, which defaults to true.
        ShowTeamUnitsRequest request = new ShowTeamUnitsRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<ShowTeamUnitsRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.CMD_GET_TEAM, sample, doWaiting);
    }


    /// <summary>
    /// 请求所有物品
    /// </summary>
    public void SendRequestAllItems(bool doWaiting = true)
    {
        // The bag item list request is empty and forwards doWaiting, which defaults to true.
        BagItemsRequest request = new BagItemsRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<BagItemsRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.CMD_ALL_ITEMS, sample, doWaiting);
    }

    #endregion

    #region 副本
    /// <summary>
    /// 请求普通副本信息
    /// </summary>
    /// <param name="doWaiting"></param>
    public void SendRequestGlobalInstanceState(bool doWaiting)
    {
        // Unlike its neighbours, this method gives doWaiting no default, so every caller has to
        // choose.
        GlobalInstanceStateRequest request = new GlobalInstanceStateRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<GlobalInstanceStateRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.GLOBAL_INSTANCE_STATE, sample, doWaiting);
    }

    /// <summary>
    /// 请求英雄副本信息
    /// </summary>
    /// <param name="doWaiting"></param>
    public void SendRequestHeroInstance(bool doWaiting = true)
    {
        // The hero instance list request is empty and forwards doWaiting, which defaults to true.
        AllHeroInstanceRequest request = new AllHeroInstanceRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<AllHeroInstanceRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.CMD_HERO_INSTANCE, sample, doWaiting);
    }

    /// <summary>
    /// 请求购买英雄副本次数
    /// </summary>
    /// <param name="stageId"></param>
    public void SendRequestHeroBuyCount(int stageId)
    {
        HeroInstanceCountBuyRequest request = new HeroInstanceCountBuyRequest();
        // Buying extra hero instance attempts is done per stage, so the stageId is the only field.
        request.stageId = stageId;

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<HeroInstanceCountBuyRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.CMD_HERO_BUY_COUNT, sample, true);
    }

    /// <summary>
    /// 请求试炼副本信息
    /// </summary>
    public void SendRequestProvingList()
    {
        // The proving instance list request is empty and passes false.
        AllProvingInstanceRequest request = new AllProvingInstanceRequest();

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<AllProvingInstanceRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.PROVING_LIST, sample, false);
    }
    /// <summary>
    /// 请求开始试炼副本，无阵容需求
    /// </summary>
    /// <param name="stageId"></param>
    public void SendRequestProvingFight(int stageId)
    {
        ProvingFightStartRequest request = new ProvingFightStartRequest();
        // stageId is sent as provingStageId. No formation data is attached, because this fight
        // start needs no lineup.
        request.provingStageId = stageId;
        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<ProvingFightStartRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.PROVING_FIGHT, sample, false);
    }

    /// <summary>
    /// 请求购买试炼次数
    /// </summary>
    /// <param name="provingId"></param>
    public void SendRequestProvingBuyCount(int provingId)
    {
        ProvingFightCountBuyRequest request = new ProvingFightCountBuyRequest();
        // Although the parameter is called provingId, it fills the same provingStageId field as
        // the fight start request.
        request.provingStageId = provingId;
        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<ProvingFightCountBuyRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.PROVING_COUNT_BUY, sample, true);
    }

    #endregion
    //==========================================
    /// <summary>
    /// 发送合成装备
    /// </summary>
    /// <param name="equipItemId"></param>
    /// <param name="sourceEquipId"></param>
    public void SendRequestComposeEquip(int equipItemId, long sourceEquipId)
    {
        // The int equipItemId fills equipId, the equipment to create, and the long sourceEquipId
        // fills needEquipId, the owned piece used up in the composition.
        EquipComposeRequest request = new EquipComposeRequest();
        request.equipId = equipItemId;
        request.needEquipId = sourceEquipId;

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<EquipComposeRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.CMD_COMPOSE_EQUIP, sample, true);
    }

    /// <summary>
    /// Asks for the details of a single equipment instance by its long id, sent with true.
    /// </summary>
    public void SendOneEquip(long id)
    {
        ShowEquipRequest req = new ShowEquipRequest();
        req.equipId = id;

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<ShowEquipRequest>(sample, req);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.CMD_ONE_EQUIP, sample, true);
    }

    /// <summary>
    /// 请求具体物品详细
    /// </summary>
    /// <param name="id"></param>
    public void SendRequestCheckOneItem(int id)
    {
        // The id is sent as itemDataId, the item's data id, rather than an instance id.
        ShowItemRequest request = new ShowItemRequest();
        request.itemDataId = id;

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<ShowItemRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.CMD_ONE_ITEM, sample, true);
    }


    /// <summary>
    /// 使用物品
    /// </summary>
    public void SendRequestUseItem(int itemId, int count)
    {
        // itemId and count become itemDataId and num; neither is checked against what the player
        // owns.
        RecoverItemUseRequest request = new RecoverItemUseRequest();
        request.itemDataId = itemId;
        request.num = count;

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<RecoverItemUseRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.CMD_ITEM_USE, sample, true);
    }



    /// <summary>
    /// 请求改变阵容
    /// </summary>
    public void SendTeamChange()
    {
        FormationChangeRequest request = new FormationChangeRequest();
        ixteTro.FormationChangeInfo info;
        GeneralInfo gInfo;
        // Walks the positions from POSITION_1 through POSITION_5 inclusive, adding one entry per
        // enum value in that range. This relies on those enum values being consecutive.
        for (GeneralPosition i = GeneralPosition.POSITION_1; i <= GeneralPosition.POSITION_5; i++)
        {
            info = new ixteTro.FormationChangeInfo();
            gInfo = getGame()._playerInfo.GetGeneralWithPos(i);
            // The position enum is sent as its int value, so the server sees the same numbering
            // the enum defines.
            info.position = (int)i;
            if (gInfo != null)
            {
                info.officerId = gInfo._gID;
            }
            else
            {
                // Empty positions are sent as officer 0 instead of being skipped, so the request
                // always describes the whole formation, not just the occupied slots.
                info.officerId = 0;
            }

            // Entries are added in ascending position order, one per loop pass.
            request.changeInfos.Add(info);
            
        }

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<FormationChangeRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        // The formation change passes true; the retainer change below passes false.
        getGame().Send(CMD.CMD_TEAM_CHANGE, sample, true);

    }

    /// <summary>
    /// 请求随从改变
    /// </summary>
    public void SendAccompanyChange(GeneralPosition pos)
    {

        RetainerChangeRequest request = new RetainerChangeRequest();
        // Retainers belong to one formation position, and that position is sent once for the whole
        // request.
        request.position = (int)pos;
        RetainerChangeInfo info;
        GeneralInfo gInfo;
        // Covers every RetainerType from FORCE through WISE inclusive, again relying on
        // consecutive enum values, and builds one entry per type for the given position.
        for (ixteTro.RetainerType i = ixteTro.RetainerType.FORCE; i <= ixteTro.RetainerType.WISE; i++)
        {
            info = new RetainerChangeInfo();
            info.retainerType = i;
            gInfo = getGame()._playerInfo.GetAccompany(pos, i);
            if (gInfo != null)
            {
                info.retaineId = gInfo._gID;
            }
            else
            {
                // A missing retainer is sent as id 0, so every type slot is present and the server
                // can tell which slots are now empty.
                info.retaineId = 0;
            }

            request.changInfos.Add(info);

        }

        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<RetainerChangeRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        // The whole retainer layout for the position is sent in a single request, with false as
        // the third argument.
        getGame().Send(CMD.CMD_ACCOMPANY_CHANGE, sample, false);

    }

    /// <summary>
    /// 检测换装备，看是否发送
    /// </summary>
    /// <param name="preEquip"></param>
    /// <param name="curEquip"></param>
    /// <param name="pos"></param>
    /// <param name="type"></param>
    public void CheckSendEquipChange(CEquipInfo preEquip, CEquipInfo curEquip, int pos, WSEquipType type)
    {

        // With nothing equipped before or after, there is no change and nothing is sent.
        if (preEquip == null && curEquip == null)
        {
            return;
        }

        if (preEquip == null && curEquip != null)
        {
            // A slot that was empty and now holds equipment sends the new piece's id.
            getGame().SendEquipChange(pos, type, curEquip._id);
        }
        else if (preEquip != null && curEquip == null)
        {
            // A slot that held equipment and is now empty sends -1 as the equipment id to mean
            // removal.
            getGame().SendEquipChange(pos, type, -1);
        }
        else if (preEquip != null && curEquip != null)
        {

            // When both sides hold equipment, a request goes out only if the ids differ;
            // re-selecting the same piece sends nothing.
            if (preEquip._id != curEquip._id)
            {
                getGame().SendEquipChange(pos, type, curEquip._id);
            }
        }
    }

    /// <summary>
    /// 发送换装备
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="type"></param>
    /// <param name="equipId"></param>
    public void SendEquipChange(int pos, WSEquipType type, long equipId)
    {


        EquipChangeRequest request = new EquipChangeRequest();
        request.position = pos;
        // The client's WSEquipType is translated to the protocol's EquipType before being stored;
        // the extra semicolon is an empty statement with no effect.
        request.equipType = ConvertEquipType(type); ;
        request.equipId = equipId;


        System.IO.Stream sample = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<EquipChangeRequest>(sample, request);
        sample.Seek(0, SeekOrigin.Begin);
        getGame().Send(CMD.CMD_EQUIP_CHANGE, sample, false);
    }

    private ixteTro.EquipType ConvertEquipType(WSEquipType type)
    {
        // Starting from weapon means any WSEquipType not listed in the switch is sent as weapon.
        ixteTro.EquipType destType = ixteTro.EquipType.weapon;
        switch (type)
        {
            case WSEquipType.Weapon:
                destType = ixteTro.EquipType.weapon;
                break;
            case WSEquipType.Armor:
                // The client's Armor slot corresponds to the protocol's helmet value.
                destType = ixteTro.EquipType.helmet;
                break;
            case WSEquipType.Cloak:
                destType = ixteTro.EquipType.cloak;
                break;
            case WSEquipType.Token:
                // The client's Token slot corresponds to the protocol's warcraft value.
                destType = ixteTro.EquipType.warcraft;
                break;
        }

        return destType;
    }
}
