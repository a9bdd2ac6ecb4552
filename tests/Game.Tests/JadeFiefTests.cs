/*
 * Drives the fief, sky-ladder and jade pages from a real city: each test queues canned answers on
 * one or two TestServer instances, keyed by command id, and then enters the city and connects. It
 * then clicks through the UI by scene path and runs frames until the expected state shows. Answers
 * are queued before the click that sends the request. Where the same command needs a different
 * answer later, the old one is cleared first. The three-argument Answer form replies to a request
 * with a message under another command id; the fights and table pushes use it. Each test ends by
 * checking that the engine recorded no exceptions.
 */
using System.IO;
using ixteTro;
using UnityEngine;
using Xunit;

// Fief, sky ladder, jade: each page opened from the city the way the game opens it,
// its requests answered by a TestServer, what the player sees checked
public class JadeFiefTests
{
    /// <summary>
    /// Has prepends this anchor, so the page paths given to it are relative to the center anchor of
    /// the 2D UI root.
    /// </summary>
    private const string CENTER = "UIRoot_2D(Clone)/Camera/Anchor_Center/";

    // The city of a level-30 player (CityTests' set-up), connected to the test server
    private static RPGManage EnterCity(TestServer server)
    {
        // The city is built first and the connection made after it; tests queue their answers
        // before calling this, so requests sent on opening a page already find them.
        RPGManage city = CityTests.EnterCity(30);
        server.Connect();
        return city;
    }

    private static MessageResponse Ok() => CityTests.Ok();

    private static GameObject Find(string path) => PvpTests.Find(path);

    private static string Text(string path) => PvpTests.Text(path);

    private static void Click(string path) => PvpTests.Click(path);

    /// <summary>
    /// A plain null check on GameObject.Find, so it can also test that a page is gone, as the tests
    /// do when waiting for panels to close.
    /// </summary>
    private static bool Has(string path)
    {
        return GameObject.Find(CENTER + path) != null;
    }

    private static void WaitRequest(TestServer server, CMD cmd) => PvpTests.WaitRequest(server, cmd);

    // the fief lists the plots (a ripe one shows its output, one above the player's level is locked);
    // clicking the ripe plot harvests it: the gain is announced and added, the share panel shows it, sharing sends 7010
    [Fact]
    public void FiefHarvestsARipePlotAndSharesTheGain()
    {
        using TestServer server = new TestServer();
        // searchCost 20 is what the search button's cost label shows, as "(20".
        ShowCitysResponse cities = new ShowCitysResponse { messageResponse = Ok(), searchCost = 20 };
        // ripeTime 0 makes this plot ripe, so its bubble shows the 150 gain; the page's second
        // plot has no entry here and shows no bubble.
        cities.cityInfos.Add(new CityInfo { cityId = 29001, seedItemId = 29101, gainValue = 150, ripeTime = 0 });
        server.Answer((int)CMD.FIEF_GET_ALL, cities);
        // gainValue 150 is what the diamond total must grow by after the harvest, and shareValue
        // 15 is shown on the share panel.
        server.Answer((int)CMD.FIEF_GAIN, new CityGainResponse { messageResponse = Ok(), gainValue = 150, shareValue = 15 });
        server.Answer((int)CMD.FIEF_SHARE, new CityShareResponse { messageResponse = Ok() });
        RPGManage city = EnterCity(server);
        // Read after entering the city, so the harvest check compares against the balance the
        // player had just before the fief opened.
        int diamond = Game.getGame()._playerInfo._diamond;

        city.OpenPage(UIPageName.Fief);
        const string P = "UI_Fief_Panel(Clone)/";
        // MyFief only turns active once the fief list answer has been handled, so this waits for
        // the server round trip.
        TestServer.RunUntil(() => Find(P + "MyFief").activeSelf);
        Assert.Equal(("Peach Garden", "150", "(20"), (Text(P + "MyFief/Plot1/Name"), Text(P + "MyFief/Plot1/Bubble/Value"), Text(P + "Bottom/BtnSearch/Cost")));
        Assert.Equal("icon_diamond", Find(P + "MyFief/Plot1/Bubble/Icon").GetComponent<UISprite>().spriteName);
        Assert.False(Find(P + "MyFief/Plot2/Bubble").activeSelf);

        Click(P + "MyFief/Plot2/Logo");     // Red Cliff opens at level 40
        Assert.Equal(Language.Get("君主等级达到{0}级开启", "40"), (Object.FindObjectOfType(typeof(WSMessageDlg)) as WSMessageDlg)._lbMsg.text);
        // The locked plot is refused on the client: no harvest request reaches the server.
        Assert.DoesNotContain((int)CMD.FIEF_GAIN, server.RequestCmds());

        Click(P + "MyFief/Plot1/Logo");
        TestServer.RunUntil(() => Has("UI_Fief_Share_Panel(Clone)"));
        Assert.Equal(29001, server.Request<CityGainRequest>((int)CMD.FIEF_GAIN).cityId);
        // The 150 from the harvest answer is credited as diamonds, which matches the diamond icon
        // checked on the plot's bubble.
        Assert.Equal(diamond + 150, Game.getGame()._playerInfo._diamond);
        const string S = "UI_Fief_Share_Panel(Clone)/Window/";
        Assert.Equal(("Diamond seed", "150", "150", "15"), (Text(S + "Name"), Text(S + "Yield"), Text(S + "Earning"), Text(S + "Share")));

        Click(S + "BtnShare");
        WaitRequest(server, CMD.FIEF_SHARE);
        // Sharing closes the share panel only after the share request has gone out and been
        // answered.
        TestServer.RunUntil(() => !Has("UI_Fief_Share_Panel(Clone)"));

        Click(P + "BtnBack");
        GameWorld.RunFrames(1);
        // After one frame the fief page must be gone from the root's page table and no window may
        // still be counted.
        Assert.Null(UIRootManage.GetChild(UIPageName.Fief));
        Assert.Equal(0, Game.getGame()._windowCount);
        Assert.Empty(Engine.Exceptions);
    }

