using System.Linq;
using ixteTro;
using UnityEngine;
using Xunit;

// Chat, the player card, the world mine rush and the society mine: opened from the city as the player opens them,
// with the requests answered by a TestServer
public class ChatMineTests
{
    private const string CENTER = "UIRoot_2D(Clone)/Camera/Anchor_Center/";
    private const string HUD = CENTER + "UI_RPG_Main(Clone)/";
    private const string CHAT = CENTER + "UIChannelPanel(Clone)/Window/";

    // the city of a player (role 7, "Liu Bei") at the society's open level, connected to a test server
    private static TestServer City() => CityTests.ConnectedCity(15, out _);

    private static RoleCardInfo Role(long id, string name)
    {
        // Every role card is level 20, which is the "Lv.20" the card shows.
        return new RoleCardInfo { roleId = id, roleName = name, roleLevel = 20 };
    }

    private static void Click(string path) => ShopActivityTests.Click(path);

    private static string Text(string path) => ShopActivityTests.Text(path);

    private static void NoErrors() => ShopActivityTests.NoExceptions();

    // the HUD's chat button opens the world channel; a line typed and sent goes out as 17002, the server's answer
    // (the player's line and another player's) fills the channel newest first; a second line within 10 seconds is not
    // sent but answered by a system line; closing the chat leaves the mini chat bar with the last lines
    [Fact]
    public void WorldChatSendsALineShowsTheAnswerAndRefusesARepeatWithin10Seconds()
    {
        using TestServer server = City();
        // The answer holds the player's own line followed by another player's line.
        SendChatInfoResponse answer = new SendChatInfoResponse { messageResponse = CityTests.Ok(), channelType = ChatChannelType.Public };
        answer.chatInfo.Add(new ChatInfo { chatType = PublicChatType.CommonChat, sender = Role(7, "Liu Bei"), chatContent = "Hello", sendTime = WSTools.CurTimeForJava() });
        answer.chatInfo.Add(new ChatInfo { chatType = PublicChatType.CommonChat, sender = Role(32, "Zhang Fei"), chatContent = "Hi brother", sendTime = WSTools.CurTimeForJava() });
        server.Answer((int)CMD.CHANNEL_SEND_CHAT, answer);

        Click(HUD + "BtnChat");
        GameWorld.RunFrames(1);
        Assert.Equal("btn_tab_select", GameObject.Find(CHAT + "BtnWorld/Background").GetComponent<UISprite>().spriteName);
        UIInput input = GameObject.Find(CHAT + "Input/Field").GetComponent<UIInput>();
        Assert.True(Host.Type(input.gameObject, "Hello"));
        // "Hello" is 5 characters of the 150 allowed.
        Assert.Equal("5/150", Text(CHAT + "Input/WordCount"));
        Click(CHAT + "Input/BtnSend");

        Transform table = GameObject.Find(CHAT + "TablePublic/Panel/Table").transform;
        TestServer.RunUntil(() => table.GetComponentsInChildren<UIChannelCell>().Length == 2);
        SendChatInfoRequest sent = server.Request<SendChatInfoRequest>((int)CMD.CHANNEL_SEND_CHAT);
        Assert.Equal((ChatChannelType.Public, PublicChatType.CommonChat, "Hello"), (sent.channelType, sent.chatType, sent.chatContent));
        // A sent line empties the input.
        Assert.Equal("", input.value);
        UIChannelCell[] cells = table.GetComponentsInChildren<UIChannelCell>();
        // The channel shows the server's lines in reverse, so the last one sent comes first.
        Assert.Equal(new[] { "Zhang Fei", "Liu Bei" }, cells.Select(c => c._name.text));
        Assert.Equal("Hi brother", cells[0]._content.text);

        // the same player again at once: refused on this side with a system line, nothing sent
        Assert.True(Host.Type(input.gameObject, "Hello again"));
        Click(CHAT + "Input/BtnSend");
        GameWorld.RunFrames(2);
        // The repeat produced no second send request.
        Assert.Single(server.RequestCmds().Where(c => c == (int)CMD.CHANNEL_SEND_CHAT));
        cells = table.GetComponentsInChildren<UIChannelCell>();
        // The refusal adds a local system line on top, making three cells.
        Assert.Equal(3, cells.Length);
        Assert.Equal("[FF0000]" + Language.Get("10秒内不能连续发送消息") + "[-]", cells[0]._content.text);

        Click(CHAT + "BtnClose");
        GameWorld.RunFrames(2);
        Assert.Null(GameObject.Find(CENTER + "UIChannelPanel(Clone)"));
        string bar = GameObject.FindObjectOfType<UIChannelSmall>()._label.text;
        Assert.Contains(" [Zhang Fei]: Hi brother[-]", bar);
        // The mini chat bar ends with the refusal line.
        Assert.EndsWith(Language.Get("[-][FF0000][系统]:") + Language.Get("10秒内不能连续发送消息") + "[-]\n", bar);
        NoErrors();
    }

