using ixteTro;
using UnityEngine;
using Xunit;

// The society pages and the social pages (friends, player card, chat, mail, the Facebook share), opened from the
// city's HUD as the player opens them, with the requests answered by a TestServer
public class SocialTests
{
    private const string CENTER = "UIRoot_2D(Clone)/Camera/Anchor_Center/";
    private const string HUD = CENTER + "UI_RPG_Main(Clone)/";

    // the city of a player at the society's open level (15), connected to a test server
    private static TestServer City(int level = 15) => CityTests.ConnectedCity(level, out _);

    // a society of the player (role 7, its leader) with a deputy and three members
    internal static SociatyInitResponse Wolves()
    {
        SociatyInitResponse society = new SociatyInitResponse { messageResponse = CityTests.Ok(), id = 77, name = "Wolves", notice = "Hold the pass", maxCount = 30, rank = 4, sociatyJoinLimit = SociatyJoinLimit.Everyone, limitLevel = 15 };
        society.members.Add(Member(7, "Liu Bei", SociatyJob.R5, 1000, true));
        society.members.Add(Member(8, "Cao Ren", SociatyJob.R4, 800, false));
        society.members.Add(Member(9, "Asu", SociatyJob.R1, 300, false));
        society.members.Add(Member(10, "Bai", SociatyJob.R1, 100, true));
        society.members.Add(Member(11, "Cen", SociatyJob.R1, 200, true));
        return society;
    }

    private static SociatyMemberInfo Member(long roleId, string name, SociatyJob job, int power, bool online)
    {
        return new SociatyMemberInfo { roleCardInfo = new RoleCardInfo { roleId = roleId, roleName = name, roleLevel = 20 }, sociatyJob = job, power = power, isOnLine = online };
    }

    // the HUD's society button for a member of the given society: the state check (22026), the hub, the society (22006)
    internal static void OpenHub(TestServer server, SociatyInitResponse society)
    {
        server.Answer((int)CMD.SOCIETY_STATE_CHECK, new AskSociatyIdResponse { messageResponse = CityTests.Ok(), sociatyId = society.id });
        server.Answer((int)CMD.SOCIETY_CHECK, society);
        Click(HUD + "FunOther/BtnSociety");
        TestServer.RunUntil(() => Game.getGame()._playerInfo._societyInfo._baseInfo._name == society.name);
    }

    private static void Click(string path) => ShopActivityTests.Click(path);

    private static string Text(string path) => ShopActivityTests.Text(path);

    private static void NoErrors() => ShopActivityTests.NoExceptions();

    // the HUD's society button asks the society state (22026); a member gets the hub, which loads the society (22006)
    [Fact]
    public void SocietyButtonOfAMemberOpensTheHubAndLoadsTheSociety()
    {
        using TestServer server = City();
        OpenHub(server, Wolves());

        Assert.NotNull(GameObject.Find(CENTER + "UI_Society_Panel(Clone)"));
        Assert.Equal(77, Game.getGame()._playerInfo._societyInfo._baseInfo._id);
        Assert.Equal(1, Game.getGame()._windowCount);
        Assert.False(GameObject.Find(CENTER + "UI_Society_Check(Clone)") == null);

        // closing the hub closes the whole society page and the city comes back
        Click(CENTER + "UI_Society_Panel(Clone)/BtnClose");
        GameWorld.RunFrames(2);
        Assert.Null(GameObject.Find(CENTER + "UI_Society_Panel(Clone)"));
        Assert.Null(GameObject.Find(CENTER + "UI_Society_Check(Clone)"));
        Assert.Equal(0, Game.getGame()._windowCount);
        Assert.True(GameObject.Find(HUD.TrimEnd('/')).activeSelf);
        NoErrors();
    }

