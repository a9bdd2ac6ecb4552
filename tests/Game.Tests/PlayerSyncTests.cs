/*
 * Runs LoadPlayerInfo's login sync against a TestServer that holds one canned answer per request
 * of the chain. AnswerAll registers those answers and LoggedIn brings Game to the post-login state
 * with the static data loaded. Both must run before LoadPlayerInfo.Instance.init. The tests then
 * pump TestServer.RunUntil until the loader's result leaves run. The success test checks the exact
 * order of request numbers and that each answer lands in PlayerInfo. The failure test swaps one
 * answer for an error and checks that the loader stops on it.
 */
using System.Collections.Generic;
using ixteTro;
using UnityEngine;
using Xunit;

// After login, LoadPlayerInfo asks the server for the player's state, one request after the other;
// each answer goes through Game's push handler into PlayerInfo before LoadPlayerInfo asks the next
public class PlayerSyncTests
{
    /// <summary>
    /// Ids shared by the answers and the assertions. GeneralId must name a general the static
    /// tables know, since the success test expects _baseGeneralInfo to be filled for it.
    /// </summary>
    private const int GeneralId = 101;
    private const int ItemId = 7001;
    private const int MainMissionId = 1;
    private const int OtherMissionId = 1;
    private const int CommonInstanceId = 1;
    private const int CommonStageId = 101;
    private const int EliteInstanceId = 1;
    private const int HeroInstanceId = 1;
    private const int TitleId = 1;

    /// <summary>
    /// The success envelope every answer here carries, so the loader treats each step as passed and
    /// moves on.
    /// </summary>
    private static MessageResponse Ok() => CityTests.Ok();

