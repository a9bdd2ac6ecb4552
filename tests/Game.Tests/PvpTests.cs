/*
 * Drives the PvP and competition pages: sign-in, pyramid, rankings, arena, arena records, and
 * daily missions with achievements. Each test registers the TestServer answers first, then enters
 * a level-30 city and connects, and opens the page by a HUD click or city.OpenPage. It waits with
 * TestServer.RunUntil and checks what is drawn, what the player's data holds and which requests
 * were sent. Find resolves paths through the centre anchor's Transform, so inactive objects are
 * found too, and the tests can check that an object is hidden. Click here runs no frame, so
 * callers wait or run frames themselves.
 */
using ixteTro;
using UnityEngine;
using Xunit;

// PvP and competition: each page opened from the city the way the game opens it,
// its requests answered by a TestServer, what the player sees checked
public class PvpTests
{
    /// <summary>
    /// Used only with GameObject.Find in wait conditions, where a missing object must give null and
    /// not fail the test.
    /// </summary>
    private const string CENTER = "UIRoot_2D(Clone)/Camera/Anchor_Center/";

    // The city of a level-30 player (CityTests' set-up, no stage won), connected to the test server
    private static RPGManage EnterCity(TestServer server, int vip = 0)
    {
        // The city is built before the server connects, so the answers registered beforehand serve
        // the page requests made after entry.
        RPGManage city = CityTests.EnterCity(30, vip, false);
        server.Connect();
        return city;
    }

    private static MessageResponse Ok() => CityTests.Ok();

    /// <summary>
    /// Hands a message to the game as if the server had pushed it for cmd, with no request
    /// recorded.
    /// </summary>
    private static void Receive<T>(CMD cmd, T message) => CityTests.Receive(cmd, message);

    /// <summary>
    /// Transform.Find also finds inactive children, unlike GameObject.Find, so hidden heads or
    /// panels can be found and checked for activeSelf false. A missing object fails the test with
    /// the recorded exceptions.
    /// </summary>
    internal static GameObject Find(string path)
    {
        Transform t = UIRootManage.Instance._anchorCenter.transform.Find(path);
        GameObject go = t != null ? t.gameObject : null;
        Assert.True(go != null, "no object " + path + "; exceptions: " + string.Join("\n----\n", Engine.Exceptions));
        return go;
    }

    internal static string Text(string path)
    {
        return Find(path).GetComponent<UILabel>().text;
    }

    /// <summary>
    /// Runs no frame after the click; effects that need a frame or an answer are awaited by the
    /// caller.
    /// </summary>
    internal static void Click(string path)
    {
        Assert.True(UICamera.Click(Find(path)), "not clickable: " + path);
    }

    /// <summary>
    /// Polls until the server has recorded a request for cmd, whatever its answer.
    /// </summary>
    internal static void WaitRequest(TestServer server, CMD cmd)
    {
        TestServer.RunUntil(() => server.RequestCmds().Contains((int)cmd));
    }

