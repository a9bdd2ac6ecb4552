using System.Linq;
using ixteTro;
using UnityEngine;
using Xunit;

// Items: bag, item info, recycle, manual and explore, opened from the city with a test server answering
public class ItemTests
{
    /// <summary>
    /// The full path is used with GameObject.Find to check that a panel is absent.
    /// </summary>
    private const string CENTER = "UIRoot_2D(Clone)/Camera/Anchor_Center/";

    // the city of a player at the given level (CityTests.EnterCity) with the bag the server sent (4001), connected to a test server
    private static TestServer City(int level, params (int id, int num)[] items)
    {
        CityTests.EnterCity(level);
        BagItemsResponse bag = new BagItemsResponse { messageResponse = Ok() };
        // The bag goes in as a 4001 before the server connects, as after login.
        foreach ((int id, int num) in items)
        {
            bag.itemInfoList.Add(new ItemInfo { itemDataId = id, num = num });
        }
        CityTests.Receive(CMD.CMD_ALL_ITEMS, bag);
        TestServer server = new TestServer();
        server.Connect();
        return server;
    }

    private static MessageResponse Ok() => PveTests.Ok();

    private static GameObject Go(string path) => PveTests.Go(path);

    private static void Click(string path) => PveTests.Click(path);

    private static string Text(string path) => PveTests.Text(path);

    private static int Count(int itemId)
    {
        CItem item = Game.getGame()._playerInfo.GetCItemInfoByItemId(itemId);
        // A missing item counts as 0, so a fully used item can be compared like any other.
        return item == null ? 0 : item._count;
    }

    // the bag's box tab lists the chests; opening two sends 4010 and the answer takes them and shows the loot;
    // the treasure tab sells a scroll (4008) and the answer takes it from the bag
    [Fact]
    public void BagOpensChestsAndSellsAnItem()
    {
        using TestServer server = City(10, (28001, 3), (28002, 5), (7001, 2));
        OpenBoxResponse opened = new OpenBoxResponse { messageResponse = Ok(), itemDataId = 28001, count = 2 };
        // One drop result per opened box. The first gives 4 stones and the second is empty.
        opened.dropResult.Add(new DropResult());
        opened.dropResult[0].itemInfos.Add(new ItemInfo { itemDataId = 7001, num = 4 });
        opened.dropResult.Add(new DropResult());
        server.Answer((int)CMD.CMD_OPEN_BOX, opened);
        server.Answer((int)CMD.CMD_SELL_ITEM, new ItemSellResponse { messageResponse = Ok(), itemDataId = 28002, num = 1 });

        Click("UI_RPG_Main(Clone)/Fun/BtnPackage");
        const string P = "UIPackagePanel(Clone)/";
        // The bag opens on the equipment tab, and this player has none.
        Assert.Equal(0, Go(P + "Table/Panel/Grid").transform.childCount);     // no equipment
        Click(P + "Tags/BtnBox");
        UIPackageItemScript[] cells = Go(P + "Table/Panel/Grid").GetComponentsInChildren<UIPackageItemScript>();
        Assert.Equal(new[] { "3" }, cells.Select(c => c._label.text));
        Assert.True(UICamera.Click(cells[0].gameObject));
        Assert.Equal(Language.Get("打开"), Text(P + "Append/BtnRight/Label"));
        Click(P + "Append/BtnRight");
        // The count starts at 1; BtnAdd makes it 2 of the 3 owned.
        Click("UITreasureBox(Clone)/Window/BtnAdd");
        Assert.Equal("2/3", Text("UITreasureBox(Clone)/Window/Count"));
        Click("UITreasureBox(Clone)/Window/BtnOpen");
        // 3 - 2 chests.
        TestServer.RunUntil(() => Count(28001) == 1);
        OpenBoxRequest request = server.Request<OpenBoxRequest>((int)CMD.CMD_OPEN_BOX);
        Assert.Equal((28001, 2), (request.itemDataId, request.count));
        // The 2 owned plus the 4 dropped.
        Assert.Equal(6, Count(7001));
        // The trophy panel is read only after these frames.
        GameWorld.RunFrames(60);
        UITrophyCellScript[] loot = Go("UITrophyPanel(Clone)/Window/Table/Panel/Grid").GetComponentsInChildren<UITrophyCellScript>();
        Assert.Equal(Language.Get("第{0}个箱子", "1"), loot[0]._title.text);
        Assert.Equal("4", loot[0]._itemList[0].GetComponent<UISquareItem>()._name.text);
        Assert.True(Go("UITrophyPanel(Clone)/Window/BtnClose").activeSelf);

        Click(P + "Tags/BtnTreasure");
        UIPackageItemScript scroll = Go(P + "Table/Panel/Grid").GetComponentsInChildren<UIPackageItemScript>().Single(c => c._icon.spriteName == "icon_scroll");
        Assert.True(UICamera.Click(scroll.gameObject));
        Assert.Equal((Language.Get("出售"), "20"), (Text(P + "Append/BtnLeft/Label"), Text(P + "Append/Price")));
        Click(P + "Append/BtnLeft");
        Click("UISoulStone(Clone)/Window/BtnSure");
        // The answer's num 1 takes one scroll: 5 - 1.
        TestServer.RunUntil(() => Count(28002) == 4);
        Assert.Equal(28002, server.Request<ItemSellRequest>((int)CMD.CMD_SELL_ITEM).itemDataId);
        Assert.Equal(Language.Get("出售成功"), Text("WSMessageDlgPrefab(Clone)/Content/Msg"));
        Assert.Empty(Engine.Exceptions);
    }