    // the fief's red packets (7011) open on one not robbed yet, whose detail (7012) leaves "rob" live; one robbed
    // already greys it, and it takes no click; back on the first, "rob" takes clicks again and robs that packet (7013)
    [Fact]
    public void RedPacketRobButtonIsDeadOnlyOnAPacketAlreadyRobbed()
    {
        using TestServer server = new TestServer();
        ShowCitysResponse cities = new ShowCitysResponse { messageResponse = Ok(), searchCost = 20 };
        // ripeTime 600 leaves this plot growing; the test only needs the page open to reach the
        // red-packet button.
        cities.cityInfos.Add(new CityInfo { cityId = 29001, seedItemId = 29101, gainValue = 150, ripeTime = 600 });
        server.Answer((int)CMD.FIEF_GET_ALL, cities);
        CityRedPacketListResponse packets = new CityRedPacketListResponse { messageResponse = Ok(), robCount = 3 };
        // The robbed packet comes first in the list; the cells are expected the other way round,
        // so the page puts the unrobbed one first.
        packets.redPacketList.Add(new RedPacketInfo { redPacketID = 2, roleId = 9, name = "Asu", timer = 600, isRob = true });
        packets.redPacketList.Add(new RedPacketInfo { redPacketID = 1, roleId = 8, name = "Cao Ren", timer = 600 });
        server.Answer((int)CMD.FIEF_RED_PACKET_LIST, packets);
        // roleId is 10 - id, so packet 1's detail names role 9 and packet 2's names role 8, the
        // reverse of the list; the rob request is expected to carry 9, the detail's value and not
        // the list's.
        System.Func<int, bool, CheckRedPacketDetailResponse> Detail = (id, robbed) => new CheckRedPacketDetailResponse
            { messageResponse = Ok(), redPacketDetail = new RedPacketDetail { RedPacketID = id, roleId = 10 - id, seedId = 29101, isRob = robbed, maxCount = 10, surplusCount = 5 } };
        // The first detail request is answered with packet 1, the unrobbed one the page opens on.
        server.Answer((int)CMD.FIEF_CHACK_PACKET_DETAIL, Detail(1, false));
        RPGManage city = EnterCity(server);
        city.OpenPage(UIPageName.Fief);
        TestServer.RunUntil(() => Find("UI_Fief_Panel(Clone)/MyFief").activeSelf);

        Click("UI_Fief_Panel(Clone)/Bottom/BtnRedPacket");
        const string R = "UI_Fief_RedPacketPanel(Clone)/Window/";
        // The wait covers both the two cells and the closed-packet sprite, which shows only once
        // the unrobbed packet's detail has arrived.
        TestServer.RunUntil(() => Has(R + "Table/Scroll/Grid") && Find(R + "Table/Scroll/Grid").GetComponentsInChildren<UI_Fief_RedPacket_Cell>().Length == 2
            && Find(R + "Packet").GetComponent<UISprite>().spriteName == "hongbaoguan");
        UI_Fief_RedPacket_Cell[] cells = Find(R + "Table/Scroll/Grid").GetComponentsInChildren<UI_Fief_RedPacket_Cell>();
        Assert.Equal(new[] { "Cao Ren", "Asu" }, System.Array.ConvertAll(cells, c => c._name.text));

        // The earlier detail answer is cleared so that the next detail request gets packet 2's
        // robbed detail.
        server.ClearAnswer((int)CMD.FIEF_CHACK_PACKET_DETAIL);
        server.Answer((int)CMD.FIEF_CHACK_PACKET_DETAIL, Detail(2, true));
        Assert.True(UICamera.Click(cells[1].gameObject));
        TestServer.RunUntil(() => Find(R + "Packet").GetComponent<UISprite>().spriteName == "hongbaokai");
        // UICamera.Click returning false means the rob button took no click on a robbed packet.
        Assert.False(UICamera.Click(Find(R + "BtnRob")));

        server.ClearAnswer((int)CMD.FIEF_CHACK_PACKET_DETAIL);
        server.Answer((int)CMD.FIEF_CHACK_PACKET_DETAIL, Detail(1, false));
        Assert.True(UICamera.Click(cells[0].gameObject));
        // The closed sprite again marks packet 1's unrobbed detail as loaded before rob is
        // clicked.
        TestServer.RunUntil(() => Find(R + "Packet").GetComponent<UISprite>().spriteName == "hongbaoguan");
        Click(R + "BtnRob");
        WaitRequest(server, CMD.FIEF_ROB_PACKET);
        CityRobRedPacketRequest rob = server.Request<CityRobRedPacketRequest>((int)CMD.FIEF_ROB_PACKET);
        // Packet 1 with role 9, taken from the detail answer (10 - 1).
        Assert.Equal((1, 9L), (rob.redPacketID, rob.roleId));
        Assert.Empty(Engine.Exceptions);
    }

