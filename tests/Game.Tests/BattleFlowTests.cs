using System;
using System.Collections.Generic;
using System.IO;
using ixteTro;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The battle's way in and out: the first (tutorial) battle with its prelude, talks and skip, the guides,
// the formation page that starts a stage fight, and the result panels
public class BattleFlowTests : IDisposable
{
    /// <summary>
    /// Every panel path in these tests is relative to the 2D UI root's center anchor; Find and the
    /// "#2" cell lookup both prefix it.
    /// </summary>
    const string CENTER = "UIRoot_2D(Clone)/Camera/Anchor_Center/";

    readonly TestServer _server = new TestServer();

    public void Dispose()
    {
        _server.Dispose();
    }

    // a new player's first fight: the prelude (skipped), the opening talk (clicked through), the story
    // skip to the end, the first general's card, the random name; the guide is reported done (13002) and the city loads
    [Fact]
    public void FirstBattleRunsPreludeAndTalkThenSkipShowsCardNameAndReportsTheGuide()
    {
        // The name panel's confirm sends the rename, so its answer must be set up before the flow
        // starts.
        _server.Answer((int)CMD.CMD_ROLE_MODIFY_USERNAME, new RoleChangeNickNameResponse { messageResponse = CityTests.Ok() });
        // No guides are passed as done, so the first-battle guide is the one that runs.
        LogIn(1);
        // Officer data 101 is the general shown on the card after the skip.
        Game.getGame()._playerInfo.AddPlayerOfficer(new OfficerInfo { officerId = 1, dataId = 101, level = 1, position = 1 });
        // The family and name tables are needed for the random name the name panel offers.
        Game.getGame()._wsFamilyInfocontainer = WSFamilyInfoContainer.LoadData(Resources.Load("package_Name/p_family") as TextAsset);
        Game.getGame()._wsNameInfoContainer = WSNameInfoContainer.LoadData(Resources.Load("package_Name/p_name") as TextAsset);

        Game.LoadLevel("Battle");
        TestServer.RunUntil(() => Find("UI_Skip_Panel(Clone)/BtnSkip") is GameObject b && b.activeInHierarchy);
        // The first battle runs under BattleManageGuide; the normal BattleManage must not exist
        // alongside it.
        Assert.NotNull(Object.FindObjectOfType<BattleManageGuide>());
        Assert.Null(Object.FindObjectOfType<BattleManage>());

        Click("UI_Skip_Panel(Clone)/BtnSkip");
        TestServer.RunUntil(() => Find("UITalkPanel(Clone)/Text") != null, 15000);
        Assert.Equal("The rebels are coming. To arms!", Find("UITalkPanel(Clone)/Text").GetComponent<UILabel>().text);
        Click("UITalkPanel(Clone)/Background");
        // Waits for the talk panel to be gone as well, so the story skip is pressed only after the
        // talk has closed.
        TestServer.RunUntil(() => Find("UITalkPanel(Clone)") == null && Find("UI_Skip_Panel(Clone)/BtnSkipStory") is GameObject b && b.activeInHierarchy);

        Click("UI_Skip_Panel(Clone)/BtnSkipStory");
        TestServer.RunUntil(() => Find("UICardShowPanel(Clone)") != null);
        // The card's title is the localized prefix followed by the general's name.
        Assert.Equal(Language.Get("获得") + "Zhao Yun", Find("UICardShowPanel(Clone)/Title").GetComponent<UILabel>().text);
        Click("UICardShowPanel(Clone)/BtnClose");
        TestServer.RunUntil(() => Find("UIModifyNamePanel(Clone)/Window/BtnSure") != null);
        Click("UIModifyNamePanel(Clone)/Window/BtnSure");

        TestServer.RunUntil(() => Object.FindObjectOfType<RPGManage>() != null, 15000);
        // 26001 is the same guide id the other tests give InitGuide for a finished first battle.
        Assert.Equal(26001, _server.Request<GuideFinishRequest>(13002).doneId);
        Assert.True(Game.getGame()._playerInfo._guideManage.IsFirstBattleFinish());
        Assert.Empty(Engine.Exceptions);
    }