    // "details" on a bag item opens its "where to get" page (p_item's achievingWayId): the stages of its way, a stage
    // not open yet is refused, an open one opens the stage map on that stage
    [Fact]
    public void ItemWayListsItsStagesAndOpensTheMapOnAnOpenOne()
    {
        using TestServer server = City(10, (7001, 5));
        Click("UI_RPG_Main(Clone)/Fun/BtnPackage");
        const string P = "UIPackagePanel(Clone)/";
        Click(P + "Tags/BtnTreasure");
        Assert.True(UICamera.Click(Go(P + "Table/Panel/Grid").GetComponentInChildren<UIPackageItemScript>().gameObject));
        Assert.Equal(Language.Get("详情"), Text(P + "Append/BtnRight/Label"));
        Click(P + "Append/BtnRight");
        GameWorld.RunFrames(10);

        const string W = "UIItemInfoPanel(Clone)/Window/";
        Assert.Equal(("Upgrade stone", "Raises a general's star."), (Text(W + "Title"), Text(W + "Describe")));
        UIItemInfoCell[] cells = Go(W + "Table/Panel/Grid").GetComponentsInChildren<UIItemInfoCell>();
        // The upgrade stone's way lists two stages; at level 10 the second is not open.
        Assert.Equal(2, cells.Length);
        Assert.Contains("Village raid", cells[0]._label.text);
        Assert.Contains("Zhang Jiao(" + Language.Get("尚未开放") + ")", cells[1]._label.text);

        Assert.True(UICamera.Click(cells[1].gameObject));
        GameWorld.RunFrames(1);
        Assert.Equal(Language.Get("尚未开放"), Text("WSMessageDlgPrefab(Clone)/Content/Msg"));
        // The refused stage opens no map.
        Assert.Null(GameObject.Find(CENTER + "UI_Task_Map(Clone)"));

        Assert.True(UICamera.Click(cells[0].gameObject));
        GameWorld.RunFrames(3);
        Transform chapter = Go("UI_Task_Map(Clone)/Table/Scroll/Grid").transform.GetChild(0).Find("UI_Task_Map_Chapter1(Clone)");
        // The arrow marks the stage the map opened on.
        Assert.NotNull(chapter.Find("Stage1/UI_Select_Arrow(Clone)"));
        Click("UI_Task_Map(Clone)/BtnClose");
        // The info panel stays open under the map and is there after closing it.
        Assert.NotNull(GameObject.Find(CENTER + "UIItemInfoPanel(Clone)"));
        Assert.Empty(Engine.Exceptions);
    }

