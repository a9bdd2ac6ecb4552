using System.Linq;
using ixteTro;
using UnityEngine;
using Xunit;

// Equipment strengthen/refine and compose, famous generals, army technology
public class EquipUpgradeTests
{
    private static Transform Find(string path) => CityTests.Find(path);

    private static string Text(string path) => CityTests.Text(path);

    private static void Click(string path) => EquipTests.Click(path);

    private static string Dialog() => EquipTests.Dialog();

    // the 6001 answer: the three troop techs at level 1, the pike's weapon at the given star, every other part at 0
    private static ShowArmysResponse Tech(int pikeWeaponStar)
    {
        ShowArmysResponse tech = new ShowArmysResponse { messageResponse = CityTests.Ok() };
        tech.pikeInfo = new ArmyInfo { armyLevel = 1 };
        tech.archerInfo = new ArmyInfo { armyLevel = 1 };
        tech.cavalryInfo = new ArmyInfo { armyLevel = 1 };
        foreach (ArmyInfo army in new[] { tech.pikeInfo, tech.archerInfo, tech.cavalryInfo })
        {
            foreach (PartType part in new[] { PartType.weapons, PartType.helmets, PartType.item, PartType.formation })
            {
                // Only the pike's weapons part carries the star; every other part stays 0. Tech(1)
                // and Tech(2) therefore differ in that one star, and the reload after a strengthen
                // shows the rise.
                army.partInfos.Add(new PartInfo { partType = part, strengthenLevel = army == tech.pikeInfo && part == PartType.weapons ? pikeWeaponStar : 0 });
            }
        }
        return tech;
    }

    // the city of a level-20 player with Ma Chao in the team and this bag, connected to the test server
    private static RPGManage City(TestServer server, EquipInfo[] equips, params ItemInfo[] items) => EquipTests.City(server, new[] { EquipTests.MaChao() }, equips, items);

    // a worn equipment's icon opens its detail on the strengthen tab: exp books first, then idle equipment to eat;
    // a book sends 4005 and the answer sets the level and takes the book; the refine tab spends stones and gold (4014)
    [Fact]
    public void EquipDetailStrengthensWithABookAndRefinesWithStones()
    {
        using TestServer server = new TestServer();
        // 801 is worn (equipPosition 1), has 5 exp and is the one being strengthened. 802 is not
        // worn, so it is listed after the book as idle equipment to eat. The bag holds 3 books
        // (34501) and 3 refine stones (7008).
        RPGManage city = City(server, new[]
        {
            new EquipInfo { equipId = 801, dataId = 31001, level = 1, curExp = 5, equipPosition = 1 },
            new EquipInfo { equipId = 802, dataId = 31005, level = 1 },
        }, new ItemInfo { itemDataId = 34501, num = 3 }, new ItemInfo { itemDataId = 7008, num = 3 });
        PlayerInfo player = Game.getGame()._playerInfo;
        // The refine money line reads against this: "1000/100", then 900 after one refine.
        player._cardSoul = 1000;
        // Answers are registered before any click. The new level, exp and the single book taken
        // all come from this answer, not from the client.
        server.Answer((int)CMD.CMD_EQUIP_UPGRADE_BY_BOOK, new EquipUpGradeByItemResponse { messageResponse = CityTests.Ok(), equipId = 801, level = 2, curExp = 15, eatItemId = 34501, eatItemCount = 1 });
        server.Answer((int)CMD.CMD_EQUIP_REFINE, new EquipRefineResponse { messageResponse = CityTests.Ok(), equipId = 801, refineCount = 1, level = 1 });

        city.OpenPage(UIPageName.Army);
        GameWorld.RunFrames(1);
        Click("UI_Army_Manage(Clone)/Main/Content/BtnEquip");
        Click("UI_Army_Equip(Clone)/Weapon/Icon");
        const string D = "UI_Army_Equip_Detail(Clone)/";
        Assert.Equal("Dragon spear", Text(D + "Left/Name"));
        Assert.Equal("5/20", Text(D + "Strengthen/Exp/Label"));
        UIEquipUpgradeCell[] cells = Find(D + "Strengthen/Table/Panel/Grid").GetComponentsInChildren<UIEquipUpgradeCell>();
        Assert.Equal(new[] { "+30", "+5" }, cells.Select(c => c._exp.text));    // the book, then the idle short sword
        Assert.Equal("3", cells[0]._count.text);

        Assert.True(UICamera.Click(cells[0].gameObject));
        // Wait until the answer has been applied to the equipment, then give the panel frames to
        // refresh before reading labels.
        TestServer.RunUntil(() => player.GetEquip(801L)._level == 2);
        GameWorld.RunFrames(2);
        EquipUpGradeByItemRequest book = server.Request<EquipUpGradeByItemRequest>((int)CMD.CMD_EQUIP_UPGRADE_BY_BOOK);
        Assert.Equal((801L, 34501, 1), (book.equipId, book.eatItemId, book.eatItemCount));
        // Exp 15 comes from the answer; the bar's need rises from 20 at level 1 to 40 at level 2.
        Assert.Equal("15/40", Text(D + "Strengthen/Exp/Label"));
        Assert.Equal("2", Find(D + "Strengthen/Table/Panel/Grid").GetComponentsInChildren<UIEquipUpgradeCell>()[0]._count.text);

        Click(D + "Tabs/BtnRefine");
        Assert.False(Find(D + "Strengthen").gameObject.activeSelf);
        // Both are green because 3 stones cover the 2 needed and 1000 covers the 100 gold.
        Assert.Equal(("[00FF00]3/2[-]", "[00FF00]1000/100[-]"), (Text(D + "Refine/ItemCount"), Text(D + "Refine/Money")));
        Click(D + "Refine/BtnOne");
        TestServer.RunUntil(() => player.GetEquip(801L).RefineLevel == 1);
        GameWorld.RunFrames(1);
        Assert.Equal(1, server.Request<EquipRefineRequest>((int)CMD.CMD_EQUIP_REFINE).refineCount);
        // The refine answer carries only refineCount and level. These balances are 1000 - 100 and
        // 3 - 2, the costs shown on the tab.
        Assert.Equal((900, 1), (player._cardSoul, player.GetCItemInfoByItemId(7008)._count));
        Assert.Equal(Language.Get("精炼等级:{0}", "1"), Text(D + "Refine/PreLevel"));
        ShopActivityTests.NoExceptions();
    }