    // a friend's icon on the friends page opens the player card, which asks the player's society and title (1041);
    // shielding from the card (17003) puts the player on the chat's shield list, so the card then offers to unshield
    [Fact]
    public void FriendCardShowsTheSocietyAndShieldingTurnsTheButtonToUnshield()
    {
        using TestServer server = City();
        ShowFriendListResponse friends = new ShowFriendListResponse { messageResponse = CityTests.Ok(), maxGoodFriendCount = 50 };
        friends.friendCardInfo.Add(new FriendCardInfo { role = Role(32, "Zhang Fei") });
        server.Answer((int)CMD.CONTACTS_LIST, friends);
        // The card's title and society job come from this answer. Title 32001 is shown through the
        // config as "Warlord", and R4 through its label.
        server.Answer((int)CMD.CMD_ROLE_OTHER_INFO, new RoleOtherCardInfoResponse { messageResponse = CityTests.Ok(), roleId = 32, roleTitleId = 32001, societyId = 77, societyName = "Wolves", societyJobId = (int)SociatyJob.R4 });
        server.Answer((int)CMD.CHANNEL_SHIELD_PLAYER, new ScreenChatResponse { messageResponse = CityTests.Ok(), screenChats = Role(32, "Zhang Fei") });
        // This push marks the player as a friend, so the card offers to remove the friend.
        CityTests.Receive(CMD.CONTACTS_UPDATE, new AccordSendFriendResponse { friendState = FriendState.goodFriend });
        // Opening the friends page before the list arrives would show an empty page.
        TestServer.RunUntil(() => Game.getGame()._playerInfo._requestContactsListFinished);
        Click(HUD + "Fun/BtnFriend");
        GameWorld.RunFrames(1);
        const string ICON = CENTER + "UIContactsPanel(Clone)/Window/Table/Panel/Table/UIContactsCell(Clone)/BtnIcon";

        Click(ICON);
        const string CARD = CENTER + "UIContactsCard(Clone)/Window/";
        TestServer.RunUntil(() => GameObject.Find(CARD + "Title") is GameObject t && t.GetComponent<UILabel>().text == "Warlord");
        Assert.Equal(32, server.Request<RoleOtherCardInfoRequest>((int)CMD.CMD_ROLE_OTHER_INFO).roleId);
        Assert.Equal(("Zhang Fei", "Lv.20"), (Text(CARD + "Name"), Text(CARD + "Level")));
        Assert.Equal(Language.Get("军团") + ": Wolves  " + Language.Get("副军团长"), Text(CARD + "Society"));
        Assert.Equal(Language.Get("删除好友"), Text(CARD + "BtnFriend/Label"));
        Assert.Equal(Language.Get("屏蔽消息"), Text(CARD + "BtnShield/Label"));

        Click(CARD + "BtnShield");
        // Shielding closes the card and puts role 32 on the chat's shield list.
        TestServer.RunUntil(() => ChatManage.Instance.CheckIsShiedlPlayer(32) && GameObject.Find(CARD) == null);
        Assert.Equal(32, server.Request<ScreenChatRequest>((int)CMD.CHANNEL_SHIELD_PLAYER).roleId);

        Click(ICON);
        Assert.Equal(Language.Get("取消屏蔽"), Text(CARD + "BtnShield/Label"));
        NoErrors();
    }

    // the HUD's society button for a member of society 77: the state check (22026), the hub, the society (22006)
    private static void OpenSocietyHub(TestServer server)
    {
        // The player is a member (R5) of society 77, which the mine tests treat as the player's
        // own society.
        SociatyInitResponse society = new SociatyInitResponse { messageResponse = CityTests.Ok(), id = 77, name = "Wolves", maxCount = 30 };
        society.members.Add(new SociatyMemberInfo { roleCardInfo = Role(7, "Liu Bei"), sociatyJob = SociatyJob.R5, isOnLine = true });
        SocialTests.OpenHub(server, society);
    }

