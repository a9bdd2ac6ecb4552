using ixteTro;
using UnityEngine;
using Xunit;

// City services: the currency bar and stamina, the money tree, the help list, the city NPC dialog,
// notices and the nickname, each reached the way the city reaches it
public class CityServicesTests
{
    // the city of a level-6 VIP-0 player with 100 diamonds, connected to a test server
    private static (RPGManage city, TestServer server) City()
    {
        // The second player info replaces the one EnterCity received, so every test here starts
        // from these numbers: 1000 coins, 100 diamonds and stamina 10.
        RPGManage city = CityTests.EnterCity(6);
        CityTests.Receive(CMD.CMD_GET_PLAYER_INFO, new PlayInfoResponse { messageResponse = CityTests.Ok(), nickName = "Liu Bei", level = 6, diamond = 100, cardSoul = 1000, dailyStrength = 10 });
        // The server connects only after the city is built, and EnterCity feeds its messages
        // straight to the game, so the server's request list holds only what the tests' own clicks
        // send.
        TestServer server = new TestServer();
        server.Connect();
        return (city, server);
    }

    private static GameObject Top(string path)
    {
        // The currency bar hangs under the top anchor, while pages and the HUD hang under the
        // centre anchor.
        Transform t = UIRootManage.Instance._anchorTop.transform.Find(path);
        Assert.True(t != null, "no object " + path);
        return t.gameObject;
    }

    private static GameObject Center(string path) => CityTests.Find(path).gameObject;

    private static string Text(string centerPath) => CityTests.Text(centerPath);

    private static void Click(GameObject go)
    {
        // Fails if the click lands on nothing, then runs one frame so the handler's effects can be
        // checked.
        Assert.True(UICamera.Click(go), "not clickable: " + go.name);
        GameWorld.RunFrames(1);
    }

    // the stamina "+" of the currency bar opens the buy box at the VIP's price; buying sends 1020,
    // and the server's yes brings the player info again; a stamina potion is used from the box (4015)
    [Fact]
    public void StaminaPlusBuysStaminaAndTheAnswerReloadsThePlayer()
    {
        (RPGManage city, TestServer server) = City();
        using (server)
        {
            // The answer is registered before the click, so the 1020 request finds it waiting.
            server.Answer((int)CMD.CMD_BUY_STRENGTH, new BuyStrengthResponse { messageResponse = CityTests.Ok() });

            Click(Top("UIPlayerData(Clone)/Items/Strength/Plus"));
            const string BOX = "UIBuyStrengthBox(Clone)/Window/";
            Assert.Equal("50", Text(BOX + "BtnBuy/Price"));                  // VIP 0: the first buy costs 50
            Assert.False(Center(BOX + "BtnVip").activeSelf);

            Click(Center(BOX + "BtnBuy"));
            // The 1040 player-info request follows the server's yes, so it marks that the buy has
            // been answered.
            TestServer.RunUntil(() => server.RequestCmds().Contains((int)CMD.CMD_GET_PLAYER_INFO));
            Assert.Equal(Language.Get("购买成功"), ((WSMessageDlg)Object.FindObjectOfType(typeof(WSMessageDlg)))._lbMsg.text);
            // Gives the box time to close before the test checks that it is gone.
            GameWorld.RunFrames(15);
            Assert.Null(Object.FindObjectOfType(typeof(UIBuyStrengthBox)));

            // the day's one buy is used: the box offers the VIP page instead
            Game.getGame()._playerInfo._buyStrengthCount = 1;
            city.OpenPage(UIPageName.BuyStrength);
            GameWorld.RunFrames(1);
            Assert.True(Center(BOX + "BtnVip").activeSelf);
            Assert.False(Center(BOX + "BtnBuy").activeSelf);

            // a stamina potion in the bag (p_recover) may be used instead (4015)
            Assert.False(UICamera.Click(Center(BOX + "BtnUseItem")));
            Click(Center("UIBuyStrengthBox(Clone)/Mask"));
            GameWorld.RunFrames(15);
            // Puts two of item 7009 in the bag; the button then names this item, and the request
            // carries its id.
            Game.getGame()._playerInfo.UpdatePlayerItem(7009, 2);
            city.OpenPage(UIPageName.BuyStrength);
            GameWorld.RunFrames(1);
            Assert.Equal(Language.Get("使用{0}", "Stamina potion"), Text(BOX + "BtnUseItem/Name"));
            Click(Center(BOX + "BtnUseItem"));
            TestServer.RunUntil(() => server.RequestCmds().Contains((int)CMD.CMD_ITEM_USE));
            Assert.Equal(7009, server.Request<RecoverItemUseRequest>((int)CMD.CMD_ITEM_USE).itemDataId);
            Assert.Empty(Engine.Exceptions);
        }
    }