    // a stage with a prelude (p_prelude, stage 101) shows it once before its detail; the main mission's stage
    // (mission 1, 8002) shows the mission's talks: before the formation, at the fight's start and after it is won, when
    // the talk's end is reported (8001) and the result shows
    [Fact]
    public void StagePreludeShowsOnceAndTheMainMissionsStageShowsItsTalksThenReportsTheEnd()
    {
        FightStartResponse fight = new FightStartResponse { messageResponse = CityTests.Ok(), timeLimit = 90 };
        Fighters(fight.fightUnits, fight.targetFightUnits);
        _server.Answer((int)CMD.CMD_PVE_START, fight);
        BuffStartResponse death = new BuffStartResponse { isOver = true };
        death.killInfos.Add(new killInfo { officerId = 11, targetOfficerId = 21 });
        // The buff push carries the kill of enemy 21 by officer 11 and isOver, which ends the
        // fight so the mission's win talk can play.
        _server.Answer((int)CMD.CMD_FIGHT_INFO_CHANGE, death, (int)CMD.CMD_BUFF_START);
        _server.Answer((int)CMD.CMD_FIGHT_INFO_CHANGE, new FightEndResponse { isVictory = true, star = 3, dropResults = new DropResult() }, (int)CMD.CMD_FIGHT_END);
        _server.Answer((int)CMD.MAIN_MISSION_TALK_FINISH, new MainMissionTalkFinishResponse { messageResponse = CityTests.Ok(), nextMissionId = 2 });
        CityWithGeneral();
        CityTests.Receive(CMD.MAIN_MISSION, new MainMissionResponse { messageResponse = CityTests.Ok(), currentMissionId = 1 });
        // Stamina is set so the stage can be entered.
        Game.getGame()._playerInfo._dailyStrength = 30;

        Click("UI_RPG_Main(Clone)/BtnTask");
        GameWorld.RunFrames(3);
        const string STAGE = "UI_Task_Map(Clone)/Table/Scroll/Grid/cell0/UI_Task_Map_Chapter1(Clone)/Stage1";
        Click(STAGE);
        UILabel prelude = Find("UIPreludePanel(Clone)/Content").GetComponent<UILabel>();
        // The text grows one letter at a time, so more than three letters shows the typing has
        // started without waiting for the whole line.
        GameWorld.RunUntil(() => prelude.text.Length > 3, 60);     // typed a letter at a time
        // xUnit takes the expected start first, so this checks that the part typed so far is a
        // prefix of the full prelude line, not the other way round.
        Assert.StartsWith(prelude.text, "The Yellow Turbans rise across the land. A village near Zhuo is the first to burn.");
        Assert.Null(Find("UI_Task_Detail(Clone)"));
        Click("UIPreludePanel(Clone)/BtnSkip");
        GameWorld.RunUntil(() => Find("UI_Task_Detail(Clone)") != null && Find("UIPreludePanel(Clone)") == null, 60);
        Click("UI_Task_Detail(Clone)/Window/BtnClose");
        GameWorld.RunFrames(2);
        // A second visit to the same stage must go straight to the detail: the prelude shows only
        // once.
        Click(STAGE);
        GameWorld.RunFrames(2);
        Assert.Null(Find("UIPreludePanel(Clone)"));

        Click("UI_Task_Detail(Clone)/Window/BtnStart");
        TestServer.RunUntil(() => Find("UITalkPanel(Clone)/Text") != null);
        Assert.Equal("Raiders at the village. Form up!", Find("UITalkPanel(Clone)/Text").GetComponent<UILabel>().text);
        Click("UITalkPanel(Clone)/Background");
        TestServer.RunUntil(() => Find("UIFormationOperatePanel(Clone)/BtnStart") is GameObject b && b.activeInHierarchy);
        Click("UIFormationOperatePanel(Clone)/BtnStart");
        TestServer.RunUntil(() => Find("UITalkPanel(Clone)/Text") is GameObject t && t.GetComponent<UILabel>().text == "Drive them out!", 15000);
        Click("UITalkPanel(Clone)/Background");
        TestServer.RunUntil(() => Find("UITalkPanel(Clone)/Text") is GameObject t && t.GetComponent<UILabel>().text == "The raiders flee. On to their camp.", 20000);
        // The talk's end is not reported while the last talk is still open; it is only sent once
        // that talk is clicked away.
        Assert.DoesNotContain((int)CMD.MAIN_MISSION_TALK_FINISH, _server.RequestCmds());
        Click("UITalkPanel(Clone)/Background");
        // Both the win panel and the mission's finished flag are awaited, as the report's answer
        // arrives separately from the result panel.
        TestServer.RunUntil(() => Find("UI_Battle_Result_Win(Clone)") != null && Game.getGame()._playerInfo._mainMissionInfo._isFinish);
        Assert.Equal(1, _server.Request<MainMissionTalkFinishRequest>((int)CMD.MAIN_MISSION_TALK_FINISH).missionId);
        Assert.Empty(Engine.Exceptions);
    }

    // once the first battle and the stage guide are done and the elite stages open (level 8), a player with no
    // elite star yet is pointed at the elite button by the non-forced guide, which goes once the button is pressed
    [Fact]
    public void StageMapPointsAtTheEliteButtonOnceEliteStagesOpen()
    {
        CityTests.EnterCity(8);
        PGGuideManage guides = Game.getGame()._playerInfo._guideManage;
        guides.InitGuide(new List<int> { 26001, 35001 });
        guides.RefreshGuide();

        Click("UI_RPG_Main(Clone)/BtnTask");
        GameWorld.RunFrames(3);
        GameObject guide = UIGuideNoForceManage._instance;
        // The failure message carries any caught exceptions, as a missing guide is usually caused
        // by one.
        Assert.True(guide != null && guide.activeInHierarchy, "no guide " + string.Join(" | ", Engine.Exceptions));
        // The non-forced guide hangs under the elite button itself, and shows no talk beside it.
        Assert.Equal(Find("UI_Task_Map(Clone)/BtnElite").transform, guide.transform.parent);
        Assert.False(guide.GetComponent<UI_Guide_No_Force_Panel>()._talkLeftUI.activeSelf);

        Click("UI_Task_Map(Clone)/BtnElite");
        GameWorld.RunFrames(2);
        // Pressing the pointed button removes the guide.
        Assert.Null(UIGuideNoForceManage._instance);
        Assert.Empty(Engine.Exceptions);
    }

