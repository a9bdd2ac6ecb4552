/*
 * Drives the PvE and collection pages of a city built by CityTests or BattleFlowTests against a
 * TestServer. Each test first registers the answers it needs, then opens a page by a HUD click or
 * city.OpenPage and pumps TestServer.RunUntil until the answer shows on screen. It then checks
 * labels, sprite colours, dialogs and the requests the server recorded. Go, Click, Dialog and Text
 * resolve paths under the 2D root's centre anchor, and every test ends by requiring
 * Engine.Exceptions to be empty. Several tests change a registered answer mid-test, clearing it
 * and re-registering it before the action whose follow-up request reads it.
 */
using System.Linq;
using ixteTro;
using UnityEngine;
using Xunit;

// PvE and collection: the pages opened from the city through RPGManage, with a test server answering
public class PveTests
{
    /// <summary>
    /// Prefix of every path Go looks up; page paths are given relative to it.
    /// </summary>
    private const string CENTER = "UIRoot_2D(Clone)/Camera/Anchor_Center/";

    // the city of a player at the given level (CityTests.EnterCity), connected to a test server
    private static TestServer City(int level, out RPGManage city) => CityTests.ConnectedCity(level, out city);

    /// <summary>
    /// Looks the object up by full path with GameObject.Find. On failure the message carries the
    /// exceptions the engine recorded, so a page that failed to build shows why it is missing.
    /// </summary>
    internal static GameObject Go(string path)
    {
        GameObject go = GameObject.Find(CENTER + path);
        Assert.True(go != null, "no object " + path + "; exceptions: " + string.Join(" | ", Engine.Exceptions));
        return go;
    }

    /// <summary>
    /// Fails the test if the click is refused, then runs one frame so the handler's effects, such
    /// as a dialog or a new page, exist before the next lookup.
    /// </summary>
    internal static void Click(string path)
    {
        Assert.True(UICamera.Click(Go(path)), "not clickable " + path);
        GameWorld.RunFrames(1);
    }

    /// <summary>
    /// The text of the message dialog, where refusals such as a level requirement are shown.
    /// </summary>
    private static string Dialog()
    {
        return Go("WSMessageDlgPrefab(Clone)/Content/Msg").GetComponent<UILabel>().text;
    }

    /// <summary>
    /// A success envelope with state 0; the sync test shows a state of 1 treated as an error.
    /// </summary>
    internal static MessageResponse Ok()
    {
        return new MessageResponse { state = 0, msg = "ok" };
    }

    // the HUD's battle button opens the overview, which asks the server which entries have news (30001)
    // and greys and refuses the entries the player's level has not opened
    [Fact]
    public void OverviewShowsServerRedDotsAndRefusesEntriesAboveTheLevel()
    {
        using TestServer server = City(10, out RPGManage city);
        // Only Tactic is flagged, so only BtnTactics should get the UpdateState mark and
        // BtnProving none.
        server.Answer((int)CMD.GLOBAL_INSTANCE_STATE, new GlobalInstanceStateResponse { messageResponse = Ok(), Tactic = true, Proving = false });

        Click("UI_RPG_Main(Clone)/BtnFunBattle");
        const string OV = "UIInstanceOverview(Clone)/Grid/";
        // The mark appears only once the overview has had its 30001 answer, so its presence is
        // what the test waits on.
        TestServer.RunUntil(() => GameObject.Find(CENTER + OV + "BtnTactics/UpdateState") != null);
        Assert.Null(GameObject.Find(CENTER + "UI_RPG_Main(Clone)"));    // the city HUD is hidden
        Assert.Null(GameObject.Find(CENTER + OV + "BtnProving/UpdateState"));
        Assert.Equal(Color.gray, Go(OV + "BtnTactics").GetComponent<UISprite>().color);     // tactics opens at 22
        Assert.Equal(Color.white, Go(OV + "BtnProving").GetComponent<UISprite>().color);    // proving at 10

        // At level 10 the tactics entry shows the level-22 requirement and opens no Tactics page.
        Click(OV + "BtnTactics");
        Assert.Equal(Language.Get("君主等级达到{0}级开启", "22"), Dialog());
        Assert.Null(UIRootManage.GetChild(UIPageName.Tactics));

        Click(OV + "BtnProving");
        Assert.NotNull(Object.FindObjectOfType(typeof(UIProvingPanel)));
        Assert.Empty(Engine.Exceptions);
    }