    // the calendar asks for the month's list when it has opened, signing marks today's cell and shows the reward,
    // whose pop-up closes
    [Fact]
    public void SignCalendarListsTheMonthAndSigningShowsTheReward()
    {
        using TestServer server = new TestServer();
        // Month 5 is shown in the panel title.
        ShowSignInfosResponse list = new ShowSignInfosResponse { messageResponse = Ok(), curMonth = 5 };
        // Entered with signCount 2 before 1, yet the cells list the count-1 entry first, the one
        // carrying the VIP mark. This is the day order the test expects.
        list.signDataInfos.Add(new SignDataInfo { signCount = 2, dropId = 2, vipLevel = 0 });
        list.signDataInfos.Add(new SignDataInfo { signCount = 1, dropId = 1, vipLevel = 2 });
        server.Answer((int)CMD.CMD_SIGN_LIST, list);
        // Signing once sets the record to 1 and turns the first cell's sprite from orange to
        // purple.
        server.Answer((int)CMD.CMD_SIGN, new SignResponse { messageResponse = Ok(), signCount = 1, signDataType = SignDataType.once });
        RPGManage city = EnterCity(server);

        city.OpenPage(UIPageName.Sign);
        // Waits for two cells, one per sign entry of the answer.
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UISignPanel(Clone)/Window/Table/Scroll/Grid") is GameObject g && g.transform.childCount == 2);
        Assert.Equal(Language.Get("{0}月签到奖励", "5"), Text("UISignPanel(Clone)/Window/Title"));
        Assert.Equal(Language.Get("本月已累计签到{0}次", "0"), Text("UISignPanel(Clone)/Window/Record"));
        UISignCell[] cells = Find("UISignPanel(Clone)/Window/Table/Scroll/Grid").GetComponentsInChildren<UISignCell>();
        Assert.Equal(new[] { "x100", "x10" }, System.Array.ConvertAll(cells, c => c._count.text));   // sorted by day
        Assert.Equal((true, false), (cells[0]._vip.activeSelf, cells[1]._vip.activeSelf));
        Assert.Equal("sp_sign_orange", cells[0]._state.spriteName);

        Click("UISignPanel(Clone)/Window/BtnGet");
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UISignRewardPanel(Clone)") != null);
        Assert.Equal(Language.Get("本月已累计签到{0}次", "1"), Text("UISignPanel(Clone)/Window/Record"));
        Assert.Equal("sp_sign_purple", cells[0]._state.spriteName);
        // The reward shows VIP2 for the double, taken from that day's vipLevel of 2.
        Assert.Equal(Language.Get("{0}领取双倍奖励", "VIP2"), Text("UISignRewardPanel(Clone)/Window/Vip"));
        // After signing, the game also asks for the player's info; the test waits for that request
        // before closing the pop-up.
        WaitRequest(server, CMD.CMD_GET_PLAYER_INFO);
        Click("UISignRewardPanel(Clone)/Window/BtnClose");
        // Twelve frames let the reward pop-up finish closing before it is checked for absence.
        GameWorld.RunFrames(12);
        Assert.Null(GameObject.Find(CENTER + "UISignRewardPanel(Clone)"));

        // signed once, but the day's double needs VIP 2: the second click offers the VIP page instead of signing again
        Click("UISignPanel(Clone)/Window/BtnGet");
        GameWorld.RunFrames(1);
        // Still only the first sign request: the second click sends nothing.
        Assert.Single(server.RequestCmds().FindAll(c => c == (int)CMD.CMD_SIGN));
        Assert.NotNull(Object.FindObjectOfType(typeof(WSMessageBox)));
        Assert.Empty(Engine.Exceptions);
    }