    // the hub's world-mine button opens the mine panel over the mine map (27000 fills the holes of the gold mine,
    // p_worldMine); another society's hole shows its occupier's generals (27010); a free hole shows its yield and is occupied (27011); while the player occupies one (push 27001)
    // another hole is refused; closing leaves the mine (27016) and takes the map down
    [Fact]
    public void WorldMineOccupiesAFreeHoleAndRefusesASecondWhileOccupying()
    {
        using TestServer server = City();
        MineInfoResponse mine = new MineInfoResponse { messageResponse = CityTests.Ok(), id = 1 };
        // Hole 32002 is held by another society (88), so its name is shown in red and a tap opens
        // the attack view.
        mine.holeInfos.Add(new MineHoleStateInfo { id = 32002, typeId = 32001, state = 2, societyInfo = new MineSocietyInfo { societyId = 88, societyName = "Tigers" } });
        server.Answer((int)CMD.MINE_ONE, mine);
        server.Answer((int)CMD.MINE_HOLE_OCCUPY, new MineHoleOccupyResponse { messageResponse = CityTests.Ok() });
        // After the occupy answer, this push records the player as occupying hole 32001 (state 2).
        server.Answer((int)CMD.MINE_HOLE_OCCUPY, new MinePlayerStateResponse { holdeId = 32001, state = 2 }, (int)CMD.MINE_PLAYER_STATE);
        server.Answer((int)CMD.MINE_LEAVE, new MineLeaveResponse { messageResponse = CityTests.Ok() });
        MineHoleInfoResponse held = new MineHoleInfoResponse { messageResponse = CityTests.Ok(), id = 32002, occupier = Role(12, "Sun Jian") };
        held.officerInfos.Add(new ArenaPlayerOfficerInfo { dataId = 103, level = 20, qLevel = OfficerQualityLevel.NORMAL });
        server.Answer((int)CMD.MINE_HOLE_CHECK, held);
        OpenSocietyHub(server);

        Click(CENTER + "UI_Society_Panel(Clone)/BtnWorldMine");
        const string HOLES = "MapWorldMine(Clone)/Holes/";
        // The server lists only hole 32002, yet 32003 appears too: the map places its holes from
        // the config, not from the answer.
        TestServer.RunUntil(() => GameObject.Find(HOLES + "Hole_32003") != null);
        Assert.Equal(1, server.Request<MineInfoRequest>((int)CMD.MINE_ONE).id);
        Assert.Equal(("Tigers", Color.red), (Text(HOLES + "Hole_32002/Title/Name"), GameObject.Find(HOLES + "Hole_32002/Title/Name").GetComponent<UILabel>().color));
        Assert.Equal("", Text(HOLES + "Hole_32001/Title/Name"));

        Click(HOLES + "Hole_32002");
        const string ATTACK = CENTER + "UIMineHoleAttacker(Clone)/Window/";
        TestServer.RunUntil(() => Text(ATTACK + "Name") == "Sun Jian");
        Assert.Equal("head_zhugeliang", GameObject.Find(ATTACK + "Generals/General1/Icon").GetComponent<UISprite>().spriteName);
        Assert.Null(GameObject.Find(ATTACK + "Generals/General2"));
        Click(ATTACK + "BtnClose");
        TestServer.RunUntil(() => GameObject.Find(ATTACK) == null);

        Click(HOLES + "Hole_32001");
        const string CHECK = CENTER + "UIMineHoleCheck(Clone)/Window/";
        // Hole 32001 is not in the answer, so its name, total and yield all come from the config.
        Assert.Equal(("Gold Vein", "300"), (Text(CHECK + "Name"), Text(CHECK + "Total")));
        Assert.Equal(Language.Get("{0}个/{1}分钟", 5f, 1f), Text(CHECK + "Output"));
        Click(CHECK + "BtnOccupy");
        const string MINE = CENTER + "UIMinePanel(Clone)/";
        TestServer.RunUntil(() => GameObject.Find(MINE + "Locate/BtnLocate") != null);
        MineHoleOccupyRequest occupy = server.Request<MineHoleOccupyRequest>((int)CMD.MINE_HOLE_OCCUPY);
        // A generalDataId of 0 means no general was sent with the occupation.
        Assert.Equal((32001, 0), (occupy.id, occupy.generalDataId));
        Assert.Equal("sp_money", GameObject.Find(MINE + "Locate/BtnLocate/Icon").GetComponent<UISprite>().spriteName);
        // These frames let the occupying state push take effect before the next tap.
        GameWorld.RunFrames(12);

        Click(HOLES + "Hole_32003");
        // While occupying, the tap is refused on this side and no check panel opens.
        Assert.Equal(Language.Get("您正在占领矿山,不能进行此操作"), Text(CENTER + "WSMessageBoxPrefab(Clone)/Content/Msg"));
        Assert.Null(GameObject.Find(CHECK));

        Click(MINE + "BtnClose");
        TestServer.RunUntil(() => GameObject.Find(MINE) == null);
        GameWorld.RunFrames(1);
        Assert.Null(Object.FindObjectOfType(typeof(MapWorldMine)));
        // Closing leaves exactly one window open, the society hub.
        Assert.Equal(1, Game.getGame()._windowCount);    // back on the society hub
        NoErrors();
    }