    // the coin "+" opens the money tree; ten shakes are over VIP 0's daily limit, one shake sends 1021,
    // the answer shows the coins won and asks the money again (1040), whose answer refreshes the count; at VIP 3
    // ten shakes are sent
    [Fact]
    public void MoneyTreeShakesOnceWithinTheVipLimitAndShowsTheCoinsWon()
    {
        (RPGManage city, TestServer server) = City();
        using (server)
        {
            BuyMoneyResponse bought = new BuyMoneyResponse { messageResponse = CityTests.Ok() };
            // 41200 is the panel's 20600 times the multiple 2, the crit the cell shows.
            bought.buyModule.Add(new BuyModule { multiple = 2, moneyCount = 41200 });
            server.Answer((int)CMD.CMD_BUY_COIN, bought);
            // 42200 = 1000 + 41200 won. 50 = 100 - 50 for one shake.
            server.Answer((int)CMD.CMD_PLAYER_MONEY_CHECK, new PlayerMoneyResponse { messageResponse = CityTests.Ok(), cardSoul = 42200, diamond = 50 });

            Click(Top("UIPlayerData(Clone)/Items/Money/Plus"));
            const string TREE = "UIMoneyTreePanel(Clone)/Window/";
            // VIP 0 gets one shake a day. Nothing has been bought yet, and a single shake costs
            // 50.
            Assert.Equal(("0/1", "50", "20600"), (Text(TREE + "Count"), Text(TREE + "Btn1/Price"), Text(TREE + "Get")));

            Click(Center(TREE + "Btn10"));
            // The refusal comes from the client: the message shows the day's count, and no 1021
            // goes out.
            Assert.Equal(Language.Get("今天已经购买{0}次了，升级VIP等级可以获得更多购买次数", "0"), ((WSMessageBox)Object.FindObjectOfType(typeof(WSMessageBox)))._lbMsg.text);
            Assert.DoesNotContain((int)CMD.CMD_BUY_COIN, server.RequestCmds());

            Click(Center(TREE + "Btn1"));
            // The count reaching "1/1" shows the buy answer has been handled.
            TestServer.RunUntil(() => Text(TREE + "Count") == "1/1");
            Assert.Equal(1, server.Request<BuyMoneyRequest>((int)CMD.CMD_BUY_COIN).count);
            TreeCell cell = Center("UIMoneyTreePanel(Clone)").GetComponentInChildren<TreeCell>();
            Assert.Equal(("41200", Language.Get("暴击x{0}", "2")), (cell._get.text, cell._crit.text));
            // The coins come from the 1040 answer's 42200.
            Assert.Equal(42200, Game.getGame()._playerInfo._cardSoul);

            // VIP 3 may shake 20 times a day (p_vip): ten shakes send 1021 for ten
            Game.getGame()._playerInfo._VIP = 3;
            // The diamonds are raised so that money is not what stops the ten shakes.
            Game.getGame()._playerInfo._diamond = 5000;
            Click(Center(TREE + "Btn10"));
            // The single shake above plus this one make two 1021 requests.
            TestServer.RunUntil(() => server.RequestCmds().FindAll(c => c == (int)CMD.CMD_BUY_COIN).Count == 2);
            // The last 1021 request is decoded, because the first one is the single shake.
            Assert.Equal(10, ProtoBuf.Serializer.Deserialize<BuyMoneyRequest>(new System.IO.MemoryStream(System.Linq.Enumerable.Last(server.Requests, r => r.cmd == (int)CMD.CMD_BUY_COIN).body)).count);
            Assert.Empty(Engine.Exceptions);
        }
    }
    // the HUD's help button lists what the player could do now (the tech entry waits for level 12);
    // an entry's go button jumps to its page
    [Fact]
    public void HelpListsOnlyWhatThePlayerCanDoAndGoOpensThatPage()
    {
        (RPGManage city, TestServer server) = City();
        using (server)
        {
            Click(Center("UI_RPG_Main(Clone)/FunOther/BtnHelp"));
            GameWorld.RunFrames(10);
            UIHelpCell[] cells = Center("UIHelpPanel(Clone)").GetComponentsInChildren<UIHelpCell>();
            // At level 6, with only the first stage won, this is the only entry.
            Assert.Equal(new[] { "Win the next stage" }, System.Array.ConvertAll(cells, c => c._labelTitle.text));
            Assert.False(Center("UIHelpPanel(Clone)/Window/EmptyTip").activeSelf);

            // Go opens the stage map and hides the HUD, as the stage button does.
            Click(cells[0].transform.Find("BtnGo").gameObject);
            Assert.NotNull(Object.FindObjectOfType(typeof(UITaskMap)));
            Assert.False(Center("UI_RPG_Main(Clone)").activeSelf);
            Assert.Empty(Engine.Exceptions);
        }
    }