    // without a society the page is the search page: its list (22001) is sorted by power; applying to a
    // society that checks applicants turns the button into "revoke", joining one open to everyone opens the hub
    [Fact]
    public void PlayerWithoutSocietyAppliesAndJoinsFromTheList()
    {
        using TestServer server = City();
        server.Answer((int)CMD.SOCIETY_STATE_CHECK, new AskSociatyIdResponse { messageResponse = CityTests.Ok(), sociatyId = 0 });
        SociatyChooseResponse list = new SociatyChooseResponse { messageResponse = CityTests.Ok(), page = 1, allPage = 3 };
        list.cells.Add(new SociatyChooseCellInfo { id = 11, name = "Checked", curCount = 5, limitCount = 30, totalPower = 500, sociatyJoinLimit = SociatyJoinLimit.Apply, limitLevel = 1 });
        list.cells.Add(new SociatyChooseCellInfo { id = 12, name = "Open", curCount = 9, limitCount = 30, totalPower = 900, sociatyJoinLimit = SociatyJoinLimit.Everyone, limitLevel = 10 });
        server.Answer((int)CMD.SOCIETY_LIST, list);
        server.Answer((int)CMD.SOCIETY_APPLY, new SociatyJoinResponse { messageResponse = CityTests.Ok(), sociatyId = 11 });

        Click(HUD + "FunOther/BtnSociety");
        const string TABLE = CENTER + "UISocietySearchPanel(Clone)/List/Table/Panel/Table";
        TestServer.RunUntil(() => GameObject.Find(TABLE) is GameObject t && t.transform.childCount == 2);
        GameWorld.RunFrames(1);
        Assert.Equal(1, server.Request<SociatyChooseRequest>((int)CMD.SOCIETY_LIST).page);
        Assert.Equal("1/3", Text(CENTER + "UISocietySearchPanel(Clone)/List/Page"));
        System.Func<UISocietySearchCell[]> Cells = () => GameObject.Find(TABLE).GetComponentsInChildren<UISocietySearchCell>();
        UISocietySearchCell[] cells = Cells();
        Assert.Equal(new[] { "Open", "Checked" }, System.Array.ConvertAll(cells, c => c._name.text));
        Assert.Equal("9/30", cells[0]._count.text);

        // the society that checks applicants: applied, the button now revokes
        Assert.True(UICamera.Click(cells[1]._btn));
        TestServer.RunUntil(() => Cells().Length == 2 && Cells()[1]._btnLabel.text == Language.Get("撤销"));
        GameWorld.RunFrames(1);
        cells = Cells();
        Assert.Equal(Language.Get("加入"), cells[0]._btnLabel.text);
        Assert.Equal(11, server.Request<SociatyJoinRequest>((int)CMD.SOCIETY_APPLY).sociatyId);

        // the open society takes the player at once: the state is checked again and the hub opens
        server.ClearAnswer((int)CMD.SOCIETY_APPLY);
        server.Answer((int)CMD.SOCIETY_APPLY, new SociatyJoinResponse { messageResponse = CityTests.Ok(), sociatyId = 12 });
        server.ClearAnswer((int)CMD.SOCIETY_STATE_CHECK);
        server.Answer((int)CMD.SOCIETY_STATE_CHECK, new AskSociatyIdResponse { messageResponse = CityTests.Ok(), sociatyId = 12 });
        Assert.True(UICamera.Click(cells[0]._btn));
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UI_Society_Panel(Clone)") != null);
        GameWorld.RunFrames(1);
        Assert.Null(GameObject.Find(CENTER + "UISocietySearchPanel(Clone)"));
        Assert.Equal(Language.Get("成功加入军团"), Text(CENTER + "WSMessageDlgPrefab(Clone)/Content/Msg"));
        NoErrors();
    }

    // a player at the create level (Config: 32, a level of p_role_upgrade) names a society, picks its flag in the flag
    // list, which hands the choice back as it closes, and creates the society (22004) under that flag
    [Fact]
    public void PlayerAtTheCreateLevelCreatesASocietyUnderTheChosenFlag()
    {
        using TestServer server = City(32);
        PlayerInfo player = Game.getGame()._playerInfo;
        Assert.Equal(32, player._curLevelInfo._level);
        player._diamond = 300;
        server.Answer((int)CMD.SOCIETY_STATE_CHECK, new AskSociatyIdResponse { messageResponse = CityTests.Ok(), sociatyId = 0 });
        server.Answer((int)CMD.SOCIETY_CREATE, new SociatyCreateResponse { messageResponse = CityTests.Ok() });
        Click(HUD + "FunOther/BtnSociety");
        const string SEARCH = CENTER + "UISocietySearchPanel(Clone)/";
        TestServer.RunUntil(() => GameObject.Find(SEARCH + "BtnCreate") != null);
        Click(SEARCH + "BtnCreate");
        GameObject.Find(SEARCH + "Create/Name").GetComponent<UIInput>().value = "Wolves";

        Click(SEARCH + "Create/Icon");
        GameWorld.RunFrames(2);
        Assert.True(UICamera.Click(GameObject.Find(CENTER + "UI_Society_Icon(Clone)/Window/Table/Panel/Table").transform.GetChild(2).Find("Icon").gameObject));
        Click(CENTER + "UI_Society_Icon(Clone)/Bg");
        Assert.Equal("society_icon_3", GameObject.Find(SEARCH + "Create/Icon").GetComponent<UISprite>().spriteName);
        Click(SEARCH + "Create/BtnCreate");
        TestServer.RunUntil(() => server.RequestCmds().Contains((int)CMD.SOCIETY_CREATE));
        SociatyCreateRequest create = server.Request<SociatyCreateRequest>((int)CMD.SOCIETY_CREATE);
        Assert.Equal(("Wolves", 2), (create.name, create.iconId));
        NoErrors();
    }