    // a forced stage guide (STAGE_2, after the first stage is won) masks the stage map and lifts the second stage
    // above the mask once the chapter is built
    [Fact]
    public void StageMapForcedGuideLiftsTheNextStageAboveTheMask()
    {
        CityTests.EnterCity(4);
        PGGuideManage guides = Game.getGame()._playerInfo._guideManage;
        guides.InitGuide(new List<int> { 26001 });
        guides.RefreshGuide();
        // Precondition: with only 26001 done, STAGE_2 is the current guide.
        Assert.True(guides.CheckCurGuide(WSGuideType.STAGE_2));

        Click("UI_RPG_Main(Clone)/BtnTask");
        GameWorld.RunFrames(3);
        Assert.Empty(Engine.Exceptions);
        GameObject guide = UIGuideNewManage._instance;
        Assert.True(guide != null && guide.activeInHierarchy, "no forced guide");
        // The second stage is moved under the guide panel, which is what puts it above the mask.
        Assert.Equal(guide.transform, Find("UI_Guide_New_Panel(Clone)/Stage2").transform.parent);
    }

    // a stage fight from the city goes through the formation page: it shows the formation the server keeps (2001),
    // "start" saves it (2002) and then asks to fight the stage (2003); the answer's units make the battle, which loads
    [Fact]
    public void FormationPageSavesTheFormationThenStartsTheStageFightWithTheServersUnits()
    {
        FightStartResponse fight = new FightStartResponse { messageResponse = CityTests.Ok(), timeLimit = 90 };
        Fighters(fight.fightUnits, fight.targetFightUnits);
        _server.Answer((int)CMD.CMD_PVE_START, fight);
        RPGManage city = CityWithGeneral();

        // as the stage map's "fight" does (UITaskMap.StartBattle)
        PGStageInfo stage = Game.getGame()._playerInfo.GetCommonStage(101);
        Game.getGame()._battleInfo = new BattleInfo { _type = BattleType.PVE_NORMAL, _stageId = 101, _isLeft = true, _stageType = StageType.commonStage, _battleSceneId = stage._baseInfo._sceneID };
        FightThroughFormation(city, stage._baseInfo._unitList);

        TeamUnit saved = _server.Request<SetUpFormationRequest>((int)CMD.CMD_SAVE_FORMATION).formation.teamUnits[0];
        // The saved formation is the kept one: officer 11 at (1, 2).
        Assert.Equal((11L, 1f, 2f), (saved.officerId, saved.position.x, saved.position.y));
        Assert.Equal(101, _server.Request<FightStartRequest>((int)CMD.CMD_PVE_START).stageId);
        List<int> cmds = _server.RequestCmds();
        // The formation has to be saved before the fight is asked for.
        Assert.True(cmds.IndexOf((int)CMD.CMD_SAVE_FORMATION) < cmds.IndexOf((int)CMD.CMD_PVE_START));
        BattleInfo battle = Game.getGame()._battleInfo;
        // The battle takes the units from the server's answer (101 and npc 9001) and its time
        // limit, not the stage's own unit list.
        Assert.Equal((101, 9001, 90), (battle._selfUnitList[0]._dataId, battle._enemyUnitList[0]._dataId, battle._timeLimit));
        Assert.Empty(Engine.Exceptions);
    }