    // a tap on a city NPC walks the player up to it, and its dialog shows its function and the intros the
    // player's level has reached; the function opens its page once the dialog has closed
    [Fact]
    public void NpcDialogShowsItsFunctionAndOpensTheMoneyTree()
    {
        (RPGManage city, TestServer server) = City();
        using (server)
        {
            // The tap goes to the NPC's model. Up to 90 frames allow the walk up to it before the
            // dialog opens.
            Assert.True(Host.Tap(Host.FindPath("rpgManage/Old Wang/NpcModel(Clone)")));
            GameWorld.RunUntil(() => Object.FindObjectOfType(typeof(UI3dNpcDetail)) != null, 90);

            const string DLG = "UI_3d_Npc_Detail(Clone)/Window/";
            Assert.Equal("Shake my tree and coins will fall!", Text(DLG + "Title"));
            Assert.Equal((Language.Get("摇钱树"), "sp_money"), (Text(DLG + "Cell1/Label"), Center(DLG + "Cell1/Icon").GetComponent<UISprite>().spriteName));
            Assert.Equal("What is the money tree?", Text(DLG + "Cell2/Label"));
            Assert.False(Center(DLG + "Cell3").activeSelf);          // the black-market intro opens at level 30

            Click(Center(DLG + "Cell1"));
            // The function's page opens only after the dialog has closed, so the frames let both
            // happen.
            GameWorld.RunFrames(15);
            Assert.Null(Object.FindObjectOfType(typeof(UI3dNpcDetail)));
            Assert.NotNull(Object.FindObjectOfType(typeof(UIMoneyTreePanel)));
            Assert.Empty(Engine.Exceptions);
        }
    }

    // the gift messenger NPC's function opens the gift-code panel; an empty code is refused without asking the
    // server, a typed one is sent (20001) and the answer's gift shows
    [Fact]
    public void GiftCodeIsSentAndItsGiftShowsButAnEmptyCodeIsRefused()
    {
        (RPGManage city, TestServer server) = City();
        using (server)
        {
            LCClientConfig.Instance._clientConfig._isAppleCheck = false;    // as the client config sets it (the review build hides the messenger)
            // 5000 coins on top of the city's 1000 make the 6000 checked below.
            server.Answer((int)CMD.COUPON_EXCHANGE, new GiftBagAttachmentResponse { messageResponse = CityTests.Ok(), dropResults = new DropResult { cardSoul = 5000 } });
            Assert.True(Host.Tap(Host.FindPath("rpgManage/Envoy Li/NpcModel(Clone)")));
            GameWorld.RunUntil(() => Object.FindObjectOfType(typeof(UI3dNpcDetail)) != null, 90);
            Click(Center("UI_3d_Npc_Detail(Clone)/Window/Cell1"));
            GameWorld.RunFrames(15);

            const string PANEL = "UICouponPanel(Clone)/Window/";
            // An empty code is refused on the client. The single 1021 counted below shows this
            // click sent nothing.
            Click(Center(PANEL + "BtnSure"));
            Assert.Equal(Language.Get("兑换码不能为空"), ((WSMessageDlg)Object.FindObjectOfType(typeof(WSMessageDlg)))._lbMsg.text);
            Assert.True(Host.Type(Center(PANEL + "Code"), "WELCOME-2024"));
            Click(Center(PANEL + "BtnSure"));
            TestServer.RunUntil(() => Object.FindObjectOfType(typeof(UIAwardPanel)) != null);
            Assert.Equal("WELCOME-2024", server.Request<GiftBagAttachmentRequest>((int)CMD.COUPON_EXCHANGE).giftCode);
            // Only the typed code reached the server.
            Assert.Single(server.RequestCmds().FindAll(c => c == (int)CMD.COUPON_EXCHANGE));
            Assert.Equal(6000, Game.getGame()._playerInfo._cardSoul);
            Assert.Empty(Engine.Exceptions);
        }
    }