    // the pyramid lists the invited players and their rewards; a reward is claimed up to its limit, after which its
    // greyed button takes no click; an invite code is made
    [Fact]
    public void PyramidListsChildrenClaimsARewardAndCreatesACode()
    {
        using TestServer server = new TestServer();
        PyramidChildListResponse children = new PyramidChildListResponse { messageResponse = Ok() };
        children.childs.Add(new NodeInfo { nikeName = "Zhang Fei", level = 12 });
        children.childs.Add(new NodeInfo { nikeName = "Ma Chao", level = 9 });
        // 5 finishes capped at 3 with 2 taken: the count reads "2/3" and the button offers 1 more
        // claim.
        children.rewards.Add(new RewardInfo { id = 24001, finishCount = 5, useCount = 2 });
        server.Answer((int)CMD.PYRAMID_CHILD_LIST, children);
        // The claim answer names 24001, which moves that reward to "3/3" and finished.
        server.Answer((int)CMD.PYRAMID_GET_REWARD, new PyramidGetRewardResponse { messageResponse = Ok(), id = 24001, dropResult = new DropResult() });
        server.Answer((int)CMD.PYRAMID_CODE_CREATE, new PyramidCodeCreateResponse { messageResponse = Ok(), code = "LB7Q2" });
        EnterCity(server);

        Click("UI_RPG_Main(Clone)/BtnPyramid");
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UIPyramidPanel(Clone)/Rewards/Scroll/Grid") is GameObject g && g.transform.childCount == 1);
        UIPyramidNodeCell[] nodes = Find("UIPyramidPanel(Clone)/Nodes/Scroll/Grid").GetComponentsInChildren<UIPyramidNodeCell>();
        Assert.Equal(new[] { "Zhang Fei", "Ma Chao" }, System.Array.ConvertAll(nodes, c => c._name.text));
        Assert.Equal("Lv.9", nodes[1]._level.text);
        const string REWARD = "UIPyramidPanel(Clone)/Rewards/Scroll/Grid/UIPyramidRewardCell(Clone)/";
        Assert.Equal("A friend reaches level 10", Text(REWARD + "Title"));
        Assert.Equal("2/3", Text(REWARD + "Count"));
        Assert.Equal(Language.Get("领取x{0}", 1), Text(REWARD + "BtnGet/Label"));   // 5 done, capped at 3, 2 taken

        Click(REWARD + "BtnGet");
        WaitRequest(server, CMD.PYRAMID_GET_REWARD);
        Assert.Equal(24001, server.Request<PyramidGetRewardRequest>((int)CMD.PYRAMID_GET_REWARD).id);
        // Polls until the cell redraws with 3 of 3 taken.
        TestServer.RunUntil(() => GameObject.Find(CENTER + REWARD + "Count") is GameObject c && c.GetComponent<UILabel>().text == "3/3");
        Assert.Equal(Language.Get("已完成"), Text(REWARD + "BtnGet/Label"));
        // The finished button refuses the click, and the single recorded claim shows nothing more
        // was sent.
        Assert.False(UICamera.Click(Find(REWARD + "BtnGet")));     // greyed: its collider takes no click
        Assert.Single(server.RequestCmds().FindAll(c => c == (int)CMD.PYRAMID_GET_REWARD));

        Click("UIPyramidPanel(Clone)/BtnCall");
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UIPyramidCodePanel(Clone)") != null);
        // The code from the create answer is shown unchanged in the code panel.
        Assert.Equal("LB7Q2", Text("UIPyramidCodePanel(Clone)/Code"));
        Assert.Empty(Engine.Exceptions);
    }