    // on the stage map's elite side a stage opens its detail (name, attempts left of the stage's limit, the chapter's
    // stamina, the enemies and drops beside it); "fight" closes both and the formation's "start" asks for that elite stage;
    // the map the player comes back to after a three-star win shows the stars
    [Fact]
    public void EliteStageDetailShowsAttemptsAndEnemiesAndFightGoesThroughTheFormationBackToTheMapsNewStars()
    {
        FightStartResponse start = new FightStartResponse { messageResponse = CityTests.Ok(), timeLimit = 90 };
        Fighters(start.fightUnits, start.targetFightUnits);
        _server.Answer((int)CMD.CMD_PVE_START, start);
        _server.Answer((int)CMD.CMD_FIGHT_INFO_CHANGE, new FightEndResponse { isVictory = true, star = 3, dropResults = new DropResult() }, (int)CMD.CMD_FIGHT_END);
        OpenEliteStageDetail(0);
        const string BOX = "UI_Task_Map(Clone)/Table/Scroll/Grid/cell0/UI_Task_Map_Chapter1(Clone)/Box/Star";
        // No stars are won in the chapter before the fight; the same box reads 3/9 after the
        // three-star win.
        Assert.Equal("0/9", Find(BOX).GetComponent<UILabel>().text);
        string[] texts = Array.ConvertAll(new[] { "Title", "Count", "Strength" }, n => Find("UI_Task_Detail(Clone)/Window/" + n).GetComponent<UILabel>().text);
        // With 0 attempts used, all 3 of the stage's attempts are left; 12 is the stamina one
        // fight costs.
        Assert.Equal(new[] { "Elite village raid", "3/3", "12" }, texts);
        Assert.False(Find("UI_Task_Detail(Clone)/Window").transform.Find("Wipe").gameObject.activeSelf);    // no sweep before three stars
        Assert.Equal("head_zhangjiao", Find("UI_Task_Drop_Scrollview(Clone)/Enemy1/Icon").GetComponent<UISprite>().spriteName);
        // The stage has one enemy, so the second enemy slot stays hidden.
        Assert.False(Find("UI_Task_Drop_Scrollview(Clone)").transform.Find("Enemy2").gameObject.activeSelf);
        Assert.Equal("head_zhaoyun", Find("UI_Task_Drop_Scrollview(Clone)/Item1/Icon").GetComponent<UISprite>().spriteName);

        Click("UI_Task_Detail(Clone)/Window/BtnStart");
        TestServer.RunUntil(() => Find("UIFormationOperatePanel(Clone)/BtnStart") is GameObject b && b.activeInHierarchy);
        // Going to the formation closes both the detail and the drop list beside it.
        Assert.Null(Find("UI_Task_Detail(Clone)"));
        Assert.Null(Find("UI_Task_Drop_Scrollview(Clone)"));
        Click("UIFormationOperatePanel(Clone)/BtnStart");
        TestServer.RunUntil(() => _server.RequestCmds().Contains((int)CMD.CMD_PVE_START));
        FightStartRequest fight = _server.Request<FightStartRequest>((int)CMD.CMD_PVE_START);
        Assert.Equal((1101, StageType.eliteStage), (fight.stageId, fight.stageType));
        TestServer.RunUntil(() => Find("UI_Battle_Result_Win(Clone)/Content/Continue") != null, 20000);
        GameWorld.RunFrames(20);    // the panel takes the click once its drops have shown
        Click("UI_Battle_Result_Win(Clone)/Content/Continue");
        TestServer.RunUntil(() => Object.FindObjectOfType<RPGManage>() != null && Find(BOX) != null, 15000);
        Assert.Equal("3/9", Find(BOX).GetComponent<UILabel>().text);
        Assert.Empty(Engine.Exceptions);
    }

    // an elite stage whose attempts are used up: "fight" offers to buy more instead, at the VIP table's price, and the
    // server's answer (5006) gives the detail its attempts back
    [Fact]
    public void EliteStageWithoutAttemptsBuysMoreForDiamonds()
    {
        // The answer sets the used count back to 0, so the detail shows 3/3 again.
        _server.Answer((int)CMD.CMD_ELITE_BUY_COUNT, new EliteInstanceCountBuyResponse { messageResponse = CityTests.Ok(), stageId = 1101, currentCount = 0, buyEliteCount = 1 });
        OpenEliteStageDetail(3);
        // 100 diamonds cover the price of 50 the prompt asks.
        Game.getGame()._playerInfo._diamond = 100;
        Assert.Equal("0/3", Find("UI_Task_Detail(Clone)/Window/Count").GetComponent<UILabel>().text);
        Assert.NotNull(Find("UI_Task_Detail(Clone)/Window/BtnBuy"));

        Click("UI_Task_Detail(Clone)/Window/BtnStart");
        Assert.Equal(Language.Get("没有足够的攻打次数,是否前去购买?"), Find("WSMessageBoxPrefab(Clone)/Content/Msg").GetComponent<UILabel>().text);
        Click("WSMessageBoxPrefab(Clone)/Content/Btn1");
        // The price (50) and the purchases left (1) come from the VIP table for this player.
        string cost = Language.Get("是否花费{0}钻石购买次数？还可以购买{1}次", "50", "1");
        TestServer.RunUntil(() => Find("WSMessageBoxPrefab(Clone)/Content/Msg")?.GetComponent<UILabel>().text == cost);
        Click("WSMessageBoxPrefab(Clone)/Content/Btn1");
        TestServer.RunUntil(() => Find("UI_Task_Detail(Clone)/Window/Count").GetComponent<UILabel>().text == "3/3");
        Assert.Equal(1101, _server.Request<EliteInstanceCountBuyRequest>((int)CMD.CMD_ELITE_BUY_COUNT).stageId);
        Assert.Null(Find("UI_Task_Detail(Clone)/Window/BtnBuy"));
        // Buying attempts must not carry on into the formation page.
        Assert.DoesNotContain((int)CMD.CMD_GET_FORMATION, _server.RequestCmds());
        Assert.Empty(Engine.Exceptions);
    }