    // the login screen shows the bulletin, the client config's notice file (a cell a notice), until it is closed;
    // the marquee that the login screen puts up shows roll notices (19001) from the bulletin table with
    // their parameters, the most urgent first, and copies them into the public chat
    [Fact]
    public void LoginScreenShowsTheBulletinAndUrgentRollNoticesRunInTheMarqueeMostUrgentFirst()
    {
        // This test builds the login screen itself rather than the city, so it starts from a reset
        // world.
        GameWorld.Reset();
        GameDontDestroy.Instance.Init();
        // The bulletin's cells come from the notice file named in this client config.
        Assert.True(LCClientConfigMrg.LoadData(System.IO.File.ReadAllBytes(System.IO.Path.Combine(GameWorld.ResourcesPath, Global.CLIENT_CONFIG_FILE)), new PGResult(), LCClientConfigMrg.EConfigFileType.EConfigType_Client));
        Game.getGame()._wsTipsInfoContainer = WSTipsInfoContainer.LoadData(Resources.Load("package_Data/p_tips") as TextAsset);
        Game.getGame()._wsBulletinInfoContainer = WSBulletinInfoContainer.LoadData(Resources.Load("package_Data/p_bulletin") as TextAsset);
        LoginController.Instance.Init(LoginController.LoginType.Login_type_nomral);
        GameWorld.RunFrames(2);

        const string BULLETIN = "UILoginServerInfo(Clone)/UINoticePanel(Clone)/Window/";
        // Up to 30 frames are allowed for the notice cells to be built.
        GameWorld.RunUntil(() => Center(BULLETIN + "Table/Panel/Grid").GetComponentsInChildren<UINoticeCell>().Length == 2, 30);
        UINoticeCell[] notices = Center(BULLETIN + "Table/Panel/Grid").GetComponentsInChildren<UINoticeCell>();
        Assert.Equal(Language.Get("公告"), Text(BULLETIN + "Title"));
        Assert.Equal(new[] { ("Welcome, my lord", "The realm is open. Sign in every day for gifts."), ("Maintenance", "The servers rest on Monday from 6:00 to 8:00.") },
            System.Array.ConvertAll(notices, n => (n._title.text, n._content.text)));
        Click(Center(BULLETIN + "BtnClose"));
        GameWorld.RunFrames(12);
        Assert.Null(Object.FindObjectOfType(typeof(UINoticePanel)));
        Assert.NotNull(Object.FindObjectOfType(typeof(UILoginServerInfo)));
        Game.getGame().CreatePlayerInfo(7);     // the pushes come once the player has logged in

        AccordSendBulletinResponse push = new AccordSendBulletinResponse();
        // The restart has no msgId, so its single parameter is shown as the text itself.
        MsgBody restart = new MsgBody { type = 2, priority = 1 };
        restart.param.Add("The server restarts at noon");
        // msgId 20001 picks its text from p_bulletin, filled with the two parameters in order.
        MsgBody won = new MsgBody { type = 2, priority = 3, msgId = 20001 };
        won.param.Add("Cao Cao");
        won.param.Add("50000");
        push.msgBody.Add(restart);
        push.msgBody.Add(won);
        CityTests.Receive(CMD.NOTICE_ROLL, push);

        UINewNoticePanel marquee = (UINewNoticePanel)Object.FindObjectOfType(typeof(UINewNoticePanel));
        UILabel[] labels = marquee._background.GetComponentsInChildren<UILabel>();
        // The marquee shows one notice at a time; 3000 frames give it room to reach the restart
        // notice.
        GameWorld.RunUntil(() => System.Array.Exists(labels, l => l.text == "The server restarts at noon"), 3000);
        Assert.Equal(new[] { "[FF0000]The server restarts at noon[-]", "[FF0000]Cao Cao won 50000 from the money tree![-]" },
            ChatManage.Instance._publicChatList.ConvertAll(c => c._content).ToArray());     // newest first
        // The marquee is fully shown while notices run.
        Assert.Equal(1f, marquee.GetComponent<UIPanel>().alpha);
        Assert.Empty(Engine.Exceptions);
    }