    // a hole held by the player's own society opens the occupier's view (27010) instead of the attack; on a rare
    // hole a member may guard a free place (27013), after which the hole is asked again and the player's place offers
    // to leave, with the guard's yield (p_mineType)
    [Fact]
    public void OwnSocietysHoleShowsItsOccupierAndAMemberGuardsIt()
    {
        using TestServer server = City();
        MineInfoResponse mine = new MineInfoResponse { messageResponse = CityTests.Ok(), id = 1 };
        // Hole 32003 is held by society 77, the player's own, which is why the occupier view
        // opens.
        mine.holeInfos.Add(new MineHoleStateInfo { id = 32003, typeId = 39001, state = 2, societyInfo = new MineSocietyInfo { societyId = 77, societyName = "Wolves" } });
        server.Answer((int)CMD.MINE_ONE, mine);
        MineHoleInfoResponse hole = new MineHoleInfoResponse { messageResponse = CityTests.Ok(), id = 32003, occupier = Role(9, "Asu") };
        hole.guards.Add(new MineHoleGuardInfo { guard = Role(10, "Bai") });
        server.Answer((int)CMD.MINE_HOLE_CHECK, hole);
        server.Answer((int)CMD.MINE_HOLE_GUARD_HIRE, new MineHoleHireGuardResponse { messageResponse = CityTests.Ok() });
        OpenSocietyHub(server);
        Click(CENTER + "UI_Society_Panel(Clone)/BtnWorldMine");
        TestServer.RunUntil(() => GameObject.Find("MapWorldMine(Clone)/Holes/Hole_32003") != null);

        Click("MapWorldMine(Clone)/Holes/Hole_32003");
        const string HOLE = CENTER + "UIMineHoleOccupier(Clone)/Window/";
        TestServer.RunUntil(() => Text(HOLE + "Name") == "Asu");
        Assert.Null(GameObject.Find(CENTER + "UIMineHoleAttacker(Clone)"));
        Assert.Equal(32003, server.Request<MineHoleInfoRequest>((int)CMD.MINE_HOLE_CHECK).id);
        Assert.Equal(("Bai", Language.Get("守卫"), Language.Get("守卫")), (Text(HOLE + "Guard1/Name"), Text(HOLE + "Guard1/Btn/Label"), Text(HOLE + "Guard2/Btn/Label")));
        Assert.Equal(Language.Get("{0}个/{1}分钟", 5f, 1f), Text(HOLE + "Output"));
        // The player is not this hole's occupier, so no leave button is shown.
        Assert.Null(GameObject.Find(HOLE + "BtnLeave"));     // only the occupier may leave

        hole.guards.Add(new MineHoleGuardInfo { guard = Role(7, "Liu Bei") });
        // The earlier answer is cleared so the next 27010 returns the hole with the player among
        // its guards.
        server.ClearAnswer((int)CMD.MINE_HOLE_CHECK);
        server.Answer((int)CMD.MINE_HOLE_CHECK, hole);
        Click(HOLE + "Guard2/Btn");
        TestServer.RunUntil(() => Text(HOLE + "Guard2/Name") == "Liu Bei");
        Assert.Equal(32003, server.Request<MineHoleHireGuardRequest>((int)CMD.MINE_HOLE_GUARD_HIRE).id);
        Assert.Equal(Language.Get("离开"), Text(HOLE + "Guard2/Btn/Label"));
        // With the player as a guard, the view shows the guard's yield (2 per minute) instead of
        // the occupier's 5.
        Assert.Equal(Language.Get("{0}个/{1}分钟", 2f, 1f), Text(HOLE + "Output"));
        NoErrors();
    }