    // an empty slot's recommended equipment opens its detail on the compose part: the equipment it is made from and its
    // chips; a chip shows where to get it (its stages); compose sends 4006 and the answer swaps the base for the new one
    [Fact]
    public void RecommendedEquipComposesFromChipsAndShowsWhereToGetThem()
    {
        using TestServer server = new TestServer();
        // Only 803 is in the bag and none is worn, so the weapon slot is empty and shows a
        // recommendation. The bag holds 5 chips 34802.
        RPGManage city = EquipTests.City(server,
            new[] { new OfficerInfo { officerId = 602, dataId = 21002, level = 10, position = 1, state = OfficerState.BATTLE, qLevel = OfficerQualityLevel.NORMAL } },
            new[] { new EquipInfo { equipId = 803, dataId = 31005, level = 1 } }, new[] { new ItemInfo { itemDataId = 34802, num = 5 } });
        PlayerInfo player = Game.getGame()._playerInfo;
        player._cardSoul = 1000;
        // needEquipId names the base equipment the compose consumes; 804 is the new piece that
        // replaces it.
        server.Answer((int)CMD.CMD_COMPOSE_EQUIP, new EquipComposeResponse { messageResponse = CityTests.Ok(), needEquipId = 803, equipInfo = new EquipInfo { equipId = 804, dataId = 34801, level = 1 } });

        city.OpenPage(UIPageName.Army);
        GameWorld.RunFrames(1);
        Click("UI_Army_Manage(Clone)/Main/Content/BtnEquip");
        Click("UI_Army_Equip(Clone)/Weapon/Icon");      // empty: Huang Zhong's recommended weapon
        const string R = "UI_Equip_Recommend_Detail(Clone)/";
        const string M = R + "Compose/Map/";
        Assert.Equal(("Iron halberd", "Iron halberd"), (Text(R + "Left/Name"), Text(M + "Target/Name")));
        Assert.False(Find(M + "Need/Cross").gameObject.activeSelf);     // the short sword it is made from is in the bag
        // 5 of the 5 chips needed, so the count is green; compose costs 200.
        Assert.Equal(("[00FF00]5/5[-]", "200"), (Text(M + "Chip1/Count"), Text(R + "Compose/BtnCompose/Cost")));

        Click(M + "Chip1");
        const string G = "UI_Equip_Recommend_Detail_Get(Clone)/";
        // The chip has two ways to get it, so the third row stays hidden.
        Assert.Equal(new[] { true, true, false }, new[] { "Way1", "Way2", "Way3" }.Select(w => Find(G + w).gameObject.activeSelf));
        // The stage name follows a full-width dash and is read from the stage container, not
        // hard-coded.
        Assert.EndsWith("－" + Game.getGame()._wsCommonStageContainer.GetPrototype(103)._name, Text(G + "Way2/Intro"));
        Click(G + "BtnClose");

        Click(R + "Compose/BtnCompose");
        TestServer.RunUntil(() => player.GetEquip(804L) != null);
        GameWorld.RunFrames(1);
        EquipComposeRequest compose = server.Request<EquipComposeRequest>((int)CMD.CMD_COMPOSE_EQUIP);
        // The request carries the target's data id in equipId and the base's id in needEquipId.
        Assert.Equal((34801, 803L), (compose.equipId, compose.needEquipId));
        Assert.Null(player.GetEquip(803L));
        // All 5 chips are used, so the item is removed rather than left at 0.
        Assert.Null(player.GetCItemInfoByItemId(34802));
        Assert.Contains("[00FF00]1[-]", Text(R + "Count"));
        ShopActivityTests.NoExceptions();
    }