    // the HUD's settings button opens the settings page with SoundManage's switches (on); the music switch turns
    // the music off (PlayerPrefs), the close brings the city back; after a restart (the prefs saved as the game quits,
    // read by the next run) the page shows the music off
    [Fact]
    public void SettingsTurnTheMusicOffAndTheChoiceSurvivesARestart()
    {
        const string PAGE = "UISettingPanel(Clone)/Window/";
        CityTests.EnterCity(6);
        Click(Center("UI_RPG_Main(Clone)/BtnSetting"));
        Assert.Equal((Language.Get("开"), Language.Get("开")), (Text(PAGE + "BtnMusic/State"), Text(PAGE + "BtnSound/State")));
        Click(Center(PAGE + "BtnMusic"));
        Assert.Equal((Language.Get("关"), Language.Get("开")), (Text(PAGE + "BtnMusic/State"), Text(PAGE + "BtnSound/State")));
        Click(Center(PAGE + "BtnClose"));
        Assert.True(Center("UI_RPG_Main(Clone)").activeSelf);
        Assert.Null(Object.FindObjectOfType(typeof(UISettingPanel)));
        // The data folder is kept so the next run can be pointed at the same prefs.
        string data = Engine.PersistentDataPath;
        // Quitting is what saves the prefs.
        Application.Quit();
        GameWorld.RunFrames(1);

        // the next run on the same data folder
        CityTests.EnterCity(6);
        Engine.PersistentDataPath = data;
        // The in-memory switches are dropped, so the page has to read the music state from the
        // saved prefs.
        GameWorld.ForgetSoundSwitches();
        Click(Center("UI_RPG_Main(Clone)/BtnSetting"));
        Assert.Equal((Language.Get("关"), Language.Get("开")), (Text(PAGE + "BtnMusic/State"), Text(PAGE + "BtnSound/State")));
        Assert.Empty(Engine.Exceptions);
    }

    // after the first battle the game offers a random name (no cancel); a name with a space is refused,
    // a good one is sent (1013) and, once the server agrees, becomes the player's and the player info reloads
    [Fact]
    public void FirstNicknameIsRandomAndTheServersYesMakesItThePlayers()
    {
        (RPGManage city, TestServer server) = City();
        using (server)
        {
            // State 0 is the server's yes.
            server.Answer((int)CMD.CMD_ROLE_MODIFY_USERNAME, new RoleChangeNickNameResponse { messageResponse = new MessageResponse { state = 0, msg = "ok" } });
            // The random name is built from these family and given-name tables. The regex below
            // checks one of each.
            Game.getGame()._wsFamilyInfocontainer = WSFamilyInfoContainer.LoadData(Resources.Load("package_Name/p_family") as TextAsset);
            Game.getGame()._wsNameInfoContainer = WSNameInfoContainer.LoadData(Resources.Load("package_Name/p_name") as TextAsset);
            // Stays -1 until the panel calls back, and becomes 0 after the server's yes.
            int done = -1;
            // as BattleManageGuide.ShowCardBack / RandomNameCallback open it
            LoginController.Instance.GetOneRandomName(name =>
            {
                GameObject res = PGResouceManage.Instance.InstantiateRes("/package_UI/Player/UIModifyNamePanel", ".prefab", typeof(GameObject), false) as GameObject;
                GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, res, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                // Opened as after the first battle; the panel then shows no cancel button.
                go.GetComponent<UIModifyNamePanel>().init(name, n => done = n, true);
            }, SexType.Male);
            GameWorld.RunFrames(1);
            const string PANEL = "UIModifyNamePanel(Clone)/Window/";
            UIInput input = Center(PANEL + "Name").GetComponent<UIInput>();
            Assert.Matches("^(Zhao|Liu|Sun)(Yun|Bei|Ming)$", input.value);
            Assert.False(Center(PANEL + "BtnCancel").activeSelf);

            // The space makes this name one the client refuses before anything is sent.
            Assert.True(Host.Type(input.gameObject, "Cao Cao"));
            Click(Center(PANEL + "BtnSure"));
            Assert.Equal(Language.Get("昵称不能为空或者包含空格"), ((WSMessageDlg)Object.FindObjectOfType(typeof(WSMessageDlg)))._lbMsg.text);

            Click(Center(PANEL + "BtnRandom"));
            string chosen = input.value;
            Click(Center(PANEL + "BtnSure"));
            // The player-info reload follows the yes, so by then the name has been applied.
            TestServer.RunUntil(() => server.RequestCmds().Contains((int)CMD.CMD_GET_PLAYER_INFO));
            Assert.Equal(chosen, server.Request<RoleChangeNickNameRequest>((int)CMD.CMD_ROLE_MODIFY_USERNAME).nickName);
            Assert.Equal((chosen, 0), (Game.getGame()._playerInfo._nickName, done));
            GameWorld.RunFrames(15);
            Assert.Null(Object.FindObjectOfType(typeof(UIModifyNamePanel)));
            Assert.Empty(Engine.Exceptions);
        }
    }
}