    // the hub's mine button opens the society mine map and its panel and asks for the mines (22062); the mines of
    // p_sociaty_mine stand on the map in front of its camera, a mine being worked under its countdown; a tap on it shows
    // its detail; a tap on the free general altar asks to go in, and the general chosen there works it (22063); the
    // panel's close takes the map down
    [Fact]
    public void SocietyMineMapShowsATappedMineAndOccupiesOneWithAChosenGeneral()
    {
        using TestServer server = City();
        // The chooser offers this general (dataId 102), which is the id sent in the collect
        // request.
        Game.getGame()._playerInfo.AddPlayerOfficer(new OfficerInfo { officerId = 11, dataId = 102, level = 5, position = 1 });
        long now = System.DateTimeOffset.Now.ToUnixTimeMilliseconds();
        // The heartbeat sets the server time to now, which is what the countdown is measured
        // against.
        CityTests.Receive(CMD.CMD_HEART_BEAT, new HeartBeatResponse { messageResponse = CityTests.Ok(), lastHeartBeatTime = now });
        SociatyMineInitResponse mines = new SociatyMineInitResponse { messageResponse = CityTests.Ok() };
        // Mine 25001 started being worked now; 25003 is open but idle. The map shows three cells
        // because it takes its mines from the config.
        mines.mineInfos.Add(new SociatyMineInfo { dataId = 25001, isOpen = true, level = 1, isCollect = true, collectTime = now });
        mines.mineInfos.Add(new SociatyMineInfo { dataId = 25003, isOpen = true, level = 1 });
        server.Answer((int)CMD.SOCIETY_MINE_INIT, mines);
        OpenSocietyHub(server);

        Click(CENTER + "UI_Society_Panel(Clone)/BtnMine");
        MapSociatyMine map = null;
        TestServer.RunUntil(() => (map = Object.FindObjectOfType<MapSociatyMine>()) != null && map.GetComponentsInChildren<MapSociatyMineCell>().Length == 3);
        Assert.Contains((int)CMD.SOCIETY_MINE_INIT, server.RequestCmds());
        foreach (MapSociatyMineCell mine in map.GetComponentsInChildren<MapSociatyMineCell>())
        {
            Vector3 seen = map._camera.WorldToViewportPoint(mine.transform.position);
            // The viewport point must lie in front of the camera (z > 0) and inside 0..1 on both
            // axes.
            Assert.True(seen.z > 0 && seen.x > 0 && seen.x < 1 && seen.y > 0 && seen.y < 1, mine.name + " out of sight");
            Assert.True(mine.GetComponent<BoxCollider>().size.x > 0);
        }
        GameWorld.RunFrames(1);
        // At level 1 a working mine lasts 120 minutes. Just after it starts, the countdown reads
        // 01:59:xx.
        Assert.StartsWith("01:59:", map.GetComponentInChildren<MapSociatyMineTitle>()._labelTime.text);    // 120 minutes (level 1)

        MapSociatyMineCell Mine(int id) => System.Array.Find(map.GetComponentsInChildren<MapSociatyMineCell>(), c => c.GetId() == id);
        Assert.True(Host.Tap(Mine(25001).gameObject));
        Assert.NotEmpty(Text(CENTER + "UI_Society_Mine_Detail(Clone)/Window/Type"));
        Game.getGame()._playerInfo._VIP = 1;     // VIP 1 works two mines at once
        Assert.True(Host.Tap(Mine(25003).gameObject));
        // Confirms the box asking whether to go into the free mine.
        Click(CENTER + "WSMessageBoxPrefab(Clone)/Content/Btn1");
        const string CHOOSE = CENTER + "UIChooseIconPanel(Clone)/Window/";
        TestServer.RunUntil(() => GameObject.Find(CHOOSE + "Table/Panel/Grid") is GameObject g && g.GetComponentInChildren<UIIconCell>() != null);
        Assert.True(UICamera.Click(GameObject.Find(CHOOSE + "Table/Panel/Grid").GetComponentInChildren<UIIconCell>().gameObject));
        Click(CHOOSE + "BtnSure");
        TestServer.RunUntil(() => server.RequestCmds().Contains(22063));
        SociatyMineCollectRequest collect = server.Request<SociatyMineCollectRequest>(22063);
        // The request carries the mine tapped (25003) and the chosen general's dataId (102), not
        // its officer id (11).
        Assert.Equal((25003, 102), (collect.dataId, collect.generalId));

        Click(CENTER + "UI_Society_Mine(Clone)/BtnClose");
        GameWorld.RunFrames(1);
        Assert.Null(Object.FindObjectOfType<MapSociatyMine>());
        Assert.Equal(1, Game.getGame()._windowCount);    // back on the society hub
        NoErrors();
    }
}