    // the recycle page opens on generals (none idle: a tip); the chip tab selects the first chip,
    // the count picks how many and shows the soul they return, and the confirmed recycle (4013) takes them from the bag
    [Fact]
    public void RecycleGeneralChipsSendsTheChosenCountAndTakesThem()
    {
        using TestServer server = City(10, (4101, 5));
        // The answer takes 2 chips and returns 10 soul.
        server.Answer((int)CMD.CMD_GENERALS_CHIP_RECONVER, new GeneralsChipReconverResponse { messageResponse = Ok(), itemId = 4101, count = 2, soulCount = 10 });

        Click("UI_RPG_Main(Clone)/Fun/BtnReconver");
        const string R = "UIReconverPanel(Clone)/";
        Assert.Equal(Language.Get("上阵的武将不能分解"), Text(R + "Tips"));
        // The chip part does not exist until its tab is chosen.
        Assert.Null(GameObject.Find(CENTER + R + "Chip"));
        Click(R + "Tags/BtnGeneralsChip");
        UIReconverCell[] chips = Go(R + "Up/Panel/Grid").GetComponentsInChildren<UIReconverCell>();
        Assert.Equal(new[] { ("Zhao Yun chip", "5") }, chips.Select(c => (c._labelName.text, c._labelNumber.text)));
        Assert.True(chips[0]._sign.activeSelf);
        // 1 of 5 chips chosen, 5 soul each; one plus makes 2 and 10.
        Assert.Equal(("1/5", "5"), (Text(R + "Chip/Count"), Text(R + "Chip/Right/Number")));
        Click(R + "Chip/BtnPlus");
        Assert.Equal(("2/5", "10"), (Text(R + "Chip/Count"), Text(R + "Chip/Right/Number")));

        Click(R + "BtnSure");
        Assert.Equal(Language.Get("是否要回收选中的武将碎片?"), Text("WSMessageBoxPrefab(Clone)/Content/Msg"));
        Click("WSMessageBoxPrefab(Clone)/Content/Btn1");
        // 5 - 2 chips remain. The count picker starts over at 1 of the new 3.
        TestServer.RunUntil(() => Count(4101) == 3);
        GeneralsChipReconverRequest sent = server.Request<GeneralsChipReconverRequest>((int)CMD.CMD_GENERALS_CHIP_RECONVER);
        Assert.Equal((4101, 2), (sent.itemId, sent.count));
        Assert.Equal("1/3", Text(R + "Chip/Count"));
        Assert.Empty(Engine.Exceptions);
    }

    // a general chosen on the recycle page shows what he returns: 80% of the gold spent on his levels and on his quality
    // levels from the first (p_card_upgrade_soul, p_up_quality_cost) plus his value, and his quality level's soul stones and
    // chips; the confirmed dismantle (3006) puts them in the bag and takes him off the list
    [Fact]
    public void RecycleDismantlesAGeneralAndReturnsWhatWasSpentOnHim()
    {
        using TestServer server = City(10);
        AllCardsResponse cards = new AllCardsResponse { messageResponse = Ok() };
        // Idle and at quality level ZHEN, so he can be dismantled, and his quality levels count
        // towards the return.
        cards.officerList.Add(new OfficerInfo { officerId = 603, dataId = 21002, level = 5, state = OfficerState.IDLE, qLevel = OfficerQualityLevel.ZHEN });
        CityTests.Receive(CMD.CMD_ALL_CARDS, cards);
        OfficerResolveResponse resolved = new OfficerResolveResponse { messageResponse = Ok() };
        resolved.officerId.Add(603);
        server.Answer((int)CMD.CMD_GENERAL_RESOLVE, resolved);

        Click("UI_RPG_Main(Clone)/Fun/BtnReconver");
        const string R = "UIReconverPanel(Clone)/";
        UIReconverCell general = Go(R + "Up/Panel/Grid").GetComponentInChildren<UIReconverCell>();
        Assert.Equal("Huang Zhong", general._labelName.text);
        Assert.True(UICamera.Click(general.gameObject));
        // gold: 0.8 x (levels 1-5: 1500 + quality levels 1-4 of a 3-star general: 6000) + his value 100
        UIReconverCell[] returns = Go(R + "Down/Panel/Grid").GetComponentsInChildren<UIReconverCell>();
        Assert.Equal(new[] { ("Gold", "6100"), ("Soul", "20"), ("Huang Zhong chip", "20") }, returns.Select(c => (c._labelName.text, c._labelNumber.text)));

        Click(R + "BtnSure");
        Click("WSMessageBoxPrefab(Clone)/Content/Btn1");
        TestServer.RunUntil(() => Game.getGame()._playerInfo.GetGeneralWithGID(603) == null);
        Assert.Equal(new[] { 603L }, server.Request<OfficerResolveRequest>((int)CMD.CMD_GENERAL_RESOLVE).officerId);
        // The answer names only the officer. The soul stones and chips match the returns listed
        // before the dismantle.
        Assert.Equal((20, 20), (Count(7004), Count(21102)));
        // He was the only card, so the list is empty.
        Assert.Empty(Go(R + "Up/Panel/Grid").GetComponentsInChildren<UIReconverCell>());
        Assert.Empty(Engine.Exceptions);
    }