    // the lobby lists the members under their rank titles, two to a row, online and stronger first; the leader
    // may accept applications (p_sociaty_permission): the apply tab is flagged, and accepting one (22019) removes it
    [Fact]
    public void LobbyGroupsMembersByRankAndTheLeaderAcceptsAnApplicant()
    {
        using TestServer server = City();
        SociatyCheckApplyResponse applies = new SociatyCheckApplyResponse { messageResponse = CityTests.Ok() };
        applies.cells.Add(new SociatyApplyCellInfo { roleId = 900, name = "Newbie", level = 16, power = 50 });
        server.Answer((int)CMD.SOCIETY_APPLY_LIST, applies);
        server.Answer((int)CMD.SOCIETY_APPLY_ACCEPT, new SociatyPassApplyResponse { messageResponse = CityTests.Ok(), roleId = 900 });
        OpenHub(server, Wolves());

        Click(CENTER + "UI_Society_Panel(Clone)/BtnLobby");
        const string LOBBY = CENTER + "UI_Society_Lobby_Panel(Clone)/";
        TestServer.RunUntil(() => GameObject.Find(LOBBY + "BtnApply/UpdateState") != null);
        GameWorld.RunFrames(1);
        Assert.Equal("5/30", Text(LOBBY + "Info/Count"));
        Assert.Equal(Global.GetFormatNum(2400), Text(LOBBY + "Info/Power"));
        Transform table = GameObject.Find(LOBBY + "Table/Panel/Table").transform;
        System.Collections.Generic.List<string> rows = new System.Collections.Generic.List<string>();
        foreach (Transform row in table)
        {
            UISocietyMemberNormal pair = row.GetComponent<UISocietyMemberNormal>();
            rows.Add(row.GetComponent<UISocietyMemberTitle>() != null ? "title"
                : row.GetComponent<UISocietyMemberR5>() != null ? row.GetComponent<UISocietyMemberR5>()._labelName.text
                : pair._cell1._labelName.text + (pair._cell2.gameObject.activeSelf ? "+" + pair._cell2._labelName.text : ""));
        }
        Assert.Equal(new[] { "title", "Liu Bei", "title", "Cao Ren", "title", "title", "title", "Cen+Bai", "Asu" }, rows);

        Click(LOBBY + "BtnApply");
        TestServer.RunUntil(() => table.GetComponentsInChildren<UISocietyApplyCell>().Length == 1);
        GameWorld.RunFrames(1);
        Assert.Null(GameObject.Find(LOBBY + "BtnApply/UpdateState"));     // the flag goes once the tab is open
        UISocietyApplyCell cell = table.GetComponentsInChildren<UISocietyApplyCell>()[0];
        Assert.Equal("Newbie", cell._name.text);
        Assert.True(UICamera.Click(cell._btn1));
        TestServer.RunUntil(() => table.GetComponentsInChildren<UISocietyApplyCell>().Length == 0);
        Assert.Equal(900, server.Request<SociatyPassApplyRequest>((int)CMD.SOCIETY_APPLY_ACCEPT).roleId);
        NoErrors();
    }