    // the HUD's famous button asks 3012 and shows each kingdom's progress; a kingdom lists its famous generals; a general
    // opens its upgrade panel with the tonics in the bag; a tonic sends 3013, the answer raises the level and takes the tonic;
    // quick upgrade sends 3014 and its answer uses up the tonics it does not list
    [Fact]
    public void FamousGeneralTakesATonicAndAQuickUpgrade()
    {
        using TestServer server = new TestServer();
        CityTests.EnterCity(20);
        BagItemsResponse bag = new BagItemsResponse { messageResponse = CityTests.Ok() };
        bag.itemInfoList.Add(new ItemInfo { itemDataId = 34701, num = 3 });
        CityTests.Receive(CMD.CMD_ALL_ITEMS, bag);
        // The bag is received before connecting, as it is after login. Only later requests reach
        // the test server.
        server.Connect();
        FamousAllResponse all = new FamousAllResponse { messageResponse = CityTests.Ok() };
        all.famousInfos.Add(new FamousOfficerInfo { id = 102, level = 1, curExp = 10 });
        server.Answer((int)CMD.FAMOUS_ALL, all);
        server.Answer((int)CMD.FAMOUS_UPGRADE, new FamousUpgradeResponse { messageResponse = CityTests.Ok(), famousId = 102, itemId = 34701, famousInfo = new FamousOfficerInfo { id = 102, level = 2, curExp = 5 } });
        // This answer names no item. The test expects the client to drop the tonics on its own.
        server.Answer((int)CMD.FAMOUS_QUICK_UPGRADE, new FamousUpgradeYiJianResponse { messageResponse = CityTests.Ok(), famousId = 102, famousInfo = new FamousOfficerInfo { id = 102, level = 2, curExp = 25 } });

        Click("UI_RPG_Main(Clone)/Fun/BtnFamous");
        const string F = "UIFamousPanel(Clone)/";
        // The overview labels stay empty until the 3012 answer arrives, so wait on the text rather
        // than on a frame count.
        TestServer.RunUntil(() => Find(F + "Overview/Shu/Label").GetComponent<UILabel>().text != "");
        Assert.Equal(("50.00%", "+2.5"), (Text(F + "Overview/Shu/Label"), Text(F + "Overview/Shu/Add")));   // Guan Yu of two, level 1 x 2.5

        Click(F + "Tabs/BtnShu");
        Assert.Equal(Language.Get("蜀国名将"), Text(F + "Title"));
        Assert.Equal("head_guanyu", Find(F + "Line/Line1/Square1/Icon").GetComponent<UISprite>().spriteName);
        Click(F + "Line/Line1/Square1");
        Assert.Equal(("Guan Yu", "1", "10/50"), (Text(F + "Upgrade/NameBorder/Name"), Text(F + "Upgrade/Level"), Text(F + "Upgrade/Exp/Label")));
        UIFamousTonic tonic = Find(F + "Upgrade/Table/Panel/Grid").GetComponentInChildren<UIFamousTonic>();
        // "3" tonics in the bag, "＋10" exp each, with a full-width plus.
        Assert.Equal(("3", "＋10"), (tonic._label.text, tonic._labelDetail.text));

        Assert.True(UICamera.Click(tonic.gameObject));
        TestServer.RunUntil(() => Game.getGame()._playerInfo._famousInfo.GetItem(102)._level == 2);
        GameWorld.RunFrames(2);
        FamousUpgradeRequest feed = server.Request<FamousUpgradeRequest>((int)CMD.FAMOUS_UPGRADE);
        Assert.Equal((102, 34701), (feed.famousId, feed.itemId));
        // The need doubles from 50 at level 1 to 100 at level 2.
        Assert.Equal(("2", "5/100"), (Text(F + "Upgrade/Level"), Text(F + "Upgrade/Exp/Label")));
        // At level 2, twice the +2.5 of level 1.
        Assert.Equal(Language.Get("当前出战武将智力+{0}", "5.0"), Text(F + "Line/Label"));
        Assert.Equal("2", Find(F + "Upgrade/Table/Panel/Grid").GetComponentInChildren<UIFamousTonic>()._label.text);

        Click(F + "Upgrade/BtnQuickUp");
        TestServer.RunUntil(() => Game.getGame()._playerInfo._famousInfo.GetItem(102)._curExp == 25);
        GameWorld.RunFrames(2);
        Assert.Equal(102, server.Request<FamousUpgradeYiJianRequest>((int)CMD.FAMOUS_QUICK_UPGRADE).famousId);
        // Quick upgrade ate the 2 remaining tonics, so the item is gone.
        Assert.Null(Game.getGame()._playerInfo.GetCItemInfoByItemId(34701));
        Assert.Equal("25/100", Text(F + "Upgrade/Exp/Label"));
        ShopActivityTests.NoExceptions();
    }