    // the manual opens on the generals: owned ones first and in colour, a grey head shows "not obtained";
    // the combo-skill tab opens on the first combo; a combo shows the generals it needs, grey where the player lacks them
    [Fact]
    public void ManualShowsOwnedGeneralsFirstAndTheGeneralsAComboNeeds()
    {
        CityTests.EnterCity(10);
        AllCardsResponse cards = new AllCardsResponse { messageResponse = Ok() };
        // Only Guan Yu (dataId 102) is owned.
        cards.officerList.Add(new OfficerInfo { officerId = 501, dataId = 102, level = 1, state = OfficerState.IDLE });
        CityTests.Receive(CMD.CMD_ALL_CARDS, cards);

        Click("UI_RPG_Main(Clone)/Fun/BtnManual");
        const string M = "UIManualPanel(Clone)/UIManualGenerals(Clone)/";
        GameWorld.RunFrames(1);
        UIIconCell[] heads = Go(M + "Table/Panel/Grid").GetComponentsInChildren<UIIconCell>();
        // Owned generals come first, so Guan Yu leads.
        Assert.Equal(new[] { "Guan Yu", "Zhao Yun" }, heads.Take(2).Select(c => c._name.text));
        Assert.Equal(new[] { Color.white, Color.gray }, heads.Take(2).Select(c => c._icon.color));
        // One general owned.
        Assert.StartsWith("1/", Text(M + "Count"));
        Assert.Equal("Guan Yu", Text(M + "Name"));
        Assert.True(UICamera.Click(heads[1].gameObject));
        Assert.Equal("Zhao Yun", Text(M + "Name"));
        Assert.EndsWith(Language.Get("未获得"), Text(M + "Info"));

        Click("UIManualPanel(Clone)/Tags/BtnSkill");
        GameWorld.RunFrames(1);
        Assert.Null(GameObject.Find(CENTER + "UIManualPanel(Clone)/UIManualGenerals(Clone)"));
        const string C = "UIManualPanel(Clone)/UIManualComboSkill(Clone)/";
        Assert.Equal("Dragon Strike", Text(C + "Detail/Name"));
        UIManualComboSkillCell combo = Go(C + "Table/Panel/Grid").GetComponentsInChildren<UIManualComboSkillCell>().Single(c => c._icon.spriteName == "combo_wolong");
        Assert.True(UICamera.Click(combo.gameObject));
        Assert.True(combo._mark.activeSelf);
        // This combo needs Guan Yu, who is owned, and Zhuge Liang, who is not.
        Assert.Equal(("Fire Attack", "Guan Yu Zhuge Liang"), (Text(C + "Detail/Name"), Text(C + "Detail/Generals")));
        Assert.Equal((Color.white, Color.gray), (Go(C + "Detail/General1").GetComponent<UISprite>().color, Go(C + "Detail/General2").GetComponent<UISprite>().color));
        // A two-general combo builds no third head.
        Assert.Null(GameObject.Find(CENTER + C + "Detail/General3"));
        Assert.Empty(Engine.Exceptions);
    }