    // an answer for every request of the chain, by the number the client sends it under
    private static void AnswerAll(TestServer server)
    {
        // Registered before any request is sent and keyed by the CMD value cast to int, so each
        // request the chain makes finds its answer already waiting.
        server.Answer((int)CMD.GLOBAL_SETTING, new GlobalSettingResponse { messageResponse = Ok(), CommDoubleEndTime = 123 });
        AllCardsResponse cards = new AllCardsResponse { messageResponse = Ok() };
        // The one officer in the cards answer: id 501, base id GeneralId, level 12. These are the
        // three values read back from the single GeneralInfo.
        cards.officerList.Add(new OfficerInfo { officerId = 501, dataId = GeneralId, level = 12, position = 1, state = OfficerState.BATTLE });
        server.Answer((int)CMD.CMD_ALL_CARDS, cards);
        server.Answer((int)CMD.CMD_GET_TEAM, new ShowTeamUnitsResponse { messageResponse = Ok() });
        BagItemsResponse bag = new BagItemsResponse { messageResponse = Ok() };
        bag.itemInfoList.Add(new ItemInfo { itemDataId = ItemId, num = 5 });
        server.Answer((int)CMD.CMD_ALL_ITEMS, bag);
        server.Answer((int)CMD.MAIN_MISSION, new MainMissionResponse { messageResponse = Ok(), currentMissionId = MainMissionId });
        OtherMissionResponse other = new OtherMissionResponse { messageResponse = Ok() };
        other.OtherMissionInfos.Add(new OtherMissionInfo { missionId = OtherMissionId, progress = 2 });
        server.Answer((int)CMD.GET_ALL_OTHER_MISSION, other);
        AllCommonInstanceResponse common = new AllCommonInstanceResponse { messageResponse = Ok() };
        InstanceInfo instance = new InstanceInfo { instanceId = CommonInstanceId, commonAward = true };
        // Star 3 on stage CommonStageId is what GetStage on the first common instance must return
        // after the sync.
        instance.stageInfos.Add(new StageInfo { stageId = CommonStageId, star = 3, currentCount = 1 });
        common.commonInstanceInfo.Add(instance);
        server.Answer((int)CMD.CMD_ALL_COMMON_INSTANCE, common);
        server.Answer((int)CMD.CMD_ALL_ELITE_INSTANCE, new AllEliteInstanceResponse { messageResponse = Ok() });
        AllHeroInstanceResponse hero = new AllHeroInstanceResponse { messageResponse = Ok() };
        hero.heroInstanceInfos.Add(new HeroInstanceInfo { heroInstanceId = HeroInstanceId, currentCount = 2 });
        server.Answer((int)CMD.CMD_HERO_INSTANCE, hero);
        // The pike level of 2 differs from archer and cavalry at 1, so a mix-up of the three shows
        // in the _pikeInfo assertion.
        server.Answer((int)CMD.CMD_ALL_TECHNOLOGY, new ShowArmysResponse
        {
            messageResponse = Ok(), pikeInfo = new ArmyInfo { armyLevel = 2 }, archerInfo = new ArmyInfo { armyLevel = 1 }, cavalryInfo = new ArmyInfo { armyLevel = 1 }
        });
        server.Answer((int)CMD.ARENA_INIT, new ShowArenaResponse { messageResponse = Ok(), rankOrder = 321 });
        server.Answer((int)CMD.ARENA_FORMATION_GET, new ShowArenaFormationResponse { messageResponse = Ok(), formation = new Formation() });
        // chargeTotal 648 is expected back as _myChargeMoney. The tiers are added 100 first, then
        // 6, and the test expects the 6 tier as _firstChargeSmallBox.
        ActivityFirstChargeCheckResponse charge = new ActivityFirstChargeCheckResponse { messageResponse = Ok(), chargeTotal = 648 };
        charge.chargeInfos.Add(new ActivityFirstChargeInfo { needMoney = 100 });
        charge.chargeInfos.Add(new ActivityFirstChargeInfo { needMoney = 6 });
        server.Answer((int)CMD.ACTIVITY_FIRST_CHARGE_INIT, charge);
        server.Answer((int)CMD.ACTIVITY_CHECK, new ActivityAllResponse { messageResponse = Ok() });
        TitleHavesResponse titles = new TitleHavesResponse { messageResponse = Ok() };
        titles.titleIds.Add(TitleId);
        server.Answer((int)CMD.TITLE_HAVES, titles);
        AchievementHavesResponse achievements = new AchievementHavesResponse { messageResponse = Ok() };
        achievements.achievementInfos.Add(new AchievementInfo { achievementID = 7, process = 3 });
        server.Answer((int)CMD.ACHIEVEMENT_HAVES, achievements);
        // Both society answers use id 9. The name and id asserted later come from the
        // SOCIETY_CHECK answer.
        server.Answer((int)CMD.SOCIETY_STATE_CHECK, new AskSociatyIdResponse { messageResponse = Ok(), sociatyId = 9 });
        server.Answer((int)CMD.SOCIETY_CHECK, new SociatyInitResponse { messageResponse = Ok(), id = 9, name = "Wei" });
        server.Answer((int)CMD.SOCIETY_TECH_CHECK, new SociatyTechCheckResponse { messageResponse = Ok() });
        server.Answer((int)CMD.PYRAMID_BIND_STATE, new PyramidBindStateResponse { messageResponse = Ok(), binded = true });
        server.Answer((int)CMD.ARENA_FIRST_PLAYER, new ArenaFirstPlayerResponse { messageResponse = Ok(), roleInfo = new RoleCardInfo { roleId = 3, roleName = "First" } });
        // Answered by its raw number rather than a CMD member. It is also the last number in the
        // expected request order.
        server.Answer(17001, new ShowScreenChatsResponse { messageResponse = Ok() });
    }

    // logged in (1003 made the player, 1002 gave the level) and the static data loaded, as LoginController.LoadResource does
    private static Game LoggedIn(TestServer server, int level)
    {
        // Connects the server, then sets role id 77 and creates PlayerInfo for that same id, so
        // the sync fills the object the tests read through game._playerInfo.
        server.Connect();
        Game game = Game.getGame();
        game._roleID = 77;
        game.CreatePlayerInfo(77);
        // Set directly, with no login answer; both tests pass 20.
        game._playerInfo._level = level;
        LoadStaticRes.Instance.Init();
        // The wait ends on any result other than run, so a failed static load also stops it. The
        // next line then fails the test instead of hanging.
        TestServer.RunUntil(() => LoadStaticRes.Instance.result != LoadStaticRes.Result.run);
        Assert.Equal(LoadStaticRes.Result.success, LoadStaticRes.Instance.result);
        return game;
    }