    // a three-star elite stage shows the sweep: with a sweep ticket "sweep once" asks for a quick fight (5005) of that stage;
    // the answer's loot goes to the bag and into the trophy panel, the stage loses an attempt, and the stamina the server
    // then reports (the money check) limits the sweeps the detail offers
    [Fact]
    public void ThreeStarEliteStageSweepsWithATicketAndShowsTheLoot()
    {
        QuickFightResponse swept = new QuickFightResponse { messageResponse = CityTests.Ok() };
        swept.dropResults.Add(new DropResult());
        swept.dropResults[0].itemInfos.Add(new ItemInfo { itemDataId = 7001, num = 4 });
        _server.Answer((int)CMD.CMD_QUICK_FIGHT, swept);
        // Worked numbers: the detail first offers 30 / 12 = 2 sweeps; after the sweep the server
        // reports 18 stamina, and 18 / 12 = 1, which is what the button shows next.
        _server.Answer((int)CMD.CMD_PLAYER_MONEY_CHECK, new PlayerMoneyResponse { messageResponse = CityTests.Ok(), dailyStrength = 18 });
        OpenEliteStageDetail(0, 3);
        const string W = "UI_Task_Detail(Clone)/Window/Wipe/";
        Assert.Equal(Language.Get("扫荡{0}次", "2"), Find(W + "BtnWipeTen/Label").GetComponent<UILabel>().text);    // 30 stamina, 12 a fight
        // The player holds the one ticket TicketDrop gave.
        Assert.Equal("1", Find(W + "ItemCount").GetComponent<UILabel>().text);

        Click(W + "BtnWipeOne");
        TestServer.RunUntil(() => Find("UITrophyPanel(Clone)") != null);
        QuickFightRequest request = _server.Request<QuickFightRequest>((int)CMD.CMD_QUICK_FIGHT);
        Assert.Equal((1101, 1, StageType.eliteStage), (request.stageId, request.count, request.stageType));
        Assert.Equal(4, Game.getGame()._playerInfo.GetItemCount(7001));
        // One sweep uses one attempt: 3/3 becomes 2/3.
        Assert.Equal("2/3", Find("UI_Task_Detail(Clone)/Window/Count").GetComponent<UILabel>().text);
        TestServer.RunUntil(() => Find(W + "BtnWipeTen/Label").GetComponent<UILabel>().text == Language.Get("扫荡{0}次", "1"));
        GameWorld.RunFrames(60);
        // One drop result makes one trophy cell.
        Assert.Single(Find("UITrophyPanel(Clone)/Window/Table/Panel/Grid").GetComponentsInChildren<UITrophyCellScript>());
        Assert.Empty(Engine.Exceptions);
    }

    // the second instance of the list (its cell as the interface prints it): its stage already won offers the sweep: with
    // a ticket it asks for a quick fight (5005) of that hero stage, shows the loot and asks the instances again (5003), whose
    // answer shows the attempts left; "fight" then goes through the formation and asks to fight that hero stage (2003)
    [Fact]
    public void HeroInstanceStageSweepsThenFightsThroughTheFormation()
    {
        AllHeroInstanceResponse list = new AllHeroInstanceResponse { messageResponse = CityTests.Ok() };
        list.heroInstanceInfos.Add(new HeroInstanceInfo { heroInstanceId = 22001, currentCount = 3, heroStageIds = { 22101 } });
        list.heroInstanceInfos.Add(new HeroInstanceInfo { heroInstanceId = 22002, currentCount = 1, heroStageIds = { 22102 } });
        _server.Answer((int)CMD.CMD_HERO_INSTANCE, list);
        QuickFightResponse swept = new QuickFightResponse { messageResponse = CityTests.Ok() };
        swept.dropResults.Add(new DropResult());
        swept.dropResults[0].itemInfos.Add(new ItemInfo { itemDataId = 7001, num = 2 });
        _server.Answer((int)CMD.CMD_QUICK_FIGHT, swept);
        FightStartResponse fight = new FightStartResponse { messageResponse = CityTests.Ok(), timeLimit = 90 };
        Fighters(fight.fightUnits, fight.targetFightUnits);
        _server.Answer((int)CMD.CMD_PVE_START, fight);
        RPGManage city = CityWithGeneral(40);
        Game.getGame()._playerInfo._dailyStrength = 30;
        Game.getGame()._playerInfo.UpdateItemsByDropresult(TicketDrop(), true);

        city.OpenPage(UIPageName.HeroInstance);
        TestServer.RunUntil(() => Game.getGame()._playerInfo._heroInstance._heroInstanceList.Count == 2);
        // The second cell is instance 22002, whose stage 22102 was already won.
        Assert.True(Host.Click(Host.FindPath(CENTER + "UIInstancePanel(Clone)/Table/Scroll/Grid/UIInstanceCell(Clone)#2")));
        GameWorld.RunFrames(1);
        Click("UIInstancePopPanel(Clone)/Level1");
        // Shows the one sweep ticket held.
        Assert.Equal("x1", Find("UIInstanceDropPanel(Clone)/Window/WipeItem/Count").GetComponent<UILabel>().text);
        // The same list is answered again after the sweep, with the second instance's count raised
        // to 2; the old answer is cleared first so the refetch (5003) gets the changed one.
        list.heroInstanceInfos[1].currentCount = 2;
        _server.ClearAnswer((int)CMD.CMD_HERO_INSTANCE);
        _server.Answer((int)CMD.CMD_HERO_INSTANCE, list);
        Click("UIInstanceDropPanel(Clone)/Window/BtnWipe");
        TestServer.RunUntil(() => Find("UIInstancePopPanel(Clone)/Count").GetComponent<UILabel>().text == Language.Get("{0}次", "1"));
        QuickFightRequest request = _server.Request<QuickFightRequest>((int)CMD.CMD_QUICK_FIGHT);
        Assert.Equal((22102, 1, StageType.heroStage), (request.stageId, request.count, request.stageType));
        Assert.NotNull(Find("UITrophyPanel(Clone)"));
        Assert.Equal(2, Game.getGame()._playerInfo.GetItemCount(7001));

        Click("UIInstanceDropPanel(Clone)/Window/BtnStart");
        TestServer.RunUntil(() => Find("UIFormationOperatePanel(Clone)/BtnStart") is GameObject b && b.activeInHierarchy);
        // Opening the formation closes the instance's popup.
        Assert.Null(Find("UIInstancePopPanel(Clone)"));
        Click("UIFormationOperatePanel(Clone)/BtnStart");
        TestServer.RunUntil(() => _server.RequestCmds().Contains((int)CMD.CMD_PVE_START));
        FightStartRequest start = _server.Request<FightStartRequest>((int)CMD.CMD_PVE_START);
        Assert.Equal((22102, StageType.heroStage), (start.stageId, start.stageType));
        Assert.Empty(Engine.Exceptions);
    }