    // the leader's management menu offers to disband; the leader changes the join rule from it, and the answer
    // (22022) becomes the society's rule, which the setting shows when it opens again
    [Fact]
    public void LeaderChangesTheJoinRuleAndTheAnswerBecomesTheSocietysRule()
    {
        using TestServer server = City();
        server.Answer((int)CMD.SOCIETY_SETTING, new SociatyChangeSetResponse { messageResponse = CityTests.Ok(), limitType = SociatyJoinLimit.Apply, limitLevel = 16 });
        OpenHub(server, Wolves());
        Click(CENTER + "UI_Society_Panel(Clone)/BtnLobby");
        GameWorld.RunFrames(1);
        Click(CENTER + "UI_Society_Lobby_Panel(Clone)/BtnManage");
        Assert.Equal(Language.Get("解散军团"), Text(CENTER + "UI_Society_Manage(Clone)/Window/BtnExist/Label"));   // the leader may disband
        Click(CENTER + "UI_Society_Manage(Clone)/Window/BtnJoinLimit");
        GameWorld.RunFrames(1);
        const string SETTING = CENTER + "UISocietySetting(Clone)/Window/";
        Assert.Equal(Global.GetSocietyJoinLimitIntro(SociatyJoinLimit.Everyone), Text(SETTING + "Type/Label"));
        Click(SETTING + "Type/BtnRight");
        Click(SETTING + "Level/BtnRight");
        Click(SETTING + "BtnSure");

        PGSocietyBaseInfo society = Game.getGame()._playerInfo._societyInfo._baseInfo;
        TestServer.RunUntil(() => society._joinLimitLevel == 16);
        SociatyChangeSetRequest sent = server.Request<SociatyChangeSetRequest>((int)CMD.SOCIETY_SETTING);
        Assert.Equal((SociatyJoinLimit.Apply, 16), (sent.limitType, sent.limitLevel));
        Assert.Equal(SociatyJoinLimit.Apply, society._joinLimitType);
        GameWorld.RunFrames(12);
        Assert.Null(GameObject.Find(CENTER + "UISocietySetting(Clone)"));
        Click(CENTER + "UI_Society_Manage(Clone)/Window/BtnJoinLimit");
        Assert.Equal(Global.GetSocietyJoinLimitIntro(SociatyJoinLimit.Apply), Text(SETTING + "Type/Label"));
        NoErrors();
    }

    // the leader taps a member in the lobby: the member's card offers to hand over the lead; promoting the member
    // (confirmed, 22051; p_sociaty_permission) raises their rank, kicking them (confirmed, 22021) takes them off the
    // society and the lobby, and the card closes each time
    [Fact]
    public void LeaderPromotesAndKicksAMemberFromTheMemberCard()
    {
        using TestServer server = City();
        server.Answer((int)CMD.SOCIETY_CHANGE_JOB, new SociatyChangeJobResponse { messageResponse = CityTests.Ok(), roleId = 9, job = SociatyJob.R2 });
        server.Answer((int)CMD.SOCIETY_REMOVE_MEMBER, new SociatyKickResponse { messageResponse = CityTests.Ok(), roleId = 9 });
        OpenHub(server, Wolves());
        Click(CENTER + "UI_Society_Panel(Clone)/BtnLobby");
        const string LOBBY = CENTER + "UI_Society_Lobby_Panel(Clone)/";
        TestServer.RunUntil(() => GameObject.Find(LOBBY + "Table/Panel/Table") is GameObject t && t.GetComponentsInChildren<UISocietyMemberNormalCell>().Length > 0);
        Transform table = GameObject.Find(LOBBY + "Table/Panel/Table").transform;
        System.Func<string[]> Names = () => System.Array.ConvertAll(table.GetComponentsInChildren<UISocietyMemberNormalCell>(), c => c._labelName.text);
        System.Func<UISocietyMemberNormalCell> Asu = () => System.Array.Find(table.GetComponentsInChildren<UISocietyMemberNormalCell>(), c => c._labelName.text == "Asu");

        Assert.True(UICamera.Click(Asu().gameObject));
        const string CARD = CENTER + "UI_Society_Member_Info(Clone)/Window/";
        Assert.Equal(("Asu", "Lv.20", Language.Get("战力") + "：300"), (Text(CARD + "Name"), Text(CARD + "Level"), Text(CARD + "Power")));
        Assert.Equal(Language.Get("转让团长"), Text(CARD + "BtnGiveUpLeader/Label"));
        Click(CARD + "BtnUpMember");
        Assert.Equal(Language.Get("是否将此玩家的职位提高一级?"), Text(CENTER + "WSMessageBoxPrefab(Clone)/Content/Msg"));
        Click(CENTER + "WSMessageBoxPrefab(Clone)/Content/Btn1");
        TestServer.RunUntil(() => GameObject.Find(CARD) == null && Asu() != null);
        Assert.True(server.Request<SociatyChangeJobRequest>((int)CMD.SOCIETY_CHANGE_JOB) is SociatyChangeJobRequest up && up.roleId == 9 && up.isUp);
        Assert.Equal(SociatyJob.R2, Game.getGame()._playerInfo._societyInfo._baseInfo.FindMember(9).sociatyJob);

        Assert.True(UICamera.Click(Asu().gameObject));
        Click(CARD + "BtnKick");
        Assert.Equal(Language.Get("是否要将玩家踢出军团？"), Text(CENTER + "WSMessageBoxPrefab(Clone)/Content/Msg"));
        Click(CENTER + "WSMessageBoxPrefab(Clone)/Content/Btn1");
        TestServer.RunUntil(() => GameObject.Find(CARD) == null);
        Assert.Equal(9, server.Request<SociatyKickRequest>((int)CMD.SOCIETY_REMOVE_MEMBER).roleId);
        Assert.Null(Game.getGame()._playerInfo._societyInfo._baseInfo.FindMember(9));
        Assert.Equal("4/30", Text(LOBBY + "Info/Count"));
        Assert.DoesNotContain("Asu", Names());
        Assert.Equal(Language.Get("成功踢出"), Text(CENTER + "WSMessageDlgPrefab(Clone)/Content/Msg"));
        NoErrors();
    }