    // the tactics list (5010) fills the cells and the count; an instance whose common stage is not won is refused;
    // with no attempts left the buy button offers one for diamonds and the answer (5011) shows the new count
    [Fact]
    public void TacticsListRefusesLockedInstanceAndBuysAnAttempt()
    {
        using TestServer server = City(22, out RPGManage city);
        // 100 diamonds cover the 50 the purchase asks for, so confirming it sends the request.
        Game.getGame()._playerInfo._diamond = 100;
        // No attempts left and none bought yet: the count shows 0 and the purchase offer reads 0
        // bought, 1 left.
        server.Answer((int)CMD.TACTICS_LIST, new AllDestroyInstanceResponse { messageResponse = Ok(), remainCount = 0, buyCount = 0 });
        // After buying, the server reports 1 left and 1 bought, which the count label and
        // _leftAttackCount must both show.
        server.Answer((int)CMD.TACTICS_BUY_COUNT, new BuyDestroyCountResponse { messageResponse = Ok(), remainCount = 1, buyCount = 1 });

        city.OpenPage(UIPageName.Tactics);
        const string P = "UITacticsPanel(Clone)/";
        // Polls until the count label reads 0, which means the list answer has been applied.
        TestServer.RunUntil(() => GameObject.Find(CENTER + P + "Count") is GameObject c && c.GetComponent<UILabel>().text == Language.Get("剩余次数:{0}", 0));
        UIInstanceCell[] cells = Go(P + "Table/Scroll/Grid").GetComponentsInChildren<UIInstanceCell>();
        // The answer lists no instances, yet two cells appear, named in this order.
        Assert.Equal(new[] { "Fire Tactics", "Water Tactics" }, cells.Select(c => c._instanceName.text));

        // The second instance is refused because its required common stage is not won, so no stage
        // panel opens.
        Assert.True(UICamera.Click(cells[1].gameObject));     // needs stage 102, the player won only 101
        GameWorld.RunFrames(1);
        Assert.StartsWith(Language.Get("需要通关:{0}", ""), Dialog());
        Assert.Null(GameObject.Find(CENTER + "UITacticsStagePanel(Clone)"));
        // Waits, up to the given bound, for the tip dialog to go by itself before the buy button
        // is clicked.
        GameWorld.RunUntil(() => Object.FindObjectOfType(typeof(WSMessageDlg)) == null, 90);   // the tip goes by itself

        Click(P + "BtnBuy");
        Assert.Equal(Language.Get("今天已经购买{0}次，还可以购买{1}次，是否花费{2}钻石购买一次？", 0, 1, 50), Go("WSMessageBoxPrefab(Clone)/Content/Msg").GetComponent<UILabel>().text);
        // Btn1 confirms the purchase, which sends TACTICS_BUY_COUNT.
        Click("WSMessageBoxPrefab(Clone)/Content/Btn1");
        TestServer.RunUntil(() => Go(P + "Count").GetComponent<UILabel>().text == Language.Get("剩余次数:{0}", 1));
        Assert.Contains((int)CMD.TACTICS_BUY_COUNT, server.RequestCmds());
        Assert.Equal(1, Game.getGame()._playerInfo._tacticsInstance._leftAttackCount);
        Assert.Empty(Engine.Exceptions);
    }