    // an arena challenge won: with the server's end pushes (rank 9006, level-up 1012, fight end 2008) the victory panel
    // shows, then the arena rank panel and the level-up popup (levels and stamina before and after); the level-up push is
    // handled to its end (the device SDK kept out)
    [Fact]
    public void ArenaWinShowsTheNewRankAndTheLevelUpPopup()
    {
        FightArenaStartResponse fight = new FightArenaStartResponse { messageResponse = CityTests.Ok(), timeLimit = 90 };
        Fighters(fight.fightUnits, fight.targetFightUnits);
        _server.Answer((int)CMD.ARENA_BATTLE, fight);
        // Three pushes, each wrapped in a fight-info change and tagged with its own command: the
        // rank, then the level-up, then the fight's end.
        _server.Answer((int)CMD.CMD_FIGHT_INFO_CHANGE, new ArenaFightResponse { currentRank = 12 }, (int)CMD.ARENA_BATTLE_RESULT);
        _server.Answer((int)CMD.CMD_FIGHT_INFO_CHANGE, new RoleUpgradeResponse { level = 5, addStrength = 10 }, (int)CMD.CMD_ROLE_UPGRADE);
        _server.Answer((int)CMD.CMD_FIGHT_INFO_CHANGE, new FightEndResponse { isVictory = true, dropResults = new DropResult() }, (int)CMD.CMD_FIGHT_END);
        RPGManage city = CityWithGeneral();
        Game.getGame()._playerInfo._dailyStrength = 30;

        // as the arena's "challenge" does (UI_Normal_Pk_Panel)
        Game.getGame()._battleInfo = new BattleInfo { _type = BattleType.PVP_NORMAL, _battleSceneId = Game.getGame()._config.PVPSceneId, _isLeft = true, _attackRank = 12 };
        // The console is swapped only for the fight and put back in finally, so a timed-out wait
        // does not leave later tests writing into this log.
        TextWriter stdout = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);    // the game logs what its message handlers throw
        try
        {
            FightThroughFormation(city, null);
            TestServer.RunUntil(() => Find("UI_Role_Upgrade(Clone)") != null && Find("UI_Battle_Result_Arena(Clone)") != null, 20000);
        }
        finally
        {
            Console.SetOut(stdout);
        }
        // Exceptions thrown in message handlers only reach the console log, so they are checked
        // here as well as in Engine.Exceptions.
        Assert.DoesNotContain("Game Exception", log.ToString());
        Assert.Equal(12, _server.Request<FightArenaStartRequest>((int)CMD.ARENA_BATTLE).rankOrder);
        Assert.NotNull(Find("UI_Battle_Result_Win(Clone)"));
        Assert.Equal("12", Find("UI_Battle_Result_Arena(Clone)/Rank").GetComponent<UILabel>().text);
        string[] levels = Array.ConvertAll(new[] { "LevelPre", "LevelAfter", "StrengthPre", "StrengthAfter" }, n => Find("UI_Role_Upgrade(Clone)/Window/" + n).GetComponent<UILabel>().text);
        // Level 4 to 5 from the push; stamina 30 before, plus the push's addStrength of 10, is 40
        // after.
        Assert.Equal(new[] { "4", "5", "30", "40" }, levels);
        Assert.Equal(5, Game.getGame()._playerInfo._level);
        Assert.Empty(Engine.Exceptions);
    }

    // a stage not yet won that has a story guide (p_guide_formation) opens its formation under the guide: each
    // click on the mask shows the next line on the side of the units it speaks of; after the last, the drag guide
    // (p_guide_formation_drag) points the player's spearman to the front row
    [Fact]
    public void FormationStoryGuideStepsThroughItsLinesThenStartsTheDragGuide()
    {
        RPGManage city = CityWithGeneral();
        InstanceInfo chapter1 = new InstanceInfo { instanceId = 1 };
        chapter1.stageInfos.Add(new StageInfo { stageId = 101, star = 2, currentCount = 1 });
        chapter1.stageInfos.Add(new StageInfo { stageId = 103, star = 0 });
        AllCommonInstanceResponse instances = new AllCommonInstanceResponse { messageResponse = CityTests.Ok() };
        instances.commonInstanceInfo.Add(chapter1);
        CityTests.Receive(CMD.CMD_ALL_COMMON_INSTANCE, instances);
        PGStageInfo stage = Game.getGame()._playerInfo.GetCommonStage(103);
        // Stage 103 has no star yet, which is what lets its story guide run; stage 101 is already
        // won.
        Game.getGame()._battleInfo = new BattleInfo { _type = BattleType.PVE_NORMAL, _stageId = 103, _isLeft = true, _stageType = StageType.commonStage, _battleSceneId = stage._baseInfo._sceneID };

        city.OpenFormation(UIFormationType.Battle, stage._baseInfo._unitList);
        TestServer.RunUntil(() => Find("UI_Guide_Formation(Clone)") != null);
        GameWorld.RunFrames(2);
        UIGuideFormation guide = Find("UI_Guide_Formation(Clone)").GetComponent<UIGuideFormation>();
        Assert.Equal((true, false, "Zhang Jiao waits behind his rebels."), (guide._objLeft.activeSelf, guide._objRight.activeSelf, guide._labelLeft.text));
        // The operate panel stays hidden while the story guide is open.
        Assert.False(UIRootManage.Instance._anchorCenter.transform.Find("UIFormationOperatePanel(Clone)").gameObject.activeSelf);
        Click("UI_Guide_Formation(Clone)/Mask");
        GameWorld.RunFrames(2);
        Assert.Equal((false, true, "Spearmen hold the front row."), (guide._objLeft.activeSelf, guide._objRight.activeSelf, guide._labelRight.text));

        Click("UI_Guide_Formation(Clone)/Mask");
        TestServer.RunUntil(() => Find("UI_Guide_Formation_First(Clone)") != null);
        GameWorld.RunFrames(1);
        Assert.Null(Find("UI_Guide_Formation(Clone)"));
        Assert.Equal("Drag Zhao Yun to the front.", Find("UI_Guide_Formation_First(Clone)/Label").GetComponent<UILabel>().text);

        // the player drags the pointed model onto the pointed cell: it stands there, the operate panel shows, and the fight starts
        UIBattleFormation formation = (UIBattleFormation)Object.FindObjectOfType(typeof(UIBattleFormation));
        PGGuideDragInfo drag = formation._guideDragInfo;
        GameObject model = drag._targetUnit._model;
        // The target cell is named by the guide's target position, as box_x_y.
        GameObject box = formation._ownParent.transform.Find("box_" + (int)drag._targetPos.x + "_" + (int)drag._targetPos.y).gameObject;
        // The model must start off the target cell, or the position check after the drag would
        // pass without the drag moving anything.
        Assert.NotEqual(box.transform.position, model.transform.position);
        Assert.True(Host.Drag(model, box));
        TestServer.RunUntil(() => Find("UIFormationOperatePanel(Clone)/BtnStart") is GameObject b && b.activeInHierarchy);
        Assert.Equal(box.transform.position, model.transform.position);
        Click("UIFormationOperatePanel(Clone)/BtnStart");
        TestServer.RunUntil(() => _server.RequestCmds().Contains((int)CMD.CMD_PVE_START));
        Assert.Equal(103, _server.Request<FightStartRequest>((int)CMD.CMD_PVE_START).stageId);
        Assert.Empty(Engine.Exceptions);
    }

    #region set-up

    // a player logged in (1003, 1002), the static data loaded, the socket on the test server, the guides done as given
    // (LoginController's 13001 and RefreshGuide); the scenes of the host
    void LogIn(int level, params int[] doneGuides)
    {
        // Reset comes first, so no state from an earlier test carries into the login.
        GameWorld.Reset();
        CityTests.Receive(CMD.CMD_LOGIN, new LoginResponse { messageResponse = CityTests.Ok(), roleId = 7 });
        LoadStaticRes.Instance.Init();
        // The static data must finish loading before the player info that uses it arrives.
        GameWorld.RunUntil(() => LoadStaticRes.Instance.State == LoadStaticRes.LoadStaticResState.WS_FINISH, 200);
        CityTests.Receive(CMD.CMD_GET_PLAYER_INFO, new PlayInfoResponse { messageResponse = CityTests.Ok(), nickName = "Liu Bei", level = level });
        Game.getGame()._wsTipsInfoContainer = WSTipsInfoContainer.LoadData(Resources.Load("package_Data/p_tips") as TextAsset);
        // The socket goes to the test server only after login and static data are in place.
        _server.Connect();
        PGGuideManage guides = Game.getGame()._playerInfo._guideManage;
        // The guides done are the ones given; with none given, every guide is still pending.
        guides.InitGuide(new List<int>(doneGuides));
        guides.RefreshGuide();
        Host.AddScenes();
    }

    // the city of a player (level 4 unless given) with one general (Zhao Yun, officer 11), on the test server, whose kept formation (2001)
    // has him at (1, 2) and who may save it (2002)
    RPGManage CityWithGeneral(int level = 4)
    {
        return CityWithGeneral(_server, level);
    }

    /// <summary>
    /// Also used by other test classes, each passing its own server.
    /// </summary>
    internal static RPGManage CityWithGeneral(TestServer server, int level)
    {
        ShowFormationResponse shown = new ShowFormationResponse { messageResponse = CityTests.Ok(), formation = new Formation() };
        shown.formation.teamUnits.Add(new TeamUnit { officerId = 11, position = new Tag { x = 1, y = 2 }, teamType = TeamType.common });
        // Both answers are set before the city is entered, so any formation request from then on
        // finds them.
        server.Answer((int)CMD.CMD_GET_FORMATION, shown);
        server.Answer((int)CMD.CMD_SAVE_FORMATION, new SetUpFormationResponse { messageResponse = CityTests.Ok() });
        RPGManage city = CityTests.EnterCity(level);
        server.Connect();
        Host.AddScenes();
        // The general is added after the city is entered.
        Game.getGame()._playerInfo.AddPlayerOfficer(new OfficerInfo { officerId = 11, dataId = 101, level = 5, position = 1 });
        return city;
    }

    // the city of a level 8 player with 30 stamina whose elite stage 1101 (won with `star` stars) has had `used` of its 3 attempts today (5002)
    // and who holds a sweep ticket:
    // the stage map's elite side, and the stage's detail opened from it
    void OpenEliteStageDetail(int used, int star = 0)
    {
        CityWithGeneral(8);
        Game.getGame()._playerInfo.UpdateItemsByDropresult(TicketDrop(), true);
        InstanceInfo elite1 = new InstanceInfo { instanceId = 1 };
        elite1.stageInfos.Add(new StageInfo { stageId = 1101, currentCount = used, star = star });
        AllEliteInstanceResponse elite = new AllEliteInstanceResponse { messageResponse = CityTests.Ok() };
        elite.eliteInstanceInfo.Add(elite1);
        CityTests.Receive(CMD.CMD_ALL_ELITE_INSTANCE, elite);
        Game.getGame()._playerInfo._dailyStrength = 30;
        Click("UI_RPG_Main(Clone)/BtnTask");
        GameWorld.RunFrames(3);
        Click("UI_Task_Map(Clone)/BtnElite");
        const string STAGE = "UI_Task_Map(Clone)/Table/Scroll/Grid/cell0/UI_Task_Map_Chapter1(Clone)/Stage1";
        // Switching to the elite side rebuilds the chapter, and Stage1 points at common stage 101
        // until it does; clicking before its stage is 1101 would open the wrong detail.
        TestServer.RunUntil(() => Find(STAGE) is GameObject s && s.GetComponent<UITaskMapElement>()._stageInfo._id == 1101);
        Click(STAGE);
    }

    // one sweep ticket (Config.WipeItemId), as a drop gives it
    internal static DropResult TicketDrop()
    {
        DropResult drop = new DropResult();
        // The ticket's item id comes from the config, not a fixed number.
        drop.itemInfos.Add(new ItemInfo { itemDataId = Game.getGame()._config.WipeItemId, num = 1 });
        return drop;
    }

    // the fight's units as the server sends them: Zhao Yun against one rebel (npc 9001)
    static void Fighters(List<FightUnit> self, List<FightUnit> enemy)
    {
        self.Add(new FightUnit { officerId = 11, dataId = 101, hp = 1000, hpPercent = 1, speed = 3, position = new Tag { x = 1, y = 2 } });
        enemy.Add(new FightUnit { officerId = 21, dataId = 9001, hp = 500, hpPercent = 1, speed = 3, position = new Tag { x = 6, y = 1 } });
    }

    // opens the formation page for Game._battleInfo and presses "start"; returns once the battle scene has its BattleManage
    static void FightThroughFormation(RPGManage city, List<WSStageUnitInfo> enemies)
    {
        city.OpenFormation(UIFormationType.Battle, enemies);
        TestServer.RunUntil(() => Find("UIFormationOperatePanel(Clone)/BtnStart") is GameObject b && b.activeInHierarchy);
        Click("UIFormationOperatePanel(Clone)/BtnStart");
        // The normal BattleManage marks the stage battle as loaded, not the first battle's guide
        // manager.
        TestServer.RunUntil(() => Object.FindObjectOfType<BattleManage>() != null);
    }

    static GameObject Find(string path)
    {
        return GameObject.Find(CENTER + path);
    }

    static void Click(string path) => PveTests.Click(path);

    #endregion
}