    // the management menu's log (22027) lists the entries newest first under a line per day; the society's own
    // entries are written from p_sociaty_log with their parameters, the others as sent
    [Fact]
    public void SocietyLogListsEntriesNewestFirstUnderALinePerDay()
    {
        using TestServer server = City();
        static long At(int day, int hour) => new System.DateTimeOffset(new System.DateTime(2024, 3, day, hour, 0, 0, System.DateTimeKind.Local)).ToUnixTimeMilliseconds();
        AskSociatyLogResponse log = new AskSociatyLogResponse { messageResponse = CityTests.Ok() };
        log.logBody.Add(new LogBody { sendType = 1, logId = 39001, logTime = At(5, 9), param = { "Asu" } });
        log.logBody.Add(new LogBody { sendType = 2, logTime = At(6, 8), param = { "Bai left the society" } });
        log.logBody.Add(new LogBody { sendType = 1, logId = 39001, logTime = At(6, 17), param = { "Cen" } });
        server.Answer((int)CMD.SOCIETY_CHECK_LOG, log);
        OpenHub(server, Wolves());
        Click(CENTER + "UI_Society_Panel(Clone)/BtnLobby");
        GameWorld.RunFrames(1);
        Click(CENTER + "UI_Society_Lobby_Panel(Clone)/BtnManage");

        Click(CENTER + "UI_Society_Manage(Clone)/Window/BtnLog");
        Transform table = null;
        TestServer.RunUntil(() => (table = GameObject.Find(CENTER + "UISocietyLog(Clone)/Window/Table/Panel/Table")?.transform) != null && table.childCount == 5);
        GameWorld.RunFrames(1);
        Assert.Equal(new[] { Language.Get("{0}月{1}日", "3", "6"), "17:00 Cen joined the society", "08:00 Bai left the society", Language.Get("{0}月{1}日", "3", "5"), "09:00 Asu joined the society" },
            System.Array.ConvertAll(table.GetComponentsInChildren<UISocietyLogCell>(), c => c._label.text));
        NoErrors();
    }

