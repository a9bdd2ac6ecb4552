/*
 * Builds and sends client requests to the game server. Most public methods fill one protobuf-net
 * request object with their arguments, serialize it into a new MemoryStream, rewind the stream,
 * and hand it to the object returned by getGame() together with a numeric command id. Nearly all
 * requests go through Send. The PVP ready and load-finish requests go through SendCenterServer
 * instead. The methods keep no state of their own and need no call order among themselves, though
 * both login requests read the chosen server from LoginController and device details from Unity's
 * SystemInfo.
 */
using UnityEngine;
using System.Net.Sockets;
using System.IO;
using ixteTro;
using ProtoBuf;
using System.Xml.Serialization;

#region Game
public partial class Game : SocketClassListener
{
	#region Account System
    #region sendLogin 发送登录
    /// <summary>
    /// Sends command 1003 with the given uuid and loginTicket, plus client, device and server
    /// identity. It leaves token and sign unset, unlike SendRequestLoginByPlatform, which shares
    /// the same command id but carries those two fields instead of loginTicket.
    /// </summary>
    public void sendLogin(string uuid, string loginTicket)
    {
        LoginRequest l = new LoginRequest();

        l.uuid = uuid;
        l.loginTicket = loginTicket;
        // long.Parse throws FormatException or OverflowException when Global.AppId is not a
        // decimal integer within long range, so in that case the method exits before anything is
        // sent.
        l.appId = long.Parse(Global.AppId);
        l.channel = Global.GetSDKInfo(SDKInfoType.ChannelCode);
        l.clientVersion = Global.ClientVersion;
        l.deviceModel = SystemInfo.deviceModel;
        l.deviceName = SystemInfo.deviceName;
        l.deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
        l.lang = (int)Global.Lang;
        // The field named macAddress is filled from Global.DeviceUID, not from any network
        // interface read here.
        l.macAddress = Global.DeviceUID;
        l.operatingSystem = SystemInfo.operatingSystem;
        l.platform = (int)Global.Platform;
        l.processorCount = SystemInfo.processorCount;
        l.processorType = SystemInfo.processorType;
        // The server id comes from whichever server LoginController currently holds as its login
        // server, so a server must be chosen there before this method is called.
        l.serverId = LoginController.Instance._curLoginServer._id;
        
        // Each call uses its own new stream. Serialization leaves the position at the end, and the
        // Seek back to zero lets anything reading from the current position see the whole message
        // rather than an empty remainder.
        Stream m = new MemoryStream();
        Serializer.Serialize(m, l);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(1003, m); 
    }
    #endregion
    #region 平台登录
    /// <summary>
    /// Platform login on the same command 1003. It carries token and sign in place of loginTicket
    /// and writes a log line before sending; the device and client fields are filled exactly as in
    /// sendLogin.
    /// </summary>
    public void SendRequestLoginByPlatform(string userId, string token)
    {
        LoginRequest l = new LoginRequest();

        l.uuid = userId;
        l.token = token;
        l.appId = long.Parse(Global.AppId);
        // The sign is LoginController.MD5 applied to userId, token, AppId and AppSecurityKey,
        // joined in that order with no separators. Changing the order, adding a separator or
        // trimming any part changes the string the server receives.
        l.sign = LoginController.MD5(userId + token + Global.AppId + Global.AppSecurityKey);
		
        l.channel = Global.GetSDKInfo(SDKInfoType.ChannelCode);
        l.clientVersion = Global.ClientVersion;
        l.deviceModel = SystemInfo.deviceModel;
        l.deviceName = SystemInfo.deviceName;
        l.deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
        l.lang = (int)Global.Lang;
        l.macAddress = Global.DeviceUID;
        l.operatingSystem = SystemInfo.operatingSystem;
        l.platform = (int)Global.Platform;
        l.processorCount = SystemInfo.processorCount;
        l.processorType = SystemInfo.processorType;
        l.serverId = LoginController.Instance._curLoginServer._id;


        Stream m = new MemoryStream();
        Serializer.Serialize(m, l);
        m.Seek(0, SeekOrigin.Begin);
        // The log line includes only uuid and serverId, so the token and sign are not written to
        // the report.
        PGLogReport.Instance.Log("CMD_LOGIN Send : uuid=" + l.uuid + ", serverId=" + l.serverId);
        getGame().Send(1003, m); 
    }
    #endregion 
    #region 发送创建角色
    /// <summary>
    /// 创建角色
    /// </summary>
    /// <param name="name">玩家名</param>
    /// <param name="icon">玩家头像</param>
    public void sendCreateRole(string name, int icon)
    {
        // Sends command 1001 with the nickname and icon id exactly as given. Nothing here checks
        // name length, emptiness or icon range, so any rejection has to come back from the server.
        CreateRoleRequest cr = new CreateRoleRequest();

        cr.nickName = name;
        cr.roleIconId = icon;

        Stream m = new MemoryStream();
        Serializer.Serialize(m, cr);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(1001, m); 
    }
    #endregion
    #endregion