    // the rankings open on the level list (the player's own place found by role id), switch to war power, show a player's
    // detail with his generals
    [Fact]
    public void RankingsShowTheListsAndMyPlaceAndAPlayersDetail()
    {
        using TestServer server = new TestServer();
        RankingLevelResponse level = new RankingLevelResponse { messageResponse = Ok() };
        // Rank 1 gets the first-place icon, and VIP level 3 shows as "VIP3".
        level.RankingLeverList.Add(new RankingInfo { ranking = 1, name = "Cao Cao", roleID = 3, roleLevel = 40, vipLevel = 3 });
        // MyRank reads 2, this entry's ranking, as the place found by role id.
        level.RankingLeverList.Add(new RankingInfo { ranking = 2, name = "Liu Bei", roleID = 7, roleLevel = 30 });
        server.Answer((int)CMD.RANKING_LEVEL, level);
        RankingWarResponse war = new RankingWarResponse { messageResponse = Ok() };
        // The war list holds only role 5, so MyRank shows the not-listed text after the switch.
        war.RankingWarList.Add(new RankingInfo { ranking = 4, name = "Sun Quan", roleID = 5, roleWar = 9000 });
        server.Answer((int)CMD.RANKING_WAR, war);
        ArenaRankPlayerInfo detail = new ArenaRankPlayerInfo { playerName = "Sun Quan", playerRankOrder = 4, playerPower = 9000 };
        // One general in the detail, so Head1 is filled and Head2 hidden.
        detail.officerInfos.Add(new ArenaPlayerOfficerInfo { dataId = 102, level = 30, qLevel = OfficerQualityLevel.NORMAL });
        server.Answer((int)CMD.RANKING_CHECK, new RankingCheckResponse { messageResponse = Ok(), playerDetailInfo = detail });
        EnterCity(server);

        Click("UI_RPG_Main(Clone)/FunOther/BtnRanking");
        const string GRID = "UI_Ranking_Panel(Clone)/Table/Scroll/Grid";
        // Waits for two ranking cells, the two entries of the level answer.
        TestServer.RunUntil(() => GameObject.Find(CENTER + GRID) is GameObject g && g.GetComponentsInChildren<RankingCell>().Length == 2);
        RankingCell[] cells = Find(GRID).GetComponentsInChildren<RankingCell>();
        Assert.Equal(new[] { "Cao Cao", "Liu Bei" }, System.Array.ConvertAll(cells, c => c._label1.text));
        Assert.Equal(("sp_first", "VIP3"), (cells[0]._levelIcon.spriteName, cells[0]._labelVipLevel.text));
        Assert.Equal(Language.Get("我的排名:{0}", "2"), Text("UI_Ranking_Panel(Clone)/MyRank"));
        Assert.Equal("btn_tab_select", Find("UI_Ranking_Panel(Clone)/BtnLevel/Background").GetComponent<UISprite>().spriteName);

        // war power: not on the list
        Click("UI_Ranking_Panel(Clone)/BtnWar");
        TestServer.RunUntil(() => Text("UI_Ranking_Panel(Clone)/MyRank") == Language.Get("我的排名:{0}", Language.Get("未上榜")));
        RankingCell cell = Find(GRID).GetComponentInChildren<RankingCell>();
        Assert.Equal(("4", Language.Get("战力:{0}", Global.GetFormatNum(9000))), (cell._label0.text, cell._label3.text));

        Assert.True(UICamera.Click(cell.gameObject));
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UI_Normal_Pk_Rank_Detail(Clone)") != null);
        RankingCheckRequest check = server.Request<RankingCheckRequest>((int)CMD.RANKING_CHECK);
        // The detail request carries the clicked cell's ranking 4 and the list type that was
        // showing.
        Assert.Equal((4, RankingType.War), (check.ranking, check.rankingType));
        Assert.Equal("Sun Quan", Text("UI_Normal_Pk_Rank_Detail(Clone)/Window/Name"));
        // The detail has no society, so its society part stays hidden.
        Assert.False(Find("UI_Normal_Pk_Rank_Detail(Clone)/Window").transform.Find("Society").gameObject.activeSelf);
        Assert.Equal(("Guan Yu", "30"), (Text("UI_Normal_Pk_Rank_Detail(Clone)/Window/Heads/Head1/Name"), Text("UI_Normal_Pk_Rank_Detail(Clone)/Window/Heads/Head1/Level")));
        Assert.False(Find("UI_Normal_Pk_Rank_Detail(Clone)/Window").transform.Find("Heads/Head2").gameObject.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// Power is 1000 plus the rank, so each opponent gets a distinct value.
    /// </summary>
    private static ArenaPlayerInfo Enemy(string name, int rank)
    {
        return new ArenaPlayerInfo { playerName = name, playerRankOrder = rank, playerLevel = 20, playerPower = 1000 + rank };
    }

    // the arena shows my rank, team, attempts and the opponents by rank; "change" asks for new ones; a challenge
    // prepares an arena battle on that rank; with the cool-down running the button offers the diamond reset instead
    [Fact]
    public void ArenaShowsRankAttemptsOpponentsChangesThemAndChallenges()
    {
        using TestServer server = new TestServer();
        // 1 attack made of 5 shows "4/5" left. cleanAttackTimeCost 20 is the diamond price shown
        // once the cool-down runs.
        ShowArenaResponse arena = new ShowArenaResponse { messageResponse = Ok(), rankOrder = 57, maxRankOrder = 30, attackCount = 1, maxAttackCount = 5, cleanAttackTimeCost = 20 };
        // Ranks 50, 0 and 40 are shown as 40, 50 and then 0: ascending, with rank 0 last and
        // labelled "10000+".
        arena.arenaPlayerInfos.AddRange(new[] { Enemy("Yuan Shao", 50), Enemy("Npc", 0), Enemy("Lu Bu", 40) });
        server.Answer((int)CMD.ARENA_INIT, arena);
        server.Answer((int)CMD.ARENA_RECORD, new ShowArenaRecordResponse { messageResponse = Ok() });
        SearchPlayerResponse search = new SearchPlayerResponse { messageResponse = Ok() };
        // Ranks 55, 45 and 52 come back ordered 45, 52, 55 after the change.
        search.arenaPlayerInfos.AddRange(new[] { Enemy("Dong Zhuo", 55), Enemy("Ma Teng", 45), Enemy("Gongsun Zan", 52) });
        server.Answer((int)CMD.ARENA_CHANGE_ENEMY, search);
        RPGManage city = EnterCity(server);
        AllCardsResponse cards = new AllCardsResponse { messageResponse = Ok() };
        cards.officerList.Add(new OfficerInfo { officerId = 601, dataId = 21001, level = 10, position = 1, state = OfficerState.BATTLE, qLevel = OfficerQualityLevel.NORMAL });
        // Pushed after entering the city, so the arena's team shows this one BATTLE general as
        // Head1 and hides Head2.
        Receive(CMD.CMD_ALL_CARDS, cards);

        city.OpenPage(UIPageName.Arena);
        const string P = "UI_Normal_Pk_Panel(Clone)/";
        TestServer.RunUntil(() => GameObject.Find(CENTER + P + "Center") != null);
        Assert.Equal(("57", "4/5", Language.Get("换一批")), (Text(P + "Rank"), Text(P + "Bottom/Count"), Text(P + "Bottom/BtnChange/Label")));
        Assert.Equal(new[] { "Lu Bu", "Yuan Shao", "Npc" }, new[] { Text(P + "Center/Enemy1/Name"), Text(P + "Center/Enemy2/Name"), Text(P + "Center/Enemy3/Name") });
        Assert.Equal(Language.Get("排名:{0}", "10000+"), Text(P + "Center/Enemy3/Rank"));
        Assert.Equal(("Ma Chao", "10"), (Text(P + "MyTeam/Head1/Name"), Text(P + "MyTeam/Head1/Level")));
        Assert.False(Find(P + "MyTeam/Head2").activeSelf);
        // Opening the arena also asks for the records.
        Assert.Contains((int)CMD.ARENA_RECORD, server.RequestCmds());

        Click(P + "Bottom/BtnChange");
        TestServer.RunUntil(() => Text(P + "Center/Enemy1/Name") == "Ma Teng");
        Assert.Equal(new[] { "Gongsun Zan", "Dong Zhuo" }, new[] { Text(P + "Center/Enemy2/Name"), Text(P + "Center/Enemy3/Name") });
        Assert.True(Find(P + "Center/Cover").activeSelf);    // no new search for 3 seconds

        // Enemy2 is now rank 52, so the battle being prepared is a normal PvP on rank 52.
        Click(P + "Center/Enemy2/BtnBattle");
        Assert.Equal((BattleType.PVP_NORMAL, 52), (Game.getGame()._battleInfo._type, Game.getGame()._battleInfo._attackRank));

        // the next init has the attack cool-down running: the button resets it for diamonds
        server.ClearAnswer((int)CMD.ARENA_INIT);
        arena.nextAttackTime = 120000;
        server.Answer((int)CMD.ARENA_INIT, arena);
        Game.getGame().SendArenaInit(true);
        // With the cool-down running, the change button reads as reset and shows the 20-diamond
        // cost.
        TestServer.RunUntil(() => Text(P + "Bottom/BtnChange/Label") == Language.Get("立即重置"));
        Assert.Equal("20", Text(P + "Bottom/Cost/Num"));
        // A challenge during the cool-down offers the diamond reset instead of preparing a battle.
        Click(P + "Center/Enemy1/BtnBattle");
        Assert.Equal(Language.Get("重置时间将花费{0}钻石", "20"), Text("WSMessageBoxPrefab(Clone)/Content/Msg"));
        Assert.Empty(Engine.Exceptions);
    }

    // the records screen (from the arena) lists the fights newest first and remembers the newest one's time (what the
    // arena's "new record" mark compares with); a record's detail shows that enemy's generals, unused heads hidden
    [Fact]
    public void ArenaRecordsListNewestFirstRememberTheNewestAndShowAnEnemysGenerals()
    {
        using TestServer server = new TestServer();
        server.Answer((int)CMD.ARENA_INIT, new ShowArenaResponse { messageResponse = Ok(), rankOrder = 57, maxAttackCount = 5 });
        ShowArenaRecordResponse records = new ShowArenaRecordResponse { messageResponse = Ok() };
        // Lost with a rank change of -3: shown as the lose logo, the red arrow and "3" without its
        // sign.
        ArenaRecordInfo lost = new ArenaRecordInfo { enemyName = "Lu Bu", enemyLevel = 30, enemyPower = 9000, isWin = false, rankChange = -3, time = 2000 };
        lost.enemyOfficerInfos.Add(new ArenaPlayerOfficerInfo { dataId = 102, level = 20 });
        // Added first but older, with time 1000 against 2000, so it is listed second.
        records.recordInfos.Add(new ArenaRecordInfo { enemyName = "Dong Zhuo", enemyLevel = 20, isWin = true, rankChange = 5, time = 1000 });
        records.recordInfos.Add(lost);
        server.Answer((int)CMD.ARENA_RECORD, records);
        RPGManage city = EnterCity(server);

        city.OpenPage(UIPageName.Arena);
        const string P = "UI_Normal_Pk_Panel(Clone)/";
        TestServer.RunUntil(() => GameObject.Find(CENTER + P + "Center") != null);
        Click(P + "BtnRecord");
        const string R = "UI_Normal_Pk_Record(Clone)/";
        TestServer.RunUntil(() => GameObject.Find(CENTER + R + "Window/Table/Scroll/Grid") is GameObject g && g.transform.childCount == 2);
        UI_Normal_Pk_Record_Cell[] cells = Find(R + "Window/Table/Scroll/Grid").GetComponentsInChildren<UI_Normal_Pk_Record_Cell>();
        Assert.Equal(new[] { "Lu Bu", "Dong Zhuo" }, System.Array.ConvertAll(cells, c => c._labelName.text));
        Assert.Equal(("sp_lose", "sp_arrow_red2", "3"), (cells[0]._spLogo.spriteName, cells[0]._spChange.spriteName, cells[0]._labelChange.text));
        // The newest record's time, 2000, is stored as a string under this key.
        Assert.Equal("2000", PlayerPrefs.GetString("last_arena_record_time"));
        // The detail part stays hidden until a record's detail button is clicked.
        Assert.False(Find(R + "Detail").activeSelf);

        Assert.True(UICamera.Click(cells[0]._btnDetail));
        // The enemy's general with base id 102 is shown by name, with the power copied from the
        // record.
        Assert.Equal(("Lu Bu", "9000", "Guan Yu"), (Text(R + "Detail/Name"), Text(R + "Detail/Power"), Text(R + "Detail/Head1/Name")));
        Assert.False(Find(R + "Detail/Head2").activeSelf);
        Click(R + "Window/BtnClose");
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UI_Normal_Pk_Record(Clone)") == null);
        Assert.Empty(Engine.Exceptions);
    }

    // the mission page opens on the daily missions (finished first); a finished one is claimed: reward shown, mission gone,
    // also when the player has turned to another tab before the answer
    [Fact]
    public void DailyMissionsListFinishedFirstAndClaimingRemovesTheMission()
    {
        using TestServer server = new TestServer();
        DailyMissionResponse daily = new DailyMissionResponse { messageResponse = Ok() };
        // Not finished, with progress 1, shown as "1/3" and listed after the finished mission.
        daily.OtherMissionInfos.Add(new OtherMissionInfo { missionId = 24002, progress = 1, isFinish = false });
        // Listed second in the answer but shown first because it is finished.
        daily.OtherMissionInfos.Add(new OtherMissionInfo { missionId = 24001, progress = 1, isFinish = true });
        server.Answer((int)CMD.MISSION_DAILY, daily);
        server.Answer((int)CMD.ACHIEVEMENT_HAVES, new AchievementHavesResponse { messageResponse = Ok() });
        DropResult drop = new DropResult();
        // The claim answer names 24001, which is then removed from _dailyMissionList.
        server.Answer((int)CMD.MISSION_DAILY_REWARD, new DailyMissionAwardResponse { messageResponse = Ok(), missionId = 24001, dropResult = drop });
        EnterCity(server);

        Click("UI_RPG_Main(Clone)/Mission/BtnBranchMission");
        const string GRID = "UIMissionPanel(Clone)/Table/Scroll/Grid";
        TestServer.RunUntil(() => GameObject.Find(CENTER + GRID) is GameObject g && g.GetComponentsInChildren<UIMissionCell>().Length == 2);
        UIMissionCell[] cells = Find(GRID).GetComponentsInChildren<UIMissionCell>();
        Assert.Equal(new[] { "Win the arena", "Sign in" }, System.Array.ConvertAll(cells, c => c._labelTitle.text));
        Assert.Equal(("bg_wancheng", true), (cells[0]._spBg.spriteName, cells[0]._reward.activeSelf));
        Assert.Equal("1/3", cells[1]._labelCount.text);
        Assert.Equal("btn_tab_select", Find("UIMissionPanel(Clone)/BtnDaily/Background").GetComponent<UISprite>().spriteName);

        // the cells as the interface prints them (InstanceCellPool names each by its prefab path)
        Assert.True(Host.Click(Host.FindPath(CENTER + GRID + "/EmptyCell_1//package_UI/Mission/UIMissionCell")));     // not finished: nothing to claim
        Assert.True(Host.Click(Host.FindPath(CENTER + GRID + "/EmptyCell_0//package_UI/Mission/UIMissionCell")));
        // Switching to the target tab before the claim answer arrives must not stop the award from
        // showing or the mission from being removed.
        Click("UIMissionPanel(Clone)/BtnTarget");     // another tab before the answer comes
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UIAwardPanel(Clone)") != null);
        // The unfinished cell's click sent nothing: only one claim request is recorded.
        Assert.Single(server.RequestCmds().FindAll(c => c == (int)CMD.MISSION_DAILY_REWARD));
        Assert.Equal(24001, server.Request<DailyMissionAwardRequest>((int)CMD.MISSION_DAILY_REWARD).missionId);
        Assert.Equal(Language.Get("完成:{0}", "Win the arena"), Text("UIAwardPanel(Clone)/Window/Title"));
        // Only the unfinished mission is left in the player's daily list.
        Assert.Equal(new[] { 24002 }, Game.getGame()._playerInfo._dailyMissionList.ConvertAll(m => m._id));

        Click("UIAwardPanel(Clone)/Window/BtnOk");
        Click("UIMissionPanel(Clone)/BtnDaily");
        // Back on the daily tab, one cell is left.
        TestServer.RunUntil(() => Find(GRID).GetComponentsInChildren<UIMissionCell>().Length == 1);
        Assert.Empty(Engine.Exceptions);
    }

    // the HUD's main-mission button opens the mission page on the target tab; the achievements tab lists 25001's
    // answer finished first, claiming one shows the reward, puts the next achievement in its place and refreshes the HUD's main mission
    [Fact]
    public void MainMissionButtonOpensTheTargetTabAndAClaimedAchievementMakesWayForTheNext()
    {
        using TestServer server = new TestServer();
        AchievementHavesResponse haves = new AchievementHavesResponse { messageResponse = Ok() };
        // Not finished: progress 31 is shown as "31/40" and listed after the finished one.
        haves.achievementInfos.Add(new AchievementInfo { achievementID = 46003, process = 31, state = false });
        haves.achievementInfos.Add(new AchievementInfo { achievementID = 46001, process = 5, state = true });
        server.Answer((int)CMD.ACHIEVEMENT_HAVES, haves);
        server.Answer((int)CMD.MISSION_DAILY, new DailyMissionResponse { messageResponse = Ok() });
        // The claim answer brings the next achievement, 46002 at progress 5, which takes the
        // claimed one's place.
        server.Answer((int)CMD.ACHIEVEMENT_REWARD, new GetAchievementRewardResponse { messageResponse = Ok(), achievementID = 46001,
            dropResult = new DropResult(), nextAchievement = new AchievementInfo { achievementID = 46002, process = 5, state = false } });
        EnterCity(server);
        // The achievements tab is shown only with this flag off.
        LCClientConfig.Instance._clientConfig._isAppleCheck = false;    // as the client config sets it: the achievements tab shows
        // Pushed after the HUD was drawn, so the HUD label still reads "Over" until something
        // refreshes it.
        Receive(CMD.MAIN_MISSION, new MainMissionResponse { messageResponse = Ok(), currentMissionId = 1 });
        const string HUD_MISSION = "UI_RPG_Main(Clone)/Mission/BtnMainMission";
        Assert.Equal("Over", Text(HUD_MISSION + "/Label"));     // the HUD was drawn before the main mission came

        // This button opens the mission page with the target tab selected.
        Click(HUD_MISSION);
        Assert.Equal("btn_tab_select", Find("UIMissionPanel(Clone)/BtnTarget/Background").GetComponent<UISprite>().spriteName);
        Click("UIMissionPanel(Clone)/BtnAchievement");
        const string GRID = "UIMissionPanel(Clone)/Table/Scroll/Grid";
        TestServer.RunUntil(() => Find(GRID).GetComponentsInChildren<UIMissionCell>().Length == 2);
        UIMissionCell[] cells = Find(GRID).GetComponentsInChildren<UIMissionCell>();
        Assert.Equal(new[] { "First steps", "Veteran" }, System.Array.ConvertAll(cells, c => c._labelTitle.text));
        Assert.Equal(("bg_wancheng", true, "31/40"), (cells[0]._spBg.spriteName, cells[0]._reward.activeSelf, cells[1]._labelCount.text));

        // the cells as the interface prints them (InstanceCellPool names each by its prefab path)
        Assert.True(Host.Click(Host.FindPath(CENTER + GRID + "/EmptyCell_1//package_UI/Mission/UIMissionCell")));     // not finished: nothing to claim
        Assert.True(Host.Click(Host.FindPath(CENTER + GRID + "/EmptyCell_0//package_UI/Mission/UIMissionCell")));
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UIAwardPanel(Clone)") != null);
        Assert.Single(server.RequestCmds().FindAll(c => c == (int)CMD.ACHIEVEMENT_REWARD));
        Assert.Equal(46001, server.Request<GetAchievementRewardRequest>((int)CMD.ACHIEVEMENT_REWARD).achievement);
        Assert.Equal(Language.Get("完成:{0}", "First steps"), Text("UIAwardPanel(Clone)/Window/Title"));
        // Claiming the achievement also redraws the HUD's main-mission label, which now shows
        // mission 1's title.
        Assert.Equal("First victory", Text(HUD_MISSION + "/Label"));

        Click("UIAwardPanel(Clone)/Window/BtnOk");
        // Waits for the second cell to become the next achievement; the first stays the unfinished
        // 31/40 one.
        TestServer.RunUntil(() => Find(GRID).GetComponentsInChildren<UIMissionCell>()[1]._labelTitle.text == "Seasoned");
        Assert.Equal(new[] { "Veteran 31/40", "Seasoned 5/20" },       // the next one takes the claimed one's place in the list
            System.Array.ConvertAll(Find(GRID).GetComponentsInChildren<UIMissionCell>(), c => c._labelTitle.text + " " + c._labelCount.text));
        Assert.Empty(Engine.Exceptions);
    }
}