    // the tech page lists the society's techs (22056, p_sociaty_tech_normal); a tech opens its contribution
    // choices (22057, p_sociaty_contribute); contributing (22058) raises the tech, takes the diamonds and adds the
    // player's contribution; the war tab lists the war techs
    [Fact]
    public void ContributingToATechRaisesItAndTakesTheCost()
    {
        using TestServer server = City();
        SociatyTechCheckResponse techs = new SociatyTechCheckResponse { messageResponse = CityTests.Ok() };
        techs.normalInfos.Add(new SociatyTechInfo { id = 23001, level = 1, curExp = 40 });
        techs.warInfos.Add(new SociatyTechInfo { id = 23101, level = 1, curExp = 30 });
        server.Answer((int)CMD.SOCIETY_TECH_CHECK, techs);
        SociatyContributeDetailInfo choices = new SociatyContributeDetailInfo { normalId = 23001, betterId = 23002, bestId = 0 };
        server.Answer((int)CMD.SOCIETY_TECH_CONTRIBUTE_CHECK, new SociatyContributeCheckResponse { messageResponse = CityTests.Ok(), type = SociatyTechType.SociatyTechNormal, techId = 23001, contributeInfo = choices, myTotalContribute = 100 });
        server.Answer((int)CMD.SOCIETY_TECH_CONTRIBUTE_DO, new SociatyContributeDoResponse { messageResponse = CityTests.Ok(), type = SociatyTechType.SociatyTechNormal, techId = 23001, contributeId = 23002, level = 2, curExp = 10, costDiamond = 20, myScroe = 25, sociatyScroe = 50, contributeInfo = choices });
        OpenHub(server, Wolves());
        PlayerInfo player = Game.getGame()._playerInfo;
        player._diamond = 100;

        Click(CENTER + "UI_Society_Panel(Clone)/BtnTech");
        Transform table = null;
        TestServer.RunUntil(() => (table = GameObject.Find(CENTER + "UI_Society_Tech(Clone)/Table/Panel/Table")?.transform) != null && table.childCount == 1);
        GameWorld.RunFrames(1);
        UISocietyTechCell cell = table.GetComponentInChildren<UISocietyTechCell>();
        Assert.Equal(("Drill", "Lv.1", "40/300"), (cell._labelName.text, cell._labelLevel.text, cell._labelExp.text));

        Assert.True(UICamera.Click(cell.gameObject));
        const string WINDOW = CENTER + "UI_Society_Contribute(Clone)/Window/";
        TestServer.RunUntil(() => GameObject.Find(WINDOW + "Title") != null);
        // coins: the second price once the tech is past half its top level (1 of 3); the unknown third choice shows "???"
        Assert.Equal(new[] { "2000", "20", "???" }, new[] { Text(WINDOW + "Normal/BtnOk/Label"), Text(WINDOW + "Better/BtnOk/Label"), Text(WINDOW + "Best/BtnOk/Label") });
        Assert.Equal(Global.GetFormatNum(100), Text(WINDOW + "Contribute"));

        Click(WINDOW + "Better/BtnOk");
        TestServer.RunUntil(() => player._societyInfo._techInfo.FindNormal(23001)._level == 2);
        SociatyContributeDoRequest sent = server.Request<SociatyContributeDoRequest>((int)CMD.SOCIETY_TECH_CONTRIBUTE_DO);
        Assert.Equal((23001, 23002), (sent.techId, sent.contributeId));
        Assert.Equal(80, player._diamond);
        Assert.Equal(Global.GetFormatNum(125), Text(WINDOW + "Contribute"));
        Assert.EndsWith("Troops +2%", Text(WINDOW + "Cur"));

        Click(WINDOW + "BtnClose");
        GameWorld.RunFrames(1);
        Assert.Equal("Lv.2", table.GetComponentInChildren<UISocietyTechCell>()._labelLevel.text);

        // the war tab lists the war techs (p_sociaty_tech_war)
        Click(CENTER + "UI_Society_Tech(Clone)/BtnWar");
        GameWorld.RunFrames(1);
        cell = table.GetComponentInChildren<UISocietyTechCell>();
        Assert.Equal(("War drums", "Lv.1", "30/400"), (cell._labelName.text, cell._labelLevel.text, cell._labelExp.text));
        NoErrors();
    }