    // the proving list (12001) marks the open trials; a trial above the level is refused, an open one shows its attempts left
    [Fact]
    public void ProvingListOpensTheTrialTheServerOpenedWithItsAttemptsLeft()
    {
        using TestServer server = City(10, out RPGManage city);
        AllProvingInstanceResponse list = new AllProvingInstanceResponse { messageResponse = Ok() };
        // currentFinishNum 1 shows as "1" attempt left. In the sweep test, 2 shows as "0", so each
        // finish takes one attempt.
        list.provingInstanceInfos.Add(new ProvingInstanceInfo { instanceId = 22001, currentFinishNum = 1 });
        server.Answer((int)CMD.PROVING_LIST, list);

        city.OpenPage(UIPageName.Proving);
        // The list's arrival in PlayerInfo is awaited, then one more frame lets the panel redraw
        // its cells from it.
        TestServer.RunUntil(() => Game.getGame()._playerInfo._provingInstance._provingList.Count == 1);
        GameWorld.RunFrames(1);
        const string P = "UIProvingPanel(Clone)/";
        Assert.Equal("Trial of Strength", Go(P + "Cell1/Name").GetComponent<UILabel>().text);
        Assert.Equal(Color.white, Go(P + "Cell1/Icon").GetComponent<UISprite>().color);
        // The second trial is grey because the player's level 10 is below its level 40, as the
        // dialog after the click states.
        Assert.Equal(Color.gray, Go(P + "Cell2/Icon").GetComponent<UISprite>().color);

        Click(P + "Cell2");
        Assert.Equal(Language.Get("君主等级达到{0}级开启", "40"), Dialog());
        Assert.Null(GameObject.Find(CENTER + "UIProvingPopPanel(Clone)"));

        Click(P + "Cell1");
        Assert.Equal(Language.Get("{0}次", "1"), Go("UIProvingPopPanel(Clone)/Count").GetComponent<UILabel>().text);
        // The buy button stays hidden while attempts remain; the sweep test shows it once none are
        // left.
        Assert.False(Go("UIProvingPopPanel(Clone)/Strength").transform.parent.Find("BtnBuy").gameObject.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    // a trial stage's sweep with a ticket asks for the proving sweep (12004, not the common 5005), and only with the
    // stage's strength (6) left: with 5 it offers the strength purchase instead; the loot goes to the bag
    // and the list asked again (12001) shows the attempts left (none: the buy button shows); "fight" goes through the
    // formation and asks for the proving fight (12002) of that stage
    [Fact]
    public void ProvingStageSweepsThenFightsThroughTheFormation()
    {
        using TestServer server = new TestServer();
        AllProvingInstanceResponse list = new AllProvingInstanceResponse { messageResponse = Ok() };
        // The trial lists stage 22101, which the sweep and fight requests must both name.
        list.provingInstanceInfos.Add(new ProvingInstanceInfo { instanceId = 22001, currentFinishNum = 1, stageIds = { 22101 } });
        server.Answer((int)CMD.PROVING_LIST, list);
        QuickProvingResponse swept = new QuickProvingResponse { messageResponse = Ok() };
        swept.dropResults.Add(new DropResult());
        // Two of item 7001 in the sweep's loot; the bag count is checked for exactly 2 afterwards.
        swept.dropResults[0].itemInfos.Add(new ItemInfo { itemDataId = 7001, num = 2 });
        server.Answer((int)CMD.PROVING_STAGE_WIPE, swept);
        // Built with a general, so the fight later reaches the formation screen with a team.
        RPGManage city = BattleFlowTests.CityWithGeneral(server, 10);
        Game.getGame()._playerInfo._dailyStrength = 30;
        // A sweep ticket in the bag makes the sweep use the ticket and not ask for diamonds.
        Game.getGame()._playerInfo.UpdateItemsByDropresult(BattleFlowTests.TicketDrop(), true);

        city.OpenPage(UIPageName.Proving);
        TestServer.RunUntil(() => Game.getGame()._playerInfo._provingInstance._provingList.Count == 1);
        GameWorld.RunFrames(1);
        Click("UIProvingPanel(Clone)/Cell1");
        Click("UIProvingPopPanel(Clone)/Level1");
        // The same list object is changed to 2 finishes and re-registered before the sweep. The
        // list asked again after the sweep then reports no attempts left, which the count and buy
        // button show.
        list.provingInstanceInfos[0].currentFinishNum = 2;
        server.ClearAnswer((int)CMD.PROVING_LIST);
        server.Answer((int)CMD.PROVING_LIST, list);
        // 5 is one short of the stage's 6 strength, so the sweep must not be sent and the strength
        // purchase opens instead.
        Game.getGame()._playerInfo._dailyStrength = 5;
        Click("UIInstanceDropPanel(Clone)/Window/BtnWipe");
        Assert.DoesNotContain((int)CMD.PROVING_STAGE_WIPE, server.RequestCmds());
        // Closes the strength purchase without buying; strength is then set back to 30 so the next
        // sweep goes through.
        Click("UIBuyStrengthBox(Clone)/Mask");
        Game.getGame()._playerInfo._dailyStrength = 30;
        Click("UIInstanceDropPanel(Clone)/Window/BtnWipe");
        // The count reaching "0" shows that the sweep answer was handled and the list was asked
        // again.
        TestServer.RunUntil(() => Text("UIProvingPopPanel(Clone)/Count") == Language.Get("{0}次", "0"));
        Assert.Equal(22101, server.Request<QuickProvingRequest>((int)CMD.PROVING_STAGE_WIPE).stageId);
        // The trial sweep must use its own request, never the common quick fight.
        Assert.DoesNotContain((int)CMD.CMD_QUICK_FIGHT, server.RequestCmds());
        Assert.NotNull(GameObject.Find(CENTER + "UITrophyPanel(Clone)"));
        Assert.Equal(2, Game.getGame()._playerInfo.GetItemCount(7001));
        Assert.True(Go("UIProvingPopPanel(Clone)/BtnBuy").activeSelf);

        // Start on the same drop panel leads to the formation screen and closes the trial pop-up.
        Click("UIInstanceDropPanel(Clone)/Window/BtnStart");
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UIFormationOperatePanel(Clone)/BtnStart") is GameObject b && b.activeInHierarchy);
        Assert.Null(GameObject.Find(CENTER + "UIProvingPopPanel(Clone)"));
        Click("UIFormationOperatePanel(Clone)/BtnStart");
        // The fight request goes out only after the formation's own start button is clicked.
        TestServer.RunUntil(() => server.RequestCmds().Contains((int)CMD.PROVING_FIGHT));
        Assert.Equal(22101, server.Request<ProvingFightStartRequest>((int)CMD.PROVING_FIGHT).provingStageId);
        Assert.Empty(Engine.Exceptions);
    }

    // a tactics stage swept without a ticket offers a sweep for a diamond, then asks for the quick fight (5005) of the
    // destroy stage; the list asked again (5010) marks the stage done today, so a second sweep is refused
    [Fact]
    public void TacticsStageSweepsForADiamondOnceADay()
    {
        using TestServer server = City(22, out RPGManage city);
        Game.getGame()._playerInfo._diamond = 100;
        Game.getGame()._playerInfo._dailyStrength = 30;
        // One attempt left, so the count shows 1 and the sweep is allowed.
        AllDestroyInstanceResponse list = new AllDestroyInstanceResponse { messageResponse = Ok(), remainCount = 1 };
        // Stage 22101 is the first stage of the first instance, the one the clicks below reach.
        list.destroyInstanceInfo.Add(new DestroyInstanceInfo { destroyInstanceId = 22001, destroyStageIds = { 22101 } });
        server.Answer((int)CMD.TACTICS_LIST, list);
        QuickFightResponse swept = new QuickFightResponse { messageResponse = Ok() };
        swept.dropResults.Add(new DropResult());
        swept.dropResults[0].itemInfos.Add(new ItemInfo { itemDataId = 7001, num = 3 });
        server.Answer((int)CMD.CMD_QUICK_FIGHT, swept);

        city.OpenPage(UIPageName.Tactics);
        const string P = "UITacticsPanel(Clone)/";
        TestServer.RunUntil(() => GameObject.Find(CENTER + P + "Count") is GameObject c && c.GetComponent<UILabel>().text == Language.Get("剩余次数:{0}", 1));
        Assert.True(UICamera.Click(Go(P + "Table/Scroll/Grid").GetComponentInChildren<UIInstanceCell>().gameObject));
        GameWorld.RunFrames(1);
        Click("UITacticsStagePanel(Clone)/Window/Stage1");
        // Marks the stage as done today in the re-registered list. The list asked after the sweep
        // then makes IsStageAttackedToday true and the second sweep is refused.
        list.destroyInstanceInfo[0].todayStageIds.Add(22101);
        server.ClearAnswer((int)CMD.TACTICS_LIST);
        server.Answer((int)CMD.TACTICS_LIST, list);
        Click("UIInstanceDropPanel(Clone)/Window/BtnWipe");
        // With no ticket in the bag, the sweep offers 1 diamond for 1 sweep.
        Assert.Equal(Language.Get("扫荡卷不足，将花费{0}个钻石来完成扫荡{1}次扫荡", 1, 1), Text("WSMessageBoxPrefab(Clone)/Content/Msg"));
        Click("WSMessageBoxPrefab(Clone)/Content/Btn1");
        TestServer.RunUntil(() => Game.getGame()._playerInfo._tacticsInstance.IsStageAttackedToday(22101));
        QuickFightRequest request = server.Request<QuickFightRequest>((int)CMD.CMD_QUICK_FIGHT);
        // The quick fight carries the stage, a count of 1 and the destroy stage type, not a common
        // stage.
        Assert.Equal((22101, 1, StageType.destroyStage), (request.stageId, request.count, request.stageType));
        Assert.Equal(3, Game.getGame()._playerInfo.GetItemCount(7001));
        Assert.NotNull(GameObject.Find(CENTER + "UITrophyPanel(Clone)"));

        Click("UIInstanceDropPanel(Clone)/Window/BtnWipe");
        // The second sweep is refused locally; the single quick fight recorded proves no request
        // went out.
        Assert.Equal(Language.Get("每个副本每天只可以通关一次"), Dialog());
        Assert.Single(server.RequestCmds(), c => c == (int)CMD.CMD_QUICK_FIGHT);
        Assert.Empty(Engine.Exceptions);
    }

    // hero instances (5003): an instance with no attempts left shows the buy button; buying asks for diamonds and sends 5007
    [Fact]
    public void HeroInstanceWithoutAttemptsBuysOneForDiamonds()
    {
        using TestServer server = City(8, out RPGManage city);
        Game.getGame()._playerInfo._diamond = 100;
        AllHeroInstanceResponse list = new AllHeroInstanceResponse { messageResponse = Ok() };
        // currentCount 3 is shown as "0" attempts left, which is why the buy button is offered.
        list.heroInstanceInfos.Add(new HeroInstanceInfo { heroInstanceId = 22001, currentCount = 3 });
        server.Answer((int)CMD.CMD_HERO_INSTANCE, list);

        city.OpenPage(UIPageName.HeroInstance);
        TestServer.RunUntil(() => Game.getGame()._playerInfo._heroInstance._heroInstanceList.Count == 1);
        UIInstanceCell[] cells = Go("UIInstancePanel(Clone)/Table/Scroll/Grid").GetComponentsInChildren<UIInstanceCell>();
        // Two cells from one instance answer. The second, "Red Cliff", is locked at level 40 for
        // this level-8 player.
        Assert.Equal(new[] { "Tiger Pass", "Red Cliff" }, cells.Select(c => c._instanceName.text));

        Assert.True(UICamera.Click(cells[1].gameObject));
        GameWorld.RunFrames(1);
        Assert.Equal(Language.Get("君主等级达到{0}级开启", "40"), Dialog());

        Assert.True(UICamera.Click(cells[0].gameObject));
        GameWorld.RunFrames(1);
        Assert.Equal(Language.Get("{0}次", "0"), Go("UIInstancePopPanel(Clone)/Count").GetComponent<UILabel>().text);
        Click("UIInstancePopPanel(Clone)/BtnBuy");
        // The prompt asks for 50 diamonds and reports 1 purchase left; 100 diamonds cover it.
        Assert.Equal(Language.Get("是否花费{0}钻石购买次数？还可以购买{1}次", "50", "1"), Go("WSMessageBoxPrefab(Clone)/Content/Msg").GetComponent<UILabel>().text);
        Click("WSMessageBoxPrefab(Clone)/Content/Btn1");
        TestServer.RunUntil(() => server.RequestCmds().Contains((int)CMD.CMD_HERO_BUY_COUNT));
        // The buy request carries the instance id 22001 in its stageId field.
        Assert.Equal(22001, server.Request<HeroInstanceCountBuyRequest>((int)CMD.CMD_HERO_BUY_COUNT).stageId);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// Label text of the object at a path under the centre anchor.
    /// </summary>
    internal static string Text(string path)
    {
        return Go(path).GetComponent<UILabel>().text;
    }

    // the tavern shows the free draws from the server's pub info (3011); a paid gold draw without the diamonds
    // offers the recharge instead, a free silver draw sends the draw (3010)
    [Fact]
    public void TavernShowsFreeDrawsAndSendsOnlyTheDrawThePlayerCanPay()
    {
        using TestServer server = City(4, out RPGManage city);
        ShowPubResponse pub = new ShowPubResponse { messageResponse = Ok() };
        // A free draw with no wait: count 2 shows as "3/5" free draws and the price is replaced by
        // "free".
        pub.pubInfos.Add(new PubInfo { drawId = 22001, count = 2, leftTime = 0, discountPrice = 10 });
        pub.pubInfos.Add(new PubInfo { drawId = 22002, discountPrice = 90 });
        // A wait of 3723000 ms is 3723 s, shown as 01:02:03 until the draw is free; its price 280
        // shows on the card.
        pub.pubInfos.Add(new PubInfo { drawId = 22003, leftTime = 3723000, discountPrice = 280 });
        // 2300 is read back as the gold pop-up's Discount label.
        pub.pubInfos.Add(new PubInfo { drawId = 22004, discountPrice = 2300 });
        server.Answer((int)CMD.GET_PUB_INFO, pub);

        Click("UI_RPG_Main(Clone)/Fun/BtnDraw");
        const string T = "UITavernPanel(Clone)/";
        // The label is empty until the pub answer has been applied, so a non-empty text marks its
        // arrival.
        TestServer.RunUntil(() => GameObject.Find(CENTER + T + "Card2/Count") is GameObject c && c.GetComponent<UILabel>().text != "");
        Assert.Equal("[f0c864]" + Language.Get("{0}后免费", "01:02:03") + "[-]", Text(T + "Card2/Count"));
        Assert.Equal("280", Text(T + "Card2/Money"));
        Assert.Equal((Language.Get("免费"), "[f0c864]" + Language.Get("免费次数：{0}", "3/5") + "[-]"), (Text(T + "Card1/Money"), Text(T + "Card1/Count")));

        Click(T + "Card2");
        Assert.Equal(("2300", "2500"), (Text("UITavernPop(Clone)/Discount"), Text("UITavernPop(Clone)/Price10/Label10")));
        // The player has not been given diamonds here, so the paid draw offers the recharge box
        // and sends no draw.
        Click("UITavernPop(Clone)/Btn1");
        GameWorld.RunFrames(15);
        Assert.Equal(Language.Get("钻石不足,是否前往充值?"), Text("WSMessageBoxPrefab(Clone)/Content/Msg"));
        // Btn2 declines the recharge and leaves the tavern open for the free draw.
        Click("WSMessageBoxPrefab(Clone)/Content/Btn2");
        GameWorld.RunFrames(15);

        Click(T + "Card1");
        Click("UITavernPop(Clone)/Btn1");
        TestServer.RunUntil(() => server.RequestCmds().Contains((int)CMD.DRAW_CARD));
        // The free draw sends the draw request for 22001, the id of the card-1 pub info.
        Assert.Equal(22001, server.Request<OfficerDrawRequest>((int)CMD.DRAW_CARD).drawId);
        Assert.Empty(Engine.Exceptions);
    }

    // the shrine shows the items the server's pub info (3011) names; below VIP 2 its draw offers the VIP page instead;
    // at VIP 2 it sends the draw (3010), whose answer shows the drawn items and the new general's card, then closes
    [Fact]
    public void ShrineNeedsVip2AndShowsTheDrawResult()
    {
        using TestServer server = City(10, out RPGManage city);
        Game.getGame()._playerInfo._diamond = 1000;
        // Two item ids separated by '|'; once applied, _holyItemIdList holds 2 entries, which is
        // the wait condition.
        ShowPubResponse pub = new ShowPubResponse { messageResponse = Ok(), itemIds = "7001|21101" };
        foreach (int id in new[] { 22001, 22002, 22003, 22004, 22005, 38001 })
        {
            // The shrine draw 22005 costs 450 and the others 4000; 450 is the cost the result
            // panel shows after drawing.
            pub.pubInfos.Add(new PubInfo { drawId = id, discountPrice = id == 22005 ? 450 : 4000 });
        }
        server.Answer((int)CMD.GET_PUB_INFO, pub);
        OfficerDrawResponse draw = new OfficerDrawResponse { messageResponse = Ok(), dropResults = new DropResult() };
        draw.dropResults.itemInfos.Add(new ItemInfo { itemDataId = 21101, num = 3 });
        // The drawn general 901; after the draw PlayerInfo must hold it in the IDLE state.
        draw.dropResults.officerInfos.Add(new OfficerInfo { officerId = 901, dataId = 103, level = 1, state = OfficerState.IDLE, qLevel = OfficerQualityLevel.NORMAL });
        server.Answer((int)CMD.DRAW_CARD, draw);

        Click("UI_RPG_Main(Clone)/Fun/BtnDraw");
        TestServer.RunUntil(() => Game.getGame()._playerInfo._holyItemIdList.Count == 2);
        Click("UITavernPanel(Clone)/Card3");
        GameWorld.RunFrames(10);
        const string H = "UITavernPopHoly(Clone)/Window/";
        Assert.Equal(("500", "4000", "4500"), (Text(H + "Label1"), Text(H + "Discount"), Text(H + "Price10/Label10")));
        UITavernPopHoly shrine = (UITavernPopHoly)Object.FindObjectOfType(typeof(UITavernPopHoly));
        Assert.Equal(new[] { "icon_stone", "head_machao" }, shrine._squareList.Where(q => q.gameObject.activeSelf).Select(q => q._icon.spriteName));
        Click(H + "Btn1");
        // Below VIP 2 the draw button offers the VIP page; declining with Btn2 leaves no draw
        // request.
        Assert.Equal(Language.Get("使用神秘角落抽卡需要VIP{0}等级", 2), Text("WSMessageBoxPrefab(Clone)/Content/Msg"));
        Click("WSMessageBoxPrefab(Clone)/Content/Btn2");
        Assert.DoesNotContain((int)CMD.DRAW_CARD, server.RequestCmds());

        // Raising VIP to 2 is enough for the same button to send the draw.
        Game.getGame()._playerInfo._VIP = 2;
        Click(H + "Btn1");
        // The card panel for the new general appears first; the drawn items show only after it is
        // closed.
        TestServer.RunUntil(() => Object.FindObjectOfType(typeof(UICardShowPanel)) != null);
        Assert.Equal(22005, server.Request<OfficerDrawRequest>((int)CMD.DRAW_CARD).drawId);
        UIDrawResultPanel result = (UIDrawResultPanel)Object.FindObjectOfType(typeof(UIDrawResultPanel));
        Assert.Equal(("Shrine", "450"), (result._title.text, result._costLabel.text));
        Click("UICardShowPanel(Clone)/BtnClose");
        GameWorld.RunFrames(20);
        UIResultSquare[] shown = Go("UIDrawResultPanel(Clone)/Items").GetComponentsInChildren<UIResultSquare>();
        // Both lists are sorted, so the test does not depend on the order of the result squares.
        Assert.Equal(new[] { "Ma Chao chip", Global.GetPrefixByRankLevel(OfficerQualityLevel.NORMAL) + "Zhuge Liang" }.OrderBy(n => n), shown.Select(q => q._label.text).OrderBy(n => n));
        // The item count 3 and the IDLE state come straight from the draw answer's items and
        // officers.
        Assert.Equal((3, OfficerState.IDLE), (Game.getGame()._playerInfo.GetCItemInfoByItemId(21101)._count, Game.getGame()._playerInfo.GetGeneralWithGID(901).State));
        Click("UIDrawResultPanel(Clone)/BtnSure");
        GameWorld.RunFrames(1);
        Assert.Null(Object.FindObjectOfType(typeof(UIDrawResultPanel)));
        Assert.Empty(Engine.Exceptions);
    }
}