    [Fact]
    public void LoadPlayerInfoFillsPlayerInfoFromTheAnswers()
    {
        GameWorld.Reset();
        using TestServer server = new TestServer();
        AnswerAll(server);
        Game game = LoggedIn(server, 20);

        // init starts the chain; from here each answer must be handled before the next request
        // goes out.
        LoadPlayerInfo.Instance.init();
        TestServer.RunUntil(() => LoadPlayerInfo.Instance.result != LoadPlayerInfo.Result.run);

        Assert.Equal(LoadPlayerInfo.Result.success, LoadPlayerInfo.Instance.result);
        // 22 numbers, matching the 22 answers AnswerAll registers. Joining and comparing the whole
        // list makes a missing, extra or reordered request fail the test.
        Assert.Equal("30000,3001,3003,4001,8002,8004,5001,5002,5003,6001,9001,2030,23001,23003,24001,25001,22026,22006,22056,31004,9020,17001",
            string.Join(",", server.RequestCmds()));
        PlayerInfo info = game._playerInfo;
        // Assert.Single fails unless the sync produced exactly one general, the single officer of
        // the cards answer.
        GeneralInfo general = Assert.Single(info._generalList);
        Assert.Equal((501L, GeneralId, 12), (general._gID, general._baseGeneralID, general.Lv));
        Assert.NotNull(general._baseGeneralInfo);
        Assert.Equal(5, info.GetCItemInfoByItemId(ItemId)._count);
        Assert.Equal(MainMissionId, info._mainMissionInfo._baseData._id);
        // Progress 2 comes from the one OtherMissionInfo in the answer.
        Assert.Equal(2, Assert.Single(info._otherMissionList)._progress);
        Assert.Equal(3, info._commonInstanceList[0].GetStage(CommonStageId)._star);
        Assert.Equal(2, Assert.Single(info._heroInstance._heroInstanceList).currentCount);
        Assert.Equal(648, info._activityInfo._myChargeMoney);
        Assert.Equal(6, info._activityInfo._firstChargeSmallBox.needMoney);
        Assert.Equal(2, info._tech._pikeInfo._level);
        Assert.Equal(321, info._arenaRank);
        Assert.Equal(3, Assert.Single(info._achievementMissionList)._progress);
        Assert.Equal((9L, "Wei"), (info._societyInfo._baseInfo._id, info._societyInfo._baseInfo._name));
        Assert.True(info._pyramid._bindState);
        Assert.Equal("First", info._arenaFirstPlayerInfo.roleName);
        Assert.Equal(123, info._globalSetting._commDoubleEndTime);
    }

    [Fact]
    public void AnAnswerWithAnErrorStopsTheSyncWithItsMessage()
    {
        GameWorld.Reset();
        using TestServer server = new TestServer();
        AnswerAll(server);
        // The answer AnswerAll set for MAIN_MISSION is dropped first, so the failing one below is
        // the one the server gives.
        server.ClearAnswer((int)CMD.MAIN_MISSION);
        // A state of 1 with a message, in place of Ok(), is what the loader must take as an error.
        server.Answer((int)CMD.MAIN_MISSION, new MainMissionResponse { messageResponse = new MessageResponse { state = 1, msg = "mission data broken" } });
        LoggedIn(server, 20);

        LoadPlayerInfo.Instance.init();
        TestServer.RunUntil(() => LoadPlayerInfo.Instance.result != LoadPlayerInfo.Result.run);

        // The loader ends in error, keeps the server's msg unchanged as ErrorMessage and leaves
        // State on the step that failed.
        Assert.Equal(LoadPlayerInfo.Result.error, LoadPlayerInfo.Instance.result);
        Assert.Equal("mission data broken", LoadPlayerInfo.Instance.ErrorMessage);
        Assert.Equal(LoadPlayerInfo.LoadDynamicState.SYNC_MISSION_MAIN, LoadPlayerInfo.Instance.State);
        // Five more frames give the chain time to send further requests if it went on. 8004 comes
        // right after 8002 in the success order, so its absence shows the sync stopped there.
        GameWorld.RunFrames(5);
        Assert.DoesNotContain(8004, server.RequestCmds());   // nothing more is asked
    }
}