    // the mail page loads the list (10001), unread first, then newest first; reading a mail (10002) marks it
    // read, a mail without attachments is deleted from its reading panel (10005), one with attachments gives them (10003)
    [Fact]
    public void MailListReadsDeletesAMailAndTakesAnAttachment()
    {
        using TestServer server = City();
        showAllEmailListResponse all = new showAllEmailListResponse { messageResponse = CityTests.Ok() };
        all.emailInfos.Add(new EmailInfo { emailId = "m1", emailTheme = "Old news", emailContent = "-", emailAddResser = "System", emailSendTime = 1000, emailIsRead = true });
        all.emailInfos.Add(new EmailInfo { emailId = "m2", emailTheme = "Welcome", emailContent = "Hello[n]lord", emailAddResser = "System", emailSendTime = 500 });
        DropResult gift = new DropResult();
        gift.itemInfos.Add(new ItemInfo { itemDataId = 7001, num = 2 });
        all.emailInfos.Add(new EmailInfo { emailId = "m3", emailTheme = "Newest", emailContent = "-", emailAddResser = "System", emailSendTime = 2000, emailIsRead = true, dropResults = gift });
        server.Answer((int)CMD.MAIL_ALL, all);
        server.Answer((int)CMD.MAIL_READ, new showOneEmailInfoResponse { messageResponse = CityTests.Ok(), emailId = "m2" });
        server.Answer((int)CMD.MAIL_DELETE, new RemoveEmailResponse { messageResponse = CityTests.Ok(), emailId = "m2" });
        server.Answer((int)CMD.MAIL_GET_EXTRA, new getEmailAttachmentResponse { messageResponse = CityTests.Ok(), emailId = "m3", dropResults = gift });

        Click(HUD + "FunOther/BtnMail");
        Transform table = null;
        System.Func<string[]> Subjects = () => System.Array.ConvertAll(table.GetComponentsInChildren<UIMailCell>(), c => c._subject.text);
        TestServer.RunUntil(() => (table = GameObject.Find(CENTER + "UIMailPanel(Clone)/Window/Table/Panel/Table")?.transform) != null && table.childCount == 3);
        GameWorld.RunFrames(1);
        Assert.Equal(new[] { "Welcome", "Newest", "Old news" }, Subjects());
        Assert.Equal("sp_mail", table.GetComponentInChildren<UIMailCell>()._icon.spriteName);

        Assert.True(UICamera.Click(table.GetComponentInChildren<UIMailCell>().gameObject));
        const string TEXT = CENTER + "UIMailTextPanel(Clone)/Window/";
        Assert.Equal("Hello" + System.Environment.NewLine + "lord", Text(TEXT + "Content"));
        Assert.Equal(Language.Get("删除"), Text(TEXT + "BtnOk/Label"));
        TestServer.RunUntil(() => Subjects().Length == 3 && Subjects()[2] == "Welcome");
        Assert.Equal("m2", server.Request<showOneEmailInfoRequest>((int)CMD.MAIL_READ).emailId);

        GameWorld.RunFrames(1);
        Click(TEXT + "BtnOk");
        TestServer.RunUntil(() => Game.getGame()._playerInfo._mailList.Count == 2);
        GameWorld.RunFrames(12);
        Assert.Equal(new[] { "Newest", "Old news" }, Subjects());
        Assert.Null(GameObject.Find(CENTER + "UIMailTextPanel(Clone)"));

        // a mail with an attachment lists its items; its button takes them (10003) and the mail goes
        Assert.True(UICamera.Click(table.GetComponentInChildren<UIMailCell>().gameObject));
        GameWorld.RunFrames(1);
        Assert.Equal("x2", GameObject.Find(CENTER + "UIMailTextPanel(Clone)").GetComponentInChildren<UIDropItemCell>()._count.text);
        Click(TEXT + "BtnOk");
        TestServer.RunUntil(() => Game.getGame()._playerInfo._mailList.Count == 1);
        Assert.Equal("m3", server.Request<getEmailAttachmentRequest>((int)CMD.MAIL_GET_EXTRA).emailId);
        Assert.Equal(2, Game.getGame()._playerInfo.GetItemCount(7001));
        NoErrors();
    }