    // "search" costs soul (short of it, refused); after the magnifier's 2 s it asks the server (7006), which found
    // Cao Cao's plot: it shows what can be robbed; its logo opens the defender's popup, and "rob" goes through the
    // formation, whose start asks for the rob fight (7008) on that plot and player; the fight won (7009: 40 robbed),
    // "continue" brings the city back with the fief page, which shows what was robbed
    [Fact]
    public void FiefSearchShowsAnEnemyPlotAndRobbingItFightsAndShowsTheResult()
    {
        using TestServer server = new TestServer();
        // The list's search cost of 20 is replaced by the search answer's 30, which the cost label
        // shows after the search.
        server.Answer((int)CMD.FIEF_GET_ALL, new ShowCitysResponse { messageResponse = Ok(), searchCost = 20 });
        CitySearchResponse found = new CitySearchResponse
        {
            messageResponse = Ok(), searchCost = 30, roleType = (int)FiefRoleType.PLAYER,
            cityOtherPlayerInfo = new CityOtherPlayerInfo { roleId = 99, name = "Cao Cao", level = 28, power = 5000 },
            enemyCityInfo = new EnemyCityInfo { cityId = 29001, seedItemId = 29101, robValue = 40 },
        };
        // A single defender general, so the popup fills Head1 and leaves Head2 hidden.
        found.formationOfficerInfos.Add(new FormationOfficerInfo { officerDataId = 102, level = 25 });
        server.Answer((int)CMD.FIEF_SEARCH, found);
        // The formation answers serve the formation panel opened by "rob": a team with officer 11
        // at (1,2), and a save acknowledged.
        ShowFormationResponse formation = new ShowFormationResponse { messageResponse = Ok(), formation = new Formation() };
        formation.formation.teamUnits.Add(new TeamUnit { officerId = 11, position = new Tag { x = 1, y = 2 }, teamType = TeamType.common });
        server.Answer((int)CMD.CMD_GET_FORMATION, formation);
        server.Answer((int)CMD.CMD_SAVE_FORMATION, new SetUpFormationResponse { messageResponse = Ok() });
        FightRobCityStartResponse fight = new FightRobCityStartResponse { messageResponse = Ok(), timeLimit = 90 };
        fight.fightUnits.Add(new FightUnit { officerId = 11, dataId = 101, hp = 1000, hpPercent = 1, speed = 3, position = new Tag { x = 1, y = 2 } });
        fight.targetFightUnits.Add(new FightUnit { officerId = 21, dataId = 9001, hp = 500, hpPercent = 1, speed = 3, position = new Tag { x = 6, y = 1 } });
        server.Answer((int)CMD.FIEF_ROB_FIGHT, fight);
        // The fight's info-change request is answered with the rob result (40 robbed, won) and
        // then, on the next line, with the fight's end.
        server.Answer((int)CMD.CMD_FIGHT_INFO_CHANGE, new RobResultResponse { isVictory = true, value = 40 }, (int)CMD.FIEF_ROB_RESULT);
        server.Answer((int)CMD.CMD_FIGHT_INFO_CHANGE, new FightEndResponse { isVictory = true, dropResults = new DropResult() }, (int)CMD.CMD_FIGHT_END);
        RPGManage city = EnterCity(server);
        // Each test here that leaves the city for a fight registers the scenes before it starts.
        Host.AddScenes();
        // Officer 11 in position 1 matches the formation's team unit and the fight unit, so the
        // player has a general to field.
        Game.getGame()._playerInfo.AddPlayerOfficer(new OfficerInfo { officerId = 11, dataId = 101, level = 5, position = 1 });
        int diamond = Game.getGame()._playerInfo._diamond;

        city.OpenPage(UIPageName.Fief);
        const string P = "UI_Fief_Panel(Clone)/";
        TestServer.RunUntil(() => Find(P + "MyFief").activeSelf);
        Click(P + "Bottom/BtnSearch");
        // With too little soul the search is refused with a message box, and the search animation
        // never shows.
        Assert.Equal(Language.Get("金币不足,是否前往摇钱树?"), Text("WSMessageBoxPrefab(Clone)/Content/Msg"));
        Assert.False(Find(P + "Search").activeSelf);
        // 100 soul covers the search cost of 20.
        Game.getGame()._playerInfo._cardSoul = 100;
        Click(P + "Bottom/BtnSearch");
        // While the search waits, the magnifier group shows in place of the player's own plots.
        Assert.True(Find(P + "Search").activeSelf && !Find(P + "MyFief").activeSelf);
        TestServer.RunUntil(() => Find(P + "EnemyFief").activeSelf);
        // The cost label now shows the 30 from the search answer, and the title switches to the
        // robbing mode.
        Assert.Equal(("Peach Garden", "40", "(30", Language.Get("掠夺封地")), (Text(P + "EnemyFief/Name"), Text(P + "EnemyFief/Value"), Text(P + "Bottom/BtnSearch/Cost"), Text(P + "Title")));
        Assert.False(Find(P + "Search").activeSelf);

        Click(P + "EnemyFief/Logo");
        const string R = "UI_Fief_Popup(Clone)/Window/";
        Assert.Equal(("Lv.28   Cao Cao", Language.Get("战力:{0}", 5000), "Guan Yu"), (Text(R + "Intro"), Text(R + "Power"), Text(R + "Head1/Name")));
        Assert.False(Find(R + "Head2").activeSelf);
        Click(R + "Btn");
        // The start button must exist and also be active in the hierarchy before it is clicked,
        // since the formation panel builds up over frames.
        TestServer.RunUntil(() => Has("UIFormationOperatePanel(Clone)/BtnStart") && Find("UIFormationOperatePanel(Clone)/BtnStart").activeInHierarchy);
        Click("UIFormationOperatePanel(Clone)/BtnStart");
        WaitRequest(server, CMD.FIEF_ROB_FIGHT);
        FightRobCityStartRequest rob = server.Request<FightRobCityStartRequest>((int)CMD.FIEF_ROB_FIGHT);
        Assert.Equal((29001, 99L, BattleType.PVE_FIEF_ROB), (rob.cityId, rob.roleId, Game.getGame()._battleInfo._type));

        // The fight runs frame by frame, so the limit is raised well past the default 600 frames.
        TestServer.RunUntil(() => Has("UI_Battle_Result_Win(Clone)/Content/Continue"), 20000);
        GameWorld.RunFrames(30);    // the panel takes clicks once its stars have shown
        Click("UI_Battle_Result_Win(Clone)/Content/Continue");
        // "Continue" loads the city back and reopens the fief page with the rob result on top;
        // both must hold before the checks.
        TestServer.RunUntil(() => Has("UI_Fief_Rob_Result(Clone)") && Find(P + "MyFief").activeSelf, 20000);
        const string W = "UI_Fief_Rob_Result(Clone)/Window/";
        Assert.Equal((Language.Get("你击败了{0},成功掠夺到以下资源:", "[FF0000]Cao Cao[-]"), "x40", "icon_diamond"), (Text(W + "Title"), Text(W + "Value"), Find(W + "Value/Icon").GetComponent<UISprite>().spriteName));
        // The robbed 40 from the rob result is added to the diamonds read before the page opened.
        Assert.Equal(diamond + 40, Game.getGame()._playerInfo._diamond);
        Assert.False(Find(P + "EnemyFief").activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    // a growing plot shows what its seed yields (per hour, with the plot's +50%) and how long it still grows; "change"
    // lists the seeds in the bag (the first chosen), and sowing over the growing seed warns that it is lost and clears it
    // (7004) before sowing (7003)
    [Fact]
    public void FiefGrowingPlotShowsItsYieldAndResowingClearsTheOldSeedFirst()
    {
        using TestServer server = new TestServer();
        ShowCitysResponse cities = new ShowCitysResponse { messageResponse = Ok(), searchCost = 20 };
        // A ripeTime of 3600000 ms leaves one hour to grow, so after a few frames the timer reads
        // "00:59:".
        cities.cityInfos.Add(new CityInfo { cityId = 29001, seedItemId = 29101, ripeTime = 3600000 });
        server.Answer((int)CMD.FIEF_GET_ALL, cities);
        server.Answer((int)CMD.FIEF_REMOVE_SEED, new CityClearResponse { messageResponse = Ok() });
        server.Answer((int)CMD.FIEF_SOW_SEED, new CityPlantResponse { messageResponse = Ok(), seedItemId = 29101 });
        RPGManage city = EnterCity(server);
        // Two seeds in the bag: the seed cell shows "2", and sowing one leaves 1, as the final
        // wait checks.
        Game.getGame()._playerInfo.UpdatePlayerItem(29101, 2);

        city.OpenPage(UIPageName.Fief);
        const string P = "UI_Fief_Panel(Clone)/";
        TestServer.RunUntil(() => Find(P + "MyFief").activeSelf);
        Click(P + "MyFief/Plot1/Logo");
        GameWorld.RunFrames(5);
        const string D = "UI_Fief_Detail(Clone)/Window/";
        // The seed yields 100 an hour; the plot's +50% makes 100 × 1.5 = 150 in total.
        Assert.Equal((Language.Get("{0}生产中", "Diamond seed"), "100", "50%", "150"), (Text(D + "Title"), Text(D + "Output"), Text(D + "Add"), Text(D + "Total")));
        Assert.StartsWith("00:59:", Text(D + "Time"));

        Click(D + "BtnChange");
        const string S = "UI_Fief_Seed(Clone)/Window/";
        // The seed list fills over frames; it must hold exactly one cell, the single seed kind in
        // the bag.
        TestServer.RunUntil(() => Has(S + "Select/Table/Scroll/Grid") && Find(S + "Select/Table/Scroll/Grid").transform.childCount == 1);
        UI_Fief_Seed_Select_Cell seed = Find(S + "Select/Table/Scroll/Grid").GetComponentInChildren<UI_Fief_Seed_Select_Cell>();
        Assert.Equal(("Diamond seed", "2", "sp_huodongbg2"), (seed._labelName.text, seed._labelCount.text, seed._bg.spriteName));
        Assert.Equal(("Peach Garden", "1", Language.Get("小时")), (Text(S + "Info/City"), Text(S + "Info/Time"), Text(S + "Info/Time/Unit")));
        Click(S + "BtnConfirm");
        // The confirmation joins the sowing question with the warning that the growing seed is
        // lost, because this plot is still growing.
        Assert.Equal(Language.Get("确定播种吗？") + Language.Get("正在生产中的{0}将被遗弃", "Diamond seed"), Text("WSMessageBoxPrefab(Clone)/Content/Msg"));
        Click("WSMessageBoxPrefab(Clone)/Content/Btn1");
        WaitRequest(server, CMD.FIEF_SOW_SEED);
        System.Collections.Generic.List<int> cmds = server.RequestCmds();
        // The remove request's index must lie between 0 and one below the sow request's index; a
        // missing remove gives -1 and fails, and so does a remove sent after the sow.
        Assert.InRange(cmds.IndexOf((int)CMD.FIEF_REMOVE_SEED), 0, cmds.IndexOf((int)CMD.FIEF_SOW_SEED) - 1);
        Assert.Equal((29001, 29101), (server.Request<CityPlantRequest>((int)CMD.FIEF_SOW_SEED).cityId, server.Request<CityPlantRequest>((int)CMD.FIEF_SOW_SEED).seedItemId));
        // Both panels close, and the bag's seed count drops from 2 to 1.
        TestServer.RunUntil(() => !Has("UI_Fief_Seed(Clone)") && !Has("UI_Fief_Detail(Clone)") && Game.getGame()._playerInfo.GetSeedList()[0]._count == 1);
        Assert.Empty(Engine.Exceptions);
    }

    // the sky ladder shows my season record and the world ranks; inside the open hours (the server's clock says
    // 12:30) "search" asks for a match, joins the center server, and on a match the ready answer starts the fight; the fight
    // runs on the center socket (load finish, unit states) and its end is the server's: the ladder result panel, then the city's ladder page
    [Fact]
    public void SkyLadderShowsRanksMatchesThroughTheCenterServerAndStartsTheFight()
    {
        using TestServer server = new TestServer();
        using TestServer center = new TestServer();
        // Score 1200; 7 wins and 3 losses show as "7 / 10", wins over games played; the winning
        // streak of 4 and the 2 tries left show as they are.
        server.Answer((int)CMD.SKY_LADDER_INIT, new SkyLadderInitResponse { messageResponse = Ok(), rank = 12, winCount = 7, loseCount = 3, score = 1200, left = 2, straightWinNum = 4 });
        SkyLadderRankResponse ranks = new SkyLadderRankResponse { messageResponse = Ok() };
        ranks.rankInfos.Add(new SkyLadderRankInfo { playerRankOrder = 1, playerName = "Lu Bu", playerLevel = 40, score = 3000, vipLevel = 3 });
        server.Answer((int)CMD.SKY_LADDER_RANK, ranks);
        // Today at 12:30 local time in Unix milliseconds; the heartbeat answer carries it as the
        // server's clock, which falls inside the ladder's open hours.
        long noon = new System.DateTimeOffset(System.DateTime.Today.AddHours(12.5)).ToUnixTimeMilliseconds();
        server.Answer((int)CMD.CMD_HEART_BEAT, new HeartBeatResponse { messageResponse = Ok(), lastHeartBeatTime = noon });
        server.Answer((int)CMD.SKY_LADDER_SEARCH, new MatchingResponse { messageResponse = Ok(), matchingTime = 30 });
        // The center login is acknowledged, and then the same request gets the match-found
        // message, which opens the search result.
        center.Answer((int)CMD.CENTER_LOGIN, new CenterLoginResponse { messageResponse = Ok() });
        center.Answer((int)CMD.CENTER_LOGIN, new MatchingSuccessResponse(), (int)CMD.SKY_LADDER_SEARCH_SUCCESS);
        PVPFightStartResponse start = new PVPFightStartResponse { checkpointId = 1, isActive = true, enemyRoleId = 9, timeLimit = 90 };
        start.fightUnits.Add(new FightUnit { officerId = 11, dataId = 101, hp = 1000, hpPercent = 1, speed = 3, position = new Tag { x = 1, y = 2 } });
        start.targetFightUnits.Add(new FightUnit { officerId = 21, dataId = 102, hp = 500, hpPercent = 1, speed = 3, position = new Tag { x = 6, y = 1 } });
        // "Ready" on the center is answered with the fight start; enemyRoleId 9 is checked once
        // the battle loads.
        center.Answer((int)CMD.CMD_PVP_READY, start, (int)CMD.CMD_PVP_START);
        // the fight, all on the center socket: both sides loaded (2027 → 2028), then the server judges the states sent (2004):
        // Lu Bu's general falls, the ladder result (9015) and the fight's end (2008)
        center.Answer((int)CMD.PVP_FIGHT_LOAD_FINISH, new PVPLoadFinishResponse { messageResponse = Ok() });
        // Load finish gets its own acknowledgement and then the all-loaded message, which lets the
        // fight run.
        center.Answer((int)CMD.PVP_FIGHT_LOAD_FINISH, new PVPLoadFinishResponse { messageResponse = Ok() }, (int)CMD.PVP_FIGHT_ALL_LOAD_FINISH);
        // isOver with officer 11 killing officer 21 ends the fight on the server's word after the
        // first state sent.
        BuffStartResponse death = new BuffStartResponse { isOver = true };
        death.killInfos.Add(new killInfo { officerId = 11, targetOfficerId = 21 });
        center.Answer((int)CMD.CMD_FIGHT_INFO_CHANGE, death, (int)CMD.CMD_BUFF_START);
        // Score 1200 → 1230 shows as "+30"; the streak bonus of 5 and 40 experience show as "+5"
        // and "+40".
        center.Answer((int)CMD.CMD_FIGHT_INFO_CHANGE, new SkyLadderBattleResultResponse { preScore = 1200, curScore = 1230, straightWinScore = 5, experienceValue = 40 }, (int)CMD.SKY_LADDER_BATTLE_RESULT);
        center.Answer((int)CMD.CMD_FIGHT_INFO_CHANGE, new FightEndResponse { isVictory = true, dropResults = new DropResult() }, (int)CMD.CMD_FIGHT_END);
        RPGManage city = EnterCity(server);
        LoginController.Instance._centerServerIp = "127.0.0.1";     // as the login answer names it
        // The client reaches the center TestServer on its own port.
        LoginController.Instance._centerServerPort = center.Port;
        Host.AddScenes();

        city.OpenPage(UIPageName.SkyLadder);
        const string P = "UI_Realtime_Pk_Panel(Clone)/";
        // Waits for the ladder answer (score 1200) and the rank answer (one row) before reading
        // the page.
        TestServer.RunUntil(() => Text(P + "Me/Score") == "1200" && Find(P + "Rank/Table/Scroll/Grid").transform.childCount == 1);
        Assert.Equal(("Warlord", "7 / 10", "4", "2"), (Text(P + "Me/Title"), Text(P + "Me/Win"), Text(P + "Me/WinContinue"), Text(P + "Me/Left")));
        UI_Realtime_Pk_Rank_Cell cell = Find(P + "Rank/Table/Scroll/Grid").GetComponentInChildren<UI_Realtime_Pk_Rank_Cell>();
        Assert.Equal(("sp_first", "Lu Bu", "3000"), (cell._spRank.spriteName, cell._labelName.text, cell._labelScore.text));

        // outside the open hours (no server time yet) the search is refused
        Click(P + "BtnSearch");
        // No heartbeat has run yet, so the client has no server time and treats the ladder as
        // closed.
        Assert.Equal(Language.Get("还未到开放时间哦"), (Object.FindObjectOfType(typeof(WSMessageDlg)) as WSMessageDlg)._lbMsg.text);
        GameDontDestroy.Instance.startHeartBeat();     // as the login starts it
        // The heartbeat answer sets the server time to 12:30, which opens the ladder.
        TestServer.RunUntil(() => Game.getGame().IsSkyLadderOpenTime());

        Click(P + "BtnSearch");
        TestServer.RunUntil(() => Has("UI_Realtime_Pk_Search_Result(Clone)"));
        // The center login carries the player's own role id.
        Assert.Equal(Game.getGame()._playerInfo._roleId, center.Request<CenterLoginRequest>((int)CMD.CENTER_LOGIN).roleId);
        Assert.Equal(Language.Get("积分:") + 1200, Text("UI_Realtime_Pk_Search_Result(Clone)/Score"));

        Click("UI_Realtime_Pk_Search_Result(Clone)/BtnReady");
        // The fight scene counts as loaded once Unity reports "Battle" as the loaded level.
        TestServer.RunUntil(() => Application.loadedLevelName == "Battle");
        Assert.Equal((BattleType.PVP_REAL_TIME, 9L), (Game.getGame()._battleInfo._type, Game.getGame()._battleInfo._enemyRoleId));

        const string R = "UI_Battle_Result_Skyladder(Clone)/";
        TestServer.RunUntil(() => Has(R + "Content/Continue"), 30000);
        // Officer 11's states went to the center, and none went to the main server on the next
        // line.
        Assert.Contains(center.Request<FightInfoChangeRequest>((int)CMD.CMD_FIGHT_INFO_CHANGE).fightInfos, i => i.officerId == 11);
        Assert.DoesNotContain((int)CMD.CMD_FIGHT_INFO_CHANGE, server.RequestCmds());
        Assert.True(Find(R + "Win").activeSelf && !Find(R + "Lose").activeSelf);
        Assert.Equal(("1230", "+30", "+5", "+40"), (Text(R + "Content/Score"), Text(R + "Content/ScoreChange"), Text(R + "Content/StraightWin"), Text(R + "Content/Exp")));
        Click(R + "Content/Continue");
        // Waits until the battle manager is gone, the city is back, and the ladder page is visible
        // again.
        TestServer.RunUntil(() => Object.FindObjectOfType<BattleManage>() == null && Object.FindObjectOfType<RPGManage>() != null && Find(P + "Me").activeInHierarchy, 20000);
        // The battle info is cleared once the city is back.
        Assert.Null(Game.getGame()._battleInfo);
        Assert.Empty(Engine.Exceptions);
    }

    // the rival drops out while both sides load (2027 answered by the offline push): the fight stops with "the other
    // side is offline", and the server's end (2008, won) still brings the ladder result; nothing more goes to the center
    [Fact]
    public void SkyLadderFightWhoseRivalDropsOutEndsOnTheServersResult()
    {
        using TestServer server = new TestServer();
        using TestServer center = new TestServer();
        // Every reply for this fight hangs on load finish: the acknowledgement, the rival-offline
        // message, the ladder result (1200 → 1210) and a won end.
        center.Answer((int)CMD.CENTER_LOGIN, new CenterLoginResponse { messageResponse = Ok() });
        center.Answer((int)CMD.PVP_FIGHT_LOAD_FINISH, new PVPLoadFinishResponse { messageResponse = Ok() });
        center.Answer((int)CMD.PVP_FIGHT_LOAD_FINISH, new PVPLoadFinishResponse(), (int)CMD.CMD_PVP_OFFLINE);
        center.Answer((int)CMD.PVP_FIGHT_LOAD_FINISH, new SkyLadderBattleResultResponse { preScore = 1200, curScore = 1210 }, (int)CMD.SKY_LADDER_BATTLE_RESULT);
        center.Answer((int)CMD.PVP_FIGHT_LOAD_FINISH, new FightEndResponse { isVictory = true, dropResults = new DropResult() }, (int)CMD.CMD_FIGHT_END);
        RPGManage city = EnterCity(server);
        LoginController.Instance._centerServerIp = "127.0.0.1";
        LoginController.Instance._centerServerPort = center.Port;
        Host.AddScenes();
        // The test skips the match search, so it opens the center socket itself before the fight
        // starts.
        Game.getGame().CreateSocketCenterServer();      // as the match search does
        PVPFightStartResponse start = new PVPFightStartResponse { checkpointId = 1, isActive = true, enemyRoleId = 9, timeLimit = 90 };
        start.fightUnits.Add(new FightUnit { officerId = 11, dataId = 101, hp = 1000, hpPercent = 1, speed = 3, position = new Tag { x = 1, y = 2 } });
        start.targetFightUnits.Add(new FightUnit { officerId = 21, dataId = 102, hp = 500, hpPercent = 1, speed = 3, position = new Tag { x = 6, y = 1 } });
        // The fight start is handed to the client as though it had come from the server, and the
        // battle starts without the formation step.
        CityTests.Receive(CMD.CMD_PVP_START, start);
        city.StartBattleNoFormation();

        const string R = "UI_Battle_Result_Skyladder(Clone)/";
        TestServer.RunUntil(() => Has(R + "Content/Continue"), 30000);
        Assert.Equal(Language.Get("对方已经掉线"), Text("WSMessageBoxPrefab(Clone)/Content/Msg"));
        Assert.True(Find(R + "Win").activeSelf);
        // 1210 - 1200 shows as "+10".
        Assert.Equal(("1210", "+10"), (Text(R + "Content/Score"), Text(R + "Content/ScoreChange")));
        // The fight stopped while loading, so no unit states were ever sent to the center.
        Assert.DoesNotContain((int)CMD.CMD_FIGHT_INFO_CHANGE, center.RequestCmds());
        Assert.Empty(Engine.Exceptions);
    }

    private const string LOBBY = "UI_Jade_Lobby(Clone)/";
    /// <summary>
    /// The grid's first cell holds one page of tables, with Table1 and Table2 as its two slots.
    /// </summary>
    private const string CELL = LOBBY + "Table/Scroll/Grid/UI_Jade_Lobby_Cell(Clone)/";

    // The jade lobby opened from the city on page 1 of 2: table 1 with both seats free, table 2 with Cao Cao on the Xi seat;
    // the server's clock and the player's jade counters (rob count 3, compose count 5, a failed rob cooling down 90 s) as pushed after login
    private static RPGManage OpenJadeLobby(TestServer server)
    {
        // Page 1 of 2 shows as "1/2", and the left button stays hidden on the first page.
        JadeEnterLobbyResponse lobby = new JadeEnterLobbyResponse { messageResponse = Ok(), curPageNum = 1, totalPageNum = 2 };
        lobby.tableInfos.Add(new JadeTableInfo { tableId = 1, tableName = "Table 1", dataId = 29401 });
        lobby.tableInfos.Add(new JadeTableInfo { tableId = 2, tableName = "Table 2", dataId = 29401, playerXi = new JadeTablePlayerInfo { roleId = 3, name = "Cao Cao", icon = 1 } });
        server.Answer((int)CMD.JADE_ENTER_LOBBY, lobby);
        RPGManage city = EnterCity(server);
        // The server clock is pushed as the local time now, so the cool-down of now + 90000 ms
        // reads as 90 s left, shown from "01:" (1 min 30 s).
        long now = System.DateTimeOffset.Now.ToUnixTimeMilliseconds();
        CityTests.Receive(CMD.CMD_HEART_BEAT, new HeartBeatResponse { messageResponse = Ok(), lastHeartBeatTime = now });
        CityTests.Receive(CMD.JADE_INIT, new JadeInitResponse { messageResponse = Ok(), leftRobCount = 3, leftTotalComposeCount = 5, robCdTime = now + 90000 });

        city.OpenPage(UIPageName.JADE);
        // The lobby is ready once Table 1's name has come from the lobby answer.
        TestServer.RunUntil(() => Has(CELL + "Table1") && Text(CELL + "Table1/Name") == "Table 1");
        return city;
    }

    // the lobby shows the counters, the rob cool-down and page 1's tables; "right" asks for page 2;
    // the cool-down is reset for diamonds after the confirmation; a pushed record is listed
    [Fact]
    public void JadeLobbyBrowsesTablesAndResetsTheRobCoolDown()
    {
        using TestServer server = new TestServer();
        JadeCheckPageResponse page2 = new JadeCheckPageResponse { messageResponse = Ok(), pageNum = 2 };
        // Page 2 has a single table, so its cell's second slot stays inactive.
        page2.tableInfos.Add(new JadeTableInfo { tableId = 5, tableName = "Table 5", dataId = 29401, isInCompose = false });
        server.Answer((int)CMD.JADE_CHECK_PAGE, page2);
        // The reset is acknowledged with its cost, and the same request then gets a pushed jade
        // record.
        server.Answer((int)CMD.JADE_ROB_CD_RESET, new JadeRobCdResetResponse { messageResponse = Ok(), costDiamond = 200 });
        server.Answer((int)CMD.JADE_ROB_CD_RESET, new JadeRecordPushResponse { recordInfo = new JadeRecordInfo { type = 1, playerYu = "Liu Bei", playerXi = "Cao Cao", dataId = 29401 } }, (int)CMD.JADE_PUSH_RECORD);
        OpenJadeLobby(server);
        // Set after the lobby opens, so the reset leaves 500 - 200 = 300.
        Game.getGame()._playerInfo._diamond = 500;

        Assert.Equal(("3", "5", "1/2"), (Text(LOBBY + "Title/Rob"), Text(LOBBY + "Title/Compose"), Text(LOBBY + "Page")));
        Assert.Equal(("icon_jade_yu", "0"), (Find(LOBBY + "Title/Items/Item1/Icon").GetComponent<UISprite>().spriteName, Text(LOBBY + "Title/Items/Item1/Count")));
        Assert.StartsWith(Language.Get("抢夺失败冷却:") + "01:", Text(LOBBY + "RobCd"));
        Assert.Equal(("Heirloom Seal", "Cao Cao", Language.Get("等待中")), (Text(CELL + "Table2/Jade"), Text(CELL + "Table2/NameXi"), Text(CELL + "Table2/State")));
        Assert.False(Find(LOBBY + "BtnLeft").activeSelf);

        Click(LOBBY + "BtnRight");
        // Page 2's tables show in the grid's second cell, whose first slot reads "Table 5".
        TestServer.RunUntil(() => Text(LOBBY + "Page") == "2/2" && Has(LOBBY + "Table/Scroll/Grid") && Find(LOBBY + "Table/Scroll/Grid").transform.GetChild(1).Find("Table1/Name").GetComponent<UILabel>().text == "Table 5");
        Assert.Equal(2, server.Request<JadeCheckPageRequest>((int)CMD.JADE_CHECK_PAGE).pageNum);
        Assert.False(Find(LOBBY + "Table/Scroll/Grid").transform.GetChild(1).Find("Table2").gameObject.activeSelf);

        Click(LOBBY + "BtnRobCdReset");
        // The request goes out only after this confirmation's first button is clicked.
        Assert.Equal(Language.Get("是否花费{0}钻石立即重置抢夺冷却时间？", 200), Text("WSMessageBoxPrefab(Clone)/Content/Msg"));
        Click("WSMessageBoxPrefab(Clone)/Content/Btn1");
        TestServer.RunUntil(() => !Find(LOBBY + "BtnRobCdReset").activeSelf);
        // The 200 cost is taken (500 → 300), the cool-down label is emptied and the reset button
        // hides.
        Assert.Equal((300, ""), (Game.getGame()._playerInfo._diamond, Text(LOBBY + "RobCd")));
        // a record the server pushes shows beside the lobby, written from p_jade_record
        TestServer.RunUntil(() => Object.FindObjectOfType<UIJadeRecord>()._labelRecords.text.EndsWith("Liu Bei and Cao Cao composed the Heirloom Seal"));
        Assert.Empty(Engine.Exceptions);
    }

    // Cao Cao's table starts composing (push 26010); robbing him from his table (26015) starts the fight at once,
    // and the fight won with the server's rob result (26016) shows the jade award after the victory panel
    [Fact]
    public void JadeRobOfAComposingPlayerFightsAndShowsTheAward()
    {
        using TestServer server = new TestServer();
        // The rob answer carries both sides of the fight, which starts straight away with no
        // formation step.
        JadeTableRobJadeResponse rob = new JadeTableRobJadeResponse { messageResponse = Ok(), timeLimit = 90 };
        rob.fightUnits.Add(new FightUnit { officerId = 11, dataId = 101, hp = 1000, hpPercent = 1, speed = 3, position = new Tag { x = 1, y = 2 } });
        rob.targetFightUnits.Add(new FightUnit { officerId = 21, dataId = 9001, hp = 500, hpPercent = 1, speed = 3, position = new Tag { x = 6, y = 1 } });
        server.Answer((int)CMD.JADE_TABLE_ROB_PLAYER, rob);
        // isSuccess with 12 personal points, 5 guild points and 30 diamonds: shown as "+12", "+5"
        // and a single item "x30".
        JadeTableRobResultResponse result = new JadeTableRobResultResponse { isSuccess = true, myScore = 12, mySocietyScore = 5, dropResult = new DropResult { diamond = 30 } };
        server.Answer((int)CMD.CMD_FIGHT_INFO_CHANGE, result, (int)CMD.JADE_TABLE_ROB_RESULT);
        server.Answer((int)CMD.CMD_FIGHT_INFO_CHANGE, new FightEndResponse { isVictory = true, dropResults = new DropResult() }, (int)CMD.CMD_FIGHT_END);
        OpenJadeLobby(server);
        Host.AddScenes();
        // Table 2 starts composing, with its finish ten minutes ahead, so the player on its Xi
        // seat can be robbed.
        CityTests.Receive(CMD.JADE_TABLE_START, new JadeTableStartResponse { tableId = 2, finishTime = System.DateTimeOffset.Now.ToUnixTimeMilliseconds() + 600000 });

        Assert.True(UICamera.Click(Find(CELL + "Table2")));
        Click("UI_Jade_Table_Panel(Clone)/Xi/Btn");
        Assert.Equal(Language.Get("是否要抢夺该玩家？"), Text("WSMessageBoxPrefab(Clone)/Content/Msg"));
        Click("WSMessageBoxPrefab(Clone)/Content/Btn1");
        TestServer.RunUntil(() => Has("UI_Jade_Award_Panel(Clone)") && Has("UI_Battle_Result_Win(Clone)"), 20000);
        JadeTableRobJadeRequest request = server.Request<JadeTableRobJadeRequest>((int)CMD.JADE_TABLE_ROB_PLAYER);
        // Xi is the seat the other player holds on table 2.
        Assert.Equal((2, JadeTableSeatType.Xi, BattleType.PVP_JADE_ROB), (request.tableId, request.seatType, Game.getGame()._battleInfo._type));
        const string A = "UI_Jade_Award_Panel(Clone)/Window/";
        Assert.Equal((Language.Get("抢夺成功"), "+12", "+5", Language.Get("领取")), (Text(A + "Title"), Text(A + "MyScore"), Text(A + "SocietyScore"), Text(A + "Btn/Label")));
        Assert.Equal(("x30", false, false), (Text(A + "Items/Item1/Count"), Find(A + "Items/Item2").activeSelf, Find(A + "Tip").activeSelf));
        // The pushed rob count of 3 drops to 2 after the rob.
        Assert.Equal(2, Game.getGame()._playerInfo._jadeInfo._leftRobCount);
        // The stored rob result is null by the time the award panel is up.
        Assert.Null(Game.getGame()._playerInfo._jadeInfo._myRobResult);

        Click(A + "Btn");
        TestServer.RunUntil(() => !Has("UI_Jade_Award_Panel(Clone)"));
        Assert.Empty(Engine.Exceptions);
    }

    // a table opened from the lobby: sitting on the free Yu seat, calling for the Xi seat in the world chat, getting ready;
    // a ready player cannot leave
    [Fact]
    public void JadeTableSitsCallsForHelpAndGetsReady()
    {
        using TestServer server = new TestServer();
        // The player the sit message puts on the Yu seat; the table then shows this name there.
        JadeTablePlayerInfo me = new JadeTablePlayerInfo { roleId = 7, name = "Liu Bei", icon = 1 };
        server.Answer((int)CMD.JADE_TABLE_SIT, new JadeTableSitResponse { messageResponse = Ok() });
        // The sit request is acknowledged, and then a message seats the player on table 1's Yu
        // seat.
        server.Answer((int)CMD.JADE_TABLE_SIT, new JadeTablePlayerSitResponse { tableId = 1, seatType = JadeTableSeatType.Yu, player = me }, (int)CMD.JADE_TABLE_PLAYER_SIT);
        server.Answer((int)CMD.JADE_TABLE_READY, new JadeTableReadyResponse { messageResponse = Ok() });
        server.Answer((int)CMD.JADE_TABLE_READY, new JadeTablePlayerReadyResponse { tableId = 1, seatType = JadeTableSeatType.Yu }, (int)CMD.JADE_TABLE_PLAYER_READY);
        OpenJadeLobby(server);

        Assert.True(UICamera.Click(Find(CELL + "Table1")));
        const string T = "UI_Jade_Table_Panel(Clone)/";
        Assert.Equal((Language.Get("坐下"), Language.Get("坐下")), (Text(T + "Yu/Btn/Label"), Text(T + "Xi/Btn/Label")));
        // The chat group stays hidden until the player is seated.
        Assert.False(Find(T + "Chat").activeSelf);

        Click(T + "Yu/Btn");
        TestServer.RunUntil(() => Text(T + "Yu/Name") == "Liu Bei");
        JadeTableSitRequest sit = server.Request<JadeTableSitRequest>((int)CMD.JADE_TABLE_SIT);
        Assert.Equal((1, JadeTableSeatType.Yu), (sit.tableId, sit.seatType));
        Assert.Equal(Language.Get("准备"), Text(T + "Yu/Btn/Label"));
        // Once seated, the seat button reads "ready" and a ready countdown starts.
        Assert.StartsWith(Language.Get("准备倒计时:"), Text(T + "Time"));

        Click(T + "Chat/BtnWorld");
        // 17002 has no named command here and is cast as it is; the chat call names page 1, the
        // table name, table id 1, the jade's name and the missing Xi seat.
        WaitRequest(server, (CMD)17002);
        SendChatInfoRequest call = server.Request<SendChatInfoRequest>(17002);
        Assert.Equal((ChatChannelType.Public, Language.Get("第{0}页{1}({2}号桌)合成{3}，缺{4}，速来！", 1, "Table 1", 1, "Heirloom Seal", Language.Get("玺"))), (call.channelType, call.chatContent));

        Click(T + "Yu/Btn");
        // The ready message turns the button into "cancel ready".
        TestServer.RunUntil(() => Text(T + "Yu/Btn/Label") == Language.Get("取消准备"));
        Click(T + "Yu/BtnLeave");
        Assert.Equal(Language.Get("准备状态下无法离开"), (Object.FindObjectOfType(typeof(WSMessageDlg)) as WSMessageDlg)._lbMsg.text);
        // Leaving while ready is refused on the client, so no leave request is sent.
        Assert.DoesNotContain((int)CMD.JADE_TABLE_LEAVE, server.RequestCmds());
        Assert.Empty(Engine.Exceptions);
    }
}