    // the HUD's explore button opens the explore scene, which asks the server for its state (16001); with no run
    // in progress it offers the server's guides, and starting with the chosen guide sends 16002. The answer asks for the
    // map: the won stage's box opens by itself (16008) and shows the loot; then the next stage is attackable (its ice
    // breaks), the one after it refuses a tap, and fighting the attackable one opens the explore formation (16003)
    [Fact]
    public void ExploreOffersTheServersGuidesAndStartsWithTheChosenOne()
    {
        using TestServer server = City(16);
        ExploreInitResponse init = new ExploreInitResponse { messageResponse = Ok(), isInProgress = false, leftCount = 1, changeCost = 50 };
        init.guideInfos.Add(new ExploreGuideInfo { guideId = 1, name = "Old hermit", icon = "1", forceAdd = 10 });
        init.guideInfos.Add(new ExploreGuideInfo { guideId = 2, name = "Wanderer", icon = "2", intellectAdd = 5 });
        init.guideInfos.Add(new ExploreGuideInfo { guideId = 3, name = "Monk", icon = "3", moraleAdd = 20 });    // the server offers three
        server.Answer((int)CMD.EXPLORE_INIT, init);

        Click("UI_RPG_Main(Clone)/BtnExplore");
        const string G = "UI_Explore_Guide(Clone)/";
        TestServer.RunUntil(() => GameObject.Find(CENTER + G + "Cell1/Name") != null);
        GameWorld.RunFrames(2);
        Assert.NotNull(Object.FindObjectOfType(typeof(UIExplore)));
        Assert.Equal(("50", "Old hermit", Language.Get("武力") + "＋10%"), (Text(G + "Cost"), Text(G + "Cell1/Name"), Text(G + "Cell1/Add")));
        Assert.Equal("Wanderer", Text(G + "Cell2/Name"));
        // The first guide starts selected.
        Assert.True(Go(G + "Cell1/Hook").activeSelf);

        Click(G + "Cell2");
        Assert.Null(GameObject.Find(CENTER + G + "Cell1/Hook"));
        Click(G + "BtnStart");
        ExploreInitResponse map = new ExploreInitResponse { messageResponse = Ok(), isInProgress = true, leftCount = 1 };
        for (int id = 36001; id <= 36005; id++)     // stage 1 won with its box still closed, the others not beaten
        {
            ExploreEnemy enemy = new ExploreEnemy { stepId = id, name = "Bandit " + (id - 36000), level = 20, curState = id == 36001 ? ExploreEnemyState.PassButNoBox : ExploreEnemyState.None };
            enemy.units.Add(new ExploreEnemyUnit { dataId = 101, level = 20 });
            map.enemys.Add(enemy);
        }
        // Without clearing, the next 16001 would get the guide list again instead of the map.
        server.ClearAnswer((int)CMD.EXPLORE_INIT);
        server.Answer((int)CMD.EXPLORE_INIT, map);
        server.Answer((int)CMD.EXPLORE_CONFIRM, new ExploreConfirmResponse { messageResponse = Ok() });
        // hpAdd 0.1 is shown as 10%.
        ExploreAwardResponse award = new ExploreAwardResponse { messageResponse = Ok(), stageId = 36001, dropResult = new DropResult(), hpAdd = 0.1f };
        award.dropResult.itemInfos.Add(new ItemInfo { itemDataId = 7001, num = 3 });
        server.Answer((int)CMD.EXPLORE_OPEN_BOX, award);
        Click("WSMessageBoxPrefab(Clone)/Content/Btn1");
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UI_Explore_Award(Clone)") != null);
        // The second guide, the one chosen.
        Assert.Equal(2, server.Request<ExploreConfirmRequest>((int)CMD.EXPLORE_CONFIRM).guideId);
        Assert.Equal(36001, server.Request<ExploreAwardRequest>((int)CMD.EXPLORE_OPEN_BOX).stageId);
        Assert.Null(GameObject.Find(CENTER + G));
        const string A = "UI_Explore_Award(Clone)/Window/";
        Assert.Equal((Language.Get("全体部队血量回复:{0}", "10%"), "x3", 3), (Text(A + "HpAdd"), Text(A + "Item1/Count"), Count(7001)));
        Click(A + "BtnOk");
        GameWorld.RunFrames(30);
        Assert.Null(GameObject.Find(CENTER + "UI_Explore_Award(Clone)"));
        Assert.Equal("1/15", Text("UI_Explore_Operate(Clone)/Progress"));

        UIExplore explore = (UIExplore)Object.FindObjectOfType(typeof(UIExplore));
        // Platform 1 is stage 36002, now attackable: its ice plays the breaking animation and the
        // static ice is hidden.
        Assert.Equal((true, false), (explore._platformList[1]._iceAnim.activeSelf, explore._platformList[1]._iceStatic.activeSelf));
        // Stage 36003 still has static ice.
        Assert.True(explore._platformList[2]._iceStatic.activeSelf);
        Assert.True(Host.Tap(explore._platformList[2].gameObject));     // the explore camera's ray hands the stage it hits
        Assert.Equal(Language.Get("你必须先战胜上一关哦"), Text("WSMessageDlgPrefab(Clone)/Content/Msg"));
        Assert.True(Host.Tap(explore._platformList[1].gameObject));
        Assert.Equal("Lv.20 Bandit 2", Text("UI_Explore_Stage_Detail(Clone)/Window/Intro"));
        Click("UI_Explore_Stage_Detail(Clone)/Window/BtnFight");
        TestServer.RunUntil(() => server.RequestCmds().Contains((int)CMD.EXPLORE_GET_FORMATION));
        BattleInfo battle = Game.getGame()._battleInfo;
        // Fighting targets the second stage, 36002.
        Assert.Equal((BattleType.PVP_EXPLORE, 36002), (battle._type, battle._stageId));
        Assert.Empty(Engine.Exceptions);
    }
}