    // the server's friend push (18012) makes the game fetch the friend list (18001); the friends page lists the
    // friends not yet given stamina today first; giving (18007) greys the friend, and a friend given once gets no request
    [Fact]
    public void FriendsPageListsFriendsAndGivesStaminaOncePerFriend()
    {
        using TestServer server = City();
        ShowFriendListResponse friends = new ShowFriendListResponse { messageResponse = CityTests.Ok(), maxGoodFriendCount = 50 };
        friends.friendCardInfo.Add(new FriendCardInfo { role = new RoleCardInfo { roleId = 31, roleName = "Guan Yu", roleLevel = 22 }, sendPhyCount = 1 });
        friends.friendCardInfo.Add(new FriendCardInfo { role = new RoleCardInfo { roleId = 32, roleName = "Zhang Fei", roleLevel = 21 } });
        server.Answer((int)CMD.CONTACTS_LIST, friends);
        server.Answer((int)CMD.CONTACTS_GIVE_STRENGTH, new GiveFriendPhyResponse { messageResponse = new MessageResponse { state = 0, msg = "Sent" }, givedFriendId = 32 });
        CityTests.Receive(CMD.CONTACTS_UPDATE, new AccordSendFriendResponse { friendState = FriendState.goodFriend });
        TestServer.RunUntil(() => Game.getGame()._playerInfo._requestContactsListFinished);

        Click(HUD + "Fun/BtnFriend");
        GameWorld.RunFrames(1);
        Transform table = GameObject.Find(CENTER + "UIContactsPanel(Clone)/Window/Table/Panel/Table").transform;
        UIContactsCell[] cells = table.GetComponentsInChildren<UIContactsCell>();
        Assert.Equal(new[] { "Lv.21 Zhang Fei", "Lv.22 Guan Yu" }, System.Array.ConvertAll(cells, c => c._name.text));
        Assert.Equal(Language.Get("好友数量:{0}", "2/50"), Text(CENTER + "UIContactsPanel(Clone)/Window/Count"));
        Assert.Equal(Language.Get("明天可以再次赠送体力"), cells[1]._label.text);

        Assert.True(UICamera.Click(cells[1]._btn2));     // already given today: nothing is sent
        Assert.True(UICamera.Click(cells[0]._btn2));
        TestServer.RunUntil(() => Game.getGame()._playerInfo.GetContactsInfoFromContactsList(32).sendPhyCount == 1);
        GameWorld.RunFrames(1);
        Assert.Equal(new long[] { 32 }, server.RequestCmds().FindAll(c => c == (int)CMD.CONTACTS_GIVE_STRENGTH).ConvertAll(c => server.Request<GiveFriendPhyRequest>(c).givedFriendId));
        Assert.Equal("Sent", Text(CENTER + "WSMessageDlgPrefab(Clone)/Content/Msg"));
        Assert.All(table.GetComponentsInChildren<UIContactsCell>(), c => Assert.Equal(Language.Get("明天可以再次赠送体力"), c._label.text));
        NoErrors();
    }

    // on the VTC channel the HUD's share button opens the Facebook share page: its check (32003) gives the share
    // state and the award's drop; the award waits for a share; a share that the channel SDK (signed in by the login
    // screen) reports made is sent (32001) and lets the award be taken (32002), which then reads "taken"
    [Fact]
    public void FacebookShareOnVtcReportsTheShareThenTakesTheAward()
    {
        const string PAGE = CENTER + "UIFbSharePanel(Clone)/Window/";
        Global.Channel = ChannelType.Android_Vtc;
        SDKAccount.Account = "alice";
        SDKAccount.Password = "secret1";
        try
        {
            using TestServer server = ShopActivityTests.EnterCity(answers: s =>
            {
                s.Answer((int)CMD.VIETNAM_FB_SHARE_CHECK, new VietnamFbCheckResponse { messageResponse = CityTests.Ok(), shareDropId = 1 });
                s.Answer((int)CMD.VIETNAM_FB_SHARE_SUCCESS, new VietnamFbShareSuccessResponse { messageResponse = CityTests.Ok() });
                s.Answer((int)CMD.VIETNAM_FB_SHARE_AWARD, new VietnamFbShareAwardResponse { messageResponse = CityTests.Ok() });
                LoginController.Instance.Init(LoginController.LoginType.Login_type_nomral);
                GameWorld.RunFrames(3);
            });
            Click(HUD + "BtnFbShare");
            TestServer.RunUntil(() => Text(PAGE + "BtnGet/Label") != "");
            Assert.Equal(("x100", "x1", Language.Get("领取")), (Text(PAGE + "Item1/Name"), Text(PAGE + "Item2/Name"), Text(PAGE + "BtnGet/Label")));
            Assert.False(UICamera.Click(GameObject.Find(PAGE + "BtnGet")));

            Click(PAGE + "BtnShare");
            TestServer.RunUntil(() => Game.getGame()._playerInfo._isShareFbToday);
            Click(PAGE + "BtnGet");
            TestServer.RunUntil(() => Text(PAGE + "BtnGet/Label") == Language.Get("已领"));
            Assert.Equal(new[] { 32003, 32001, 32002 }, server.RequestCmds().FindAll(c => c / 1000 == 32));
            NoErrors();
        }
        finally
        {
            Global.Channel = ChannelType.Channel_OurGame;
            SDKAccount.Account = null;
            SDKAccount.Password = null;
        }
    }
}