    // the HUD's tech button shows the three troop techs; a troop opens its detail, where a part's strengthen needs
    // enough hammers, sends 6002 and, answered, reloads 6001 (new star, attribute gain shown); reset asks and sends 6005
    [Fact]
    public void TechStrengthensAPartWithHammersAndResetsByDiamond()
    {
        using TestServer server = new TestServer();
        CityTests.EnterCity(20);
        CityTests.Receive(CMD.CMD_ALL_TECHNOLOGY, Tech(1));     // as the after-login 6001
        server.Connect();
        PlayerInfo player = Game.getGame()._playerInfo;
        (player._hammer, player._diamond) = (5, 500);
        server.Answer((int)CMD.CMD_TECH_STRENGTHEN, new ArmyStrengthenResponse { messageResponse = CityTests.Ok() });
        // The strengthen answer holds only a status. The reloaded 6001 brings the new star.
        server.Answer((int)CMD.CMD_ALL_TECHNOLOGY, Tech(2));

        Click("UI_RPG_Main(Clone)/Fun/BtnTech");
        const string TECH = "UI_Tech_Panel(Clone)/";
        Assert.Equal("Militia Pikes", Text(TECH + "Pike/Name"));
        // Two percent at star 1, four percent after the weapons star reaches 2.
        Assert.Equal(Language.Get("武力") + "：[FFFF00]＋2%[-]", Text(TECH + "Pike/Force"));
        Assert.Equal(Language.Get("科技完成度：{0}", "[FFFF00]25%[-]"), Text(TECH + "Pike/Progress"));   // 1 of the 4 stars

        Click(TECH + "Pike/BtnOpen");
        Transform grid = Find("UI_Tech_Detail(Clone)/Table/Scroll/Grid");
        Assert.Equal(3, grid.childCount);
        UITechDetailItem pike = grid.GetComponentsInChildren<UITechDetailItem>().Single(i => i._armyType == ArmyType.ARMY_TYPE_QIANG);
        UITechDetailItemPart weapon = pike._weaponUI;
        Assert.Equal(("Spear", "10"), (weapon._labelName.text, weapon._labelCost.text));
        // At star 1 the first star is lit and the second uses the dim sprite.
        Assert.Equal(("guanka_star", "guanka_star2"), (weapon._star1.spriteName, weapon._star2.spriteName));

        Assert.True(UICamera.Click(weapon._btnUpgrade.gameObject));
        // With too few hammers only a message appears; the check below proves no 6002 went out.
        Assert.Equal(Language.Get("没有足够的治世之锤"), Dialog());
        player._hammer = 50;
        Assert.True(UICamera.Click(weapon._btnUpgrade.gameObject));
        // Wait on the reloaded tech, not the strengthen answer, since only the reload changes the
        // force.
        TestServer.RunUntil(() => player._tech._pikeInfo.GetAddForce() == 4);
        GameWorld.RunFrames(2);
        ArmyStrengthenRequest strengthen = server.Request<ArmyStrengthenRequest>((int)CMD.CMD_TECH_STRENGTHEN);
        Assert.Equal((ArmyType.ARMY_TYPE_QIANG, PartType.weapons), (strengthen.armyType, strengthen.partType));
        Assert.Single(server.RequestCmds(), c => c == (int)CMD.CMD_TECH_STRENGTHEN);     // none for the click without hammers
        Assert.Equal("guanka_star", weapon._star2.spriteName);
        Assert.Equal(Language.Get("武力") + "：[FFFF00]＋4%[-]", Text(TECH + "Pike/Force"));
        // The popup shows the gain, 4% - 2%.
        Assert.Equal(Language.Get("武力+{0}", "2%"), Text("UIAttributeUp(Clone)/Label"));

        Click("UI_Tech_Detail(Clone)/BtnBack");
        Click(TECH + "BtnReset");
        Assert.Equal(Language.Get("将要花费{0}个钻石来重置科技", "100"), Text("WSMessageBoxPrefab(Clone)/Content/Msg"));
        Click("WSMessageBoxPrefab(Clone)/Content/Btn1");
        TestServer.RunUntil(() => server.RequestCmds().Contains((int)CMD.CMD_TECH_RESET_BY_DIAMOND));
        // The detail was closed with BtnBack, and the reset does not reopen it.
        Assert.Null(Object.FindObjectOfType(typeof(UITechDetail)));
    }
}