    #region BySerial 请求副本数据
    /// <summary>
    /// 请求副本数据
    /// </summary>
    public void SendAllCommonInstance(bool doWaiting = true)
    {
        // This request has no fields; command id 5001 alone says what is wanted. doWaiting is
        // passed through as Send's third argument, and it defaults to true when the caller omits
        // it.
        AllCommonInstanceRequest a = new AllCommonInstanceRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, a);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(5001, m, doWaiting);
    }
    /// <summary>
    /// 请求精英副本数据
    /// </summary>
    public void SendAllEliteInstance(bool doWaiting = true)
    {
        // Same shape as SendAllCommonInstance, but on 5002 with AllEliteInstanceRequest; doWaiting
        // is forwarded in the same way.
        AllEliteInstanceRequest a = new AllEliteInstanceRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, a);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(5002, m, doWaiting);
    }
    /// <summary>
    /// 请求购买精英副本次数
    /// </summary>
    public void SendRequestEliteBuyCount(int stageId)
    {
        // stageId names the stage whose elite count is bought. It goes out on 5006 through the
        // two-argument Send, so the waiting choice is left to Send's own handling.
        EliteInstanceCountBuyRequest e = new EliteInstanceCountBuyRequest();
        e.stageId = stageId;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, e);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(5006, m);
    }
    #endregion

    #region 卡牌
    /// <summary>
    /// 请求获取一个武将
    /// </summary>
    public void SendGetOneCard(long id)
    {
        // Sends 3002 for a single officer. The id is a long here, as in SendUpQuality, whereas
        // SendCardCompose takes an int.
        OneCardRequest o = new OneCardRequest();
        o.officerId = id;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, o);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(3002, m);
    }
    public void SendUpQuality(long id)
    {
        // Sends 3008 for the officer with this id. The client does not check that the officer
        // exists or can be upgraded.
        UpQualityRequest q = new UpQualityRequest();
        q.officerId = id;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, q);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(3008, m);
    }
    /// <summary>
    /// 合成卡牌
    /// </summary>
    public void SendCardCompose(int id)
    {
        // The int argument goes into officerChipId, so callers pass a chip id here, not an officer
        // id.
        OfficerComposeRequest o = new OfficerComposeRequest();
        o.officerChipId = id;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, o);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(3009, m);

    }
    #endregion


    #region BySerial 兵种
    /// <summary>
    /// 请求兵种列表
    /// </summary>
    public void SendAllTechnology(bool doWaiting = true)
    {
        // Requests the army list on 6001 with an empty request and forwards doWaiting to Send.
        ShowArmysRequest a = new ShowArmysRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, a);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(6001, m, doWaiting);
    }
    /// <summary>
    /// 请求强化兵种
    /// </summary>
    public void SendTechStrengthen(int  armyType,int partType)
    {
        ArmyStrengthenRequest a = new ArmyStrengthenRequest();
        // The int arguments are cast directly to ArmyType and PartType. C# enum casts accept any
        // int, so no range check happens on the client side.
        a.armyType = (ArmyType)armyType;
        a.partType = (PartType)partType;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, a);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(6002, m);
    }
    /// <summary>
    /// 请求升级兵种
    /// </summary>
    public void SendTechUpgrade(int armyType)
    {
        ArmyUpGradeRequest a = new ArmyUpGradeRequest();
        // Only the army type is sent on 6003; unlike SendTechStrengthen, there is no part type.
        a.armyType = (ArmyType)armyType;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, a);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(6003, m);
    }
    /// <summary>
    /// 请求钻石重置
    /// </summary>
    public void SendTechResetDiamond()
    {
        // The request carries no fields; command 6005 alone names the diamond reset.
        ResetByDiamondRequest a = new ResetByDiamondRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, a);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(6005, m);
    }
    #endregion

    #region 封地相关
    public void SendAllFief()
    {
        // Asks for the city list on 7001. The fief methods below address a city by the fiefId
        // their caller passes, which is stored as cityId.
        ShowCitysRequest r = new ShowCitysRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, r);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(7001, m);
    }
    /// <summary>
    /// 请求播种
    /// </summary>
    public void SendSowSeed(int fiefId, int seedId)
    {
        // Both ids go out on 7003 as given: fiefId as cityId and seedId as seedItemId.
        CityPlantRequest p = new CityPlantRequest();
        p.cityId = fiefId;
        p.seedItemId = seedId;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, p);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(7003, m);
    }
    /// <summary>
    /// 请求收割
    /// </summary>
    public void SendClearSeed(int fiefId)
    {
        CityClearRequest c = new CityClearRequest();
        c.cityId = fiefId;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, c);
        m.Seek(0, SeekOrigin.Begin);
        // Unlike its neighbouring fief requests, this one passes false as Send's third argument.
        getGame().Send(7004, m,false);
    }
    /// <summary>
    /// 请求领取
    /// </summary>
    public void SendGainFief(int fiefId)
    {
        CityGainRequest g = new CityGainRequest();
        // Sends 7005 for the city whose output is collected.
        g.cityId = fiefId;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, g);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(7005, m);
    }
    /// <summary>
    /// 封地设置武将
    /// </summary>
    public void SendFiefGeneral(int cityId, long gId)
    {
    }
    #endregion

    #region BySerial 武将列表
    /// <summary>
    /// 请求武将列表
    /// </summary>
    public void SendFamousAll()
    {
        // Empty request on 3012 for the full list.
        FamousAllRequest f = new FamousAllRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, f);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(3012, m);
    }
    #endregion

    #region BySerial 征讨
    /// <summary>
    /// 请求征讨
    /// </summary>
    public void SendFiefSearch()
    {
        // Empty request on 7006; no target is chosen on the client side.
        CitySearchRequest s = new CitySearchRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, s);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(7006, m);
    }
    #endregion

    #region BySerial 监控记录
    /// <summary>
    /// 请求监控记录
    /// </summary>
    public void SendFiefRecord()
    {
        // Empty request on 7007 for the defense record list.
        DefenseInfoListRequest d = new DefenseInfoListRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, d);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(7007, m);
    }
    #endregion

    #region BySerial 强化装备
    /// <summary>
    ///用装备强化装备
    /// </summary>
    public void SendEquipUpgradeByEquip(long equipId, long eatEquipId)
    {
        // Both ids go out on 4004 in the fields equipId and eatEquipId, so swapping the arguments
        // swaps the two roles.
        EquipUpGradeByEquipRequest e = new EquipUpGradeByEquipRequest();
        e.equipId = equipId;
        e.eatEquipId = eatEquipId;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, e);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(4004, m);
    }
    /// <summary>
    /// 用秘籍强化装备
    /// </summary>
    public void SendEquipUpgradeByBook(long equipId, int  eatItemId,int count)
    {
        // The item id and count go on 4005. count fills eatItemCount without a check, so zero or a
        // negative value is sent as is.
        EquipUpGradeByItemRequest e = new EquipUpGradeByItemRequest();
        e.equipId = equipId;
        e.eatItemId = eatItemId;
        e.eatItemCount = count;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, e);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(4005, m);
    }
    #endregion

    #region BySerial 获取邮箱所有列表信息
    /// <summary>
    ///请求邮箱列表
    /// </summary>
    public void SendRequestMailAll()
    {
        // Empty request on 10001 for the whole mail list.
        showAllEmailListRequest emailListRequest = new showAllEmailListRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, emailListRequest);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(10001, m);
    }
    #endregion



    #region BySerial 黑市相关协议
    public void SendRequestStoreCheckState(StoreType st)
    {
        // The StoreType value is sent unchanged on 11005, with false as Send's third argument.
        BlackStoreStateRequest r=new BlackStoreStateRequest();
        r.st=st;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, r);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(11005, m,false);
    }
    #endregion


    #region BySerial 竞技战报
    /// <summary>
    /// 请求竞技战报详细信息
    /// </summary>
    public void SendArenaRecord()
    {
        // Empty request on 9005 for arena battle records.
        ShowArenaRecordRequest sar = new ShowArenaRecordRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, sar);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(9005, m);
    }
    #endregion

    #region BySerial 竞技
    /// <summary>
    /// 发起竞技的战斗
    /// </summary>

    public void SendArenaFight(int rank)
    {
        // The rank is sent on 9003 as rankOrder, so callers pass a rank position rather than a
        // role id.
        FightArenaStartRequest fa = new FightArenaStartRequest();
        fa.rankOrder = rank;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, fa);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(9003, m);
    }

    public void SendPvpTestFight(long roleId) {
        // Sends 2032 with the target role's id, using FightImageStartRequest instead of the arena
        // request.
        FightImageStartRequest fa = new FightImageStartRequest();
        fa.targetRoleId = roleId;
        Debuger.Log("aaaaaaaa    "+roleId);
        Stream m = new MemoryStream();
        Serializer.Serialize(m, fa);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(2032, m);
    }

    #endregion

    #region 天梯
    /// <summary>
    /// 天梯匹配请求
    /// </summary>
    public void SendSkyLadderSearch()
    {
        // Starts matching on 9010 with true as Send's third argument.
        MatchingRequest m = new MatchingRequest();
        Stream s = new MemoryStream();
        Serializer.Serialize(s, m);
        s.Seek(0, SeekOrigin.Begin);
        getGame().Send(9010, s,true);
    }

    /// <summary>
    /// 天梯匹配取消请求
    /// </summary>
    public void SendSkyLadderSearchCancel()
    {
        // Sends MatchingEndRequest on 9011 with true. SendSkyLadderCancel sends the same request
        // on the same command with false, so the two cancel paths differ only in that argument.
        MatchingEndRequest m = new MatchingEndRequest();
        Stream s = new MemoryStream();
        Serializer.Serialize(s, m);
        s.Seek(0, SeekOrigin.Begin);
        getGame().Send(9011, s, true);
    }

    /// <summary>
    /// 请示pvp Ready确认请求
    /// </summary>
    public void SendPvpReady()
    {
        // Goes through SendCenterServer rather than Send, with command 2017 and false.
        // SendPvpLoadFinish uses the same route.
        PVPReadyRequest r = new PVPReadyRequest();
        Stream s = new MemoryStream();
        Serializer.Serialize(s, r);
        s.Seek(0, SeekOrigin.Begin);
        getGame().SendCenterServer(2017, s, false);
    }

    /// <summary>
    /// 取消服务器返回匹配消息后,玩家不进入PVP
    /// 取消天梯匹配请求
    /// </summary>
    public void SendSkyLadderCancel()
    {
        // Used after the server has reported a match that the player then declines. It sends the
        // same 9011 message as a search cancel, but with false as the third argument.
        MatchingEndRequest m = new MatchingEndRequest();
        Stream s = new MemoryStream();
        Serializer.Serialize(s, m);
        s.Seek(0, SeekOrigin.Begin);
        getGame().Send(9011, s, false);
    }

    /// <summary>
    /// 初始化天梯信息
    /// </summary>
    public void SendSkyLadderInit()
    {
        // Empty request on 9014 to fetch the ladder's starting data.
        SkyLadderInitRequest sli = new SkyLadderInitRequest();
        Stream s = new MemoryStream();
        Serializer.Serialize(s, sli);
        s.Seek(0, SeekOrigin.Begin);
        getGame().Send(9014, s);
    }

    /// <summary>
    /// 请求天梯排名(战力榜)
    /// </summary>
    public void SendSkyLadderRank()
    {
        // Empty request on 9013.
        SkyLadderRankRequest skyLadderRankRequest = new SkyLadderRankRequest();
        Stream s = new MemoryStream();
        Serializer.Serialize(s, skyLadderRankRequest);
        s.Seek(0, SeekOrigin.Begin);
        getGame().Send(9013, s);
    }

    /// <summary>
    /// 请求天梯排名(跨服排名)
    /// </summary>
    public void SendSkyLadderRankLocal()
    {
        // Empty request on 9018, a separate command from the 9013 ranking above.
        SkyLadderRankLocalRequest skyLadderRankLocalRequest = new SkyLadderRankLocalRequest();
        Stream s = new MemoryStream();
        Serializer.Serialize(s, skyLadderRankLocalRequest);
        s.Seek(0, SeekOrigin.Begin);
        getGame().Send(9018, s);

    }
    #endregion

    #region 新手引导
    public void SendGuideInit(bool doWaiting = true)
    {
        // The request has no fields set. Before sending on 13001 with doWaiting, its ObjectToXml
        // rendering is written to the report log.
        GuideRequest g = new GuideRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, g);
        m.Seek(0, SeekOrigin.Begin);
        PGLogReport.Instance.Log("GUIDE_INIT Send : " + ObjectToXml(g));
        getGame().Send(13001, m, doWaiting);
    }
    public void SendGuideFinish(int id)
    {
        GuideFinishRequest g = new GuideFinishRequest();
        // The finished guide step id is sent on 13002 as doneId.
        g.doneId = id;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, g);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(13002, m);
    }
    #endregion

    #region 天梯加载确认
    /// <summary>
    /// 加载完成
    /// </summary>
    public void SendPvpLoadFinish()
    {
        // The empty load-finish request goes to SendCenterServer on 2027 with false, matching the
        // route used by SendPvpReady.
        PVPLoadFinishRequest f = new PVPLoadFinishRequest();
        Stream s = new MemoryStream();
        Serializer.Serialize(s, f);
        s.Seek(0, SeekOrigin.Begin);
        getGame().SendCenterServer(2027, s, false);
    }
    #endregion

	#region 公告协议
    public void SendRequestNotice()
    {
        // Empty request on 14001 with false as Send's third argument.
        ShowNoticeInfoRequest n = new ShowNoticeInfoRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, n);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(14001, m,false);
    }
	#endregion
	#region 探索相关
	/// <summary>
	/// client send to server.
	/// </summary>
	public void SendExploreInit(bool doWaiting = true)
	{
		// Empty request on 16001; doWaiting is forwarded and defaults to true.
		ExploreInitRequest r=new ExploreInitRequest();
		Stream m = new MemoryStream();
		Serializer.Serialize(m, r);
		m.Seek(0, SeekOrigin.Begin);
		getGame().Send(16001, m,doWaiting);
	}
	public void SendExploreStart(int  guideId)
	{
		ExploreConfirmRequest r=new ExploreConfirmRequest();
		// The guide id chosen by the caller is sent on 16002 to confirm the start.
		r.guideId=guideId;
		Stream m = new MemoryStream();
		Serializer.Serialize(m, r);
		m.Seek(0, SeekOrigin.Begin);
		getGame().Send(16002, m);
	}
	public void SendExploreChangeGuide()
	{
		// Empty request on 16005.
		ExploreChangeGuideRequest r=new ExploreChangeGuideRequest();
		Stream m = new MemoryStream();
		Serializer.Serialize(m, r);
		m.Seek(0, SeekOrigin.Begin);
		getGame().Send(16005, m);
	}
	public void SendExploreOpenBox(int id)
	{
		ExploreAwardRequest r=new ExploreAwardRequest();
		// The int argument fills stageId on 16008, so callers pass a stage id to open that stage's
		// box.
		r.stageId=id;
		Stream m = new MemoryStream();
		Serializer.Serialize(m, r);
		m.Seek(0, SeekOrigin.Begin);
		getGame().Send(16008, m);
	}

    public void SendExploreReset()
    {
        // Empty request on 16006.
        ExploreResetRequest r = new ExploreResetRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, r);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(16006, m);
    }

    public void SendExploreBuyCount()
    {
        // Empty request on 16009; no count is sent, so the amount bought is left to the server.
        ExploreBuyCountRequest b = new ExploreBuyCountRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, b);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(16009, m);
    }
	#endregion

    #region 聊天屏蔽相关

    /// <summary>
    /// 屏蔽玩家聊天
    /// </summary>
    /// <param name="roleId">屏蔽玩家的ID</param>
    public void SendRequestShieldPlayer(long roleId)
    {
        // Sends 17003 with the role id to shield. SendRequestUnshieldPlayer reverses this on 17004
        // using the same id.
        ScreenChatRequest screenChatRequest = new ScreenChatRequest();
        screenChatRequest.roleId = roleId;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, screenChatRequest);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(17003, m);
    }
    /// <summary>
    /// 解除玩家聊天
    /// </summary>
    /// <param name="roleId">解除玩家的ID</param>
    public void SendRequestUnshieldPlayer(long roleId)
    {
        // Sends 17004 with the role id whose chat shield is removed.
        RemoveScreenChatRequest removeScreenChatRequest = new RemoveScreenChatRequest();
        removeScreenChatRequest.roleId = roleId;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, removeScreenChatRequest);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(17004, m);
    }
    #endregion

    #region 社交协议

    #region 获取社交相关列表
    /// <summary>
    /// 显示好友列表
    /// </summary>
    public void SendRequestContactsList()
    {
        // Empty request on 18001.
        ShowFriendListRequest s = new ShowFriendListRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, s);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(18001, m);
    }

    public void SendRequestContactsWishList()
    {
        // Empty request on 18002 for the wish list.
        ShowFriendWishListRequest s = new ShowFriendWishListRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, s);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(18002, m);
    }

    public void SendRequestContactsRequestList()
    {
        // Empty request on 18004 for pending friend confirmations.
        ShowFriendConfirmListRequest s = new ShowFriendConfirmListRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, s);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(18004, m);
    }

    /// <summary>
    /// 添加好友
    /// </summary>
    /// <param name="roleId">被添加玩家ID</param>
    public void SendRequestContactsAdd(long roleId)
    {
        // The long overload sends addFriendId on 18005, while the string overload sends a nickname
        // on 18013. A numeric id held as a string therefore takes the nickname path through
        // overload resolution.
        AddFriendRequest addFriendRequest = new AddFriendRequest();
        addFriendRequest.addFriendId = roleId;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, addFriendRequest);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(18005, m);
    }

    /// <summary>
    /// 添加好友
    /// </summary>
    /// <param name="nickName">被添加玩家的昵称</param>
    public void SendRequestContactsAdd(string nickName)
    {
        // The nickname is sent as given on 18013, with no trimming or empty check.
        AddFriendByNickNameRequest addFriendRequest = new AddFriendByNickNameRequest();
        addFriendRequest.nickname = nickName;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, addFriendRequest);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(18013, m);
    }

    /// <summary>
    /// 删除好友
    /// </summary>
    /// <param name="roleId">删除好友玩家ID</param>
    public void SendRequestContactsRemove(long roleId)
    {
        // The removed friend's id goes out on 18006 as removedFriendId.
        RemoveFriendRequest l = new RemoveFriendRequest();
        l.removedFriendId = roleId;
        Stream m = new MemoryStream();
        Serializer.Serialize(m, l);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(18006, m);
    }
    #endregion

    #endregion

    #region 公会协议


    /// <summary>
    /// 请求公会市场信息
    /// </summary>
    public void SendRequestPubInfo()
    {
        // Empty request on 3011 with false as Send's third argument.
        ShowPubRequest l = new ShowPubRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, l);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(3011, m, false);
    }

    /// <summary>
    /// 请求战斗初始化
    /// </summary>
    public void SendArenaInit(bool doWaiting = true)
    {
        // Empty request on 9001; doWaiting is forwarded.
        ShowArenaRequest r = new ShowArenaRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, r);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(9001, m,doWaiting);
    }

    /// <summary>
    /// 请求竞技塔队列
    /// </summary>
    public void SendArenaGetFormation(bool doWaiting = true)
    {
        // Empty request on 2030 for the stored arena formation; doWaiting is forwarded.
        ShowArenaFormationRequest r = new ShowArenaFormationRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, r);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(2030, m, doWaiting);
    }
    #endregion

	#region 工会相关

	/// <summary>
	/// 申请区分工会是否存在
	/// </summary>
	public void SendRequestSocietyStateCheck()
	{
		// Empty request on 22026.
		AskSociatyIdRequest r = new AskSociatyIdRequest();
		Stream m = new MemoryStream();
		Serializer.Serialize(m, r);
		m.Seek(0, SeekOrigin.Begin);
		getGame().Send(22026, m);
	}

	/// <summary>
	/// 申请工会信息
	/// </summary>
	public void SendRequestSocietyCheck()
	{
		// Empty request on 22006 for guild details.
		SociatyInitRequest r = new SociatyInitRequest();
		Stream m = new MemoryStream();
		Serializer.Serialize(m, r);
		m.Seek(0, SeekOrigin.Begin);
		getGame().Send(22006, m);
	}

    public void SendRequestCheckSocietyDonate()
    {
        // Empty request on 22028.
        SociatyCheckContributeRequest r=new SociatyCheckContributeRequest();
        Stream m = new MemoryStream();
        Serializer.Serialize(m, r);
        m.Seek(0, SeekOrigin.Begin);
        getGame().Send(22028, m);
    }
	#endregion

	#region FB分享奖励
	public void SendFbShareAward()
	{
		// Empty award request on 32002.
		VietnamFbShareAwardRequest r=new VietnamFbShareAwardRequest();
		Stream m = new MemoryStream();
		Serializer.Serialize(m, r);
		m.Seek(0, SeekOrigin.Begin);
		getGame().Send(32002, m);
	}
	public void SendFbShareSuccess()
	{
		// Reports on 32001 with false as Send's third argument, unlike the award and check
		// requests beside it.
		VietnamFbShareSuccessRequest r=new VietnamFbShareSuccessRequest();
		Stream m = new MemoryStream();
		Serializer.Serialize(m, r);
		m.Seek(0, SeekOrigin.Begin);
		getGame().Send(32001, m,false);
	}
	public void SendFbCheck()
	{
		// Empty check request on 32003.
		VietnamFbCheckRequest r=new VietnamFbCheckRequest();
		Stream m = new MemoryStream();
		Serializer.Serialize(m, r);
		m.Seek(0, SeekOrigin.Begin);
		getGame().Send(32003, m);
	}
	#endregion  

    /// <summary>
    /// Unknown has the value zero, so a field or default(DisConnectType) that was never assigned
    /// reads as Unknown.
    /// </summary>
    public enum DisConnectType
    {
        Unknown = 0,
        Self = 1,
        BeKick = 2,
        BeDisconnect = 3,
    }

    /// <summary>
    /// Default has the value zero, so an unset MySocketType reads as Default rather than
    /// Center_Server.
    /// </summary>
    public enum MySocketType
    {
        Default = 0,
        Center_Server = 1,
    }

    /// <summary>
    /// Handler signature that takes a command id together with its payload as a byte array.
    /// </summary>
    public delegate void OnReceiveDelegate(int cmd, byte[] data);
}

#endregion
