/*
 * Drives the army page and the pages it opens by clicking NGUI objects found by their scene paths.
 * A TestServer records each request and replies with answers registered beforehand. Each test
 * first seeds state: CityTests.Receive pushes messages such as all cards and all items, and some
 * fields of the PlayerInfo are written directly. It registers its answers before the click that
 * sends the request, then waits with RunFrames or RunUntil and checks both the labels and the
 * requests sent. The last test uses no page or server and only checks how a general's values are
 * computed from the data pushed into the city.
 */
using System.Collections.Generic;
using System.Linq;
using ixteTro;
using UnityEngine;
using Xunit;

// The army page and what hangs off it (star-up, equipment, accompany, stats, cards, famous, technology)
public class ArmyTests
{
    /// <summary>
    /// Enters the city as a level-20 player, then pushes an all-cards message carrying the given
    /// officers, so the player's generals exist before any page opens; the returned RPGManage lets
    /// a test open pages itself.
    /// </summary>
    internal static RPGManage City(params OfficerInfo[] officers)
    {
        RPGManage city = CityTests.EnterCity(20);
        // The response uses CityTests.Ok() as its message status, so it is handled as a successful
        // answer.
        AllCardsResponse cards = new AllCardsResponse { messageResponse = CityTests.Ok() };
        cards.officerList.AddRange(officers);
        CityTests.Receive(CMD.CMD_ALL_CARDS, cards);
        return city;
    }

    /// <summary>
    /// Paths here are relative to whatever root CityTests.Find searches, so they start at the
    /// page's "(Clone)" object.
    /// </summary>
    private static Transform Find(string path) => CityTests.Find(path);

    private static string Text(string path) => CityTests.Text(path);

    // the HUD opens the army on the first general of the team; a head shows another (his star cost reads his chip,
    // p_general_chip); + and level-up send 3007
    [Fact]
    public void ArmyPageShowsTheTeamAndLevelsAGeneralUp()
    {
        using TestServer server = new TestServer();
        // Both generals are in battle, at places 1 and 2; the labels below show dataId 21001 as Ma
        // Chao and 103 as Zhuge Liang.
        City(new OfficerInfo { officerId = 601, dataId = 21001, level = 10, position = 1, state = OfficerState.BATTLE, qLevel = OfficerQualityLevel.NORMAL },
            new OfficerInfo { officerId = 602, dataId = 103, level = 10, position = 2, state = OfficerState.BATTLE, qLevel = OfficerQualityLevel.NORMAL });
        // Connects only after the cards are pushed, so the pushes go straight to the client rather
        // than through the server.
        server.Connect();
        // Card soul is the currency shown as Gold on the level-up side; 5000 covers the two levels
        // bought below (2300).
        Game.getGame()._playerInfo._cardSoul = 5000;
        // Registered before the click that sends 3007; the answer's level 2 matches the two levels
        // requested.
        server.Answer((int)CMD.CMD_CARD_UPGRADE, new OfficerUpGradeResponse { messageResponse = CityTests.Ok(), officerId = 602, level = 2 });

        Assert.True(UICamera.Click(Find("UI_RPG_Main(Clone)/Fun/BtnArmy").gameObject));
        // Two frames let the page build after the HUD click, before its labels are read.
        GameWorld.RunFrames(2);
        const string ARMY = "UI_Army_Manage(Clone)/";
        ShopActivityTests.NoExceptions();
        Assert.Equal("Ma Chao", Text(ARMY + "Main/Content/NameBorder/Name"));
        Assert.Equal(Language.Get("武力") + 112, Text(ARMY + "Main/Dynamic/Card/Force"));   // 85 + 9 levels x3
        Assert.True(UICamera.Click(Find(ARMY + "Main/Content/BtnImage").gameObject));
        // The image button swaps the card panel for the detail panel, which still names the
        // selected general.
        Assert.False(Find(ARMY + "Main/Dynamic/Card").gameObject.activeSelf);
        Assert.Equal("Ma Chao", Text(ARMY + "Main/Dynamic/Detail/Name"));
        Assert.True(Find(ARMY + "Heads/Head1/Arrow").gameObject.activeSelf);
        Assert.Equal("sp_cross_green", Find(ARMY + "Heads/Head3/Cross").GetComponent<UISprite>().spriteName);   // an open, empty place

        // Selecting the second head switches every label on the page to Zhuge Liang.
        Assert.True(UICamera.Click(Find(ARMY + "Heads/Head2").gameObject));
        Assert.Equal("Zhuge Liang", Text(ARMY + "Main/Content/NameBorder/Name"));
        Assert.Equal("Lv.10", Text(ARMY + "Main/Content/Info/Lv"));
        // With the counter at its starting value, 1100 is the cost of one level, from 10 to 11.
        Assert.Equal("1100", Text(ARMY + "Main/Content/LeftSide/Gold"));
        Assert.True(UICamera.Click(Find(ARMY + "Main/Content/LeftSide/BtnJia").gameObject));
        // One press of + asks for two levels, 10 to 12, so the cost becomes 1100 + 1200 = 2300.
        Assert.Equal(("2", "2300"), (Text(ARMY + "Main/Content/LeftSide/LevelValue"), Text(ARMY + "Main/Content/LeftSide/Gold")));
        Assert.True(UICamera.Click(Find(ARMY + "Main/Content/LeftSide/BtnLevelUp").gameObject));
        // The wait ends only once the answer has been handled and the general's level has moved
        // from 10 to 12.
        TestServer.RunUntil(() => Game.getGame()._playerInfo.GetGeneralWithGID(602).Lv == 12);
        OfficerUpGradeRequest request = server.Request<OfficerUpGradeRequest>((int)CMD.CMD_CARD_UPGRADE);
        Assert.Equal((602L, 2), (request.officerId, request.level));
        // 5000 - 2300 = 2700, so the cost is taken from the card soul once the upgrade is done.
        Assert.Equal(2700, Game.getGame()._playerInfo._cardSoul);
        Assert.Equal("Lv.12", Text(ARMY + "Main/Content/Info/Lv"));

        // a level-40 player (p_role_upgrade's cardLevelMax) takes a level-30 general on to 40 (p_card_upgrade_soul), no further
        Game.getGame()._playerInfo._level = 40;
        // The general's level is written locally, with no server message, so the page computes the
        // cost from level 30.
        Game.getGame()._playerInfo.GetGeneralWithGID(602).Lv = 30;
        // Drops the earlier 3007 answer and registers one for ten levels, matching the request
        // made further down.
        server.ClearAnswer((int)CMD.CMD_CARD_UPGRADE);
        server.Answer((int)CMD.CMD_CARD_UPGRADE, new OfficerUpGradeResponse { messageResponse = CityTests.Ok(), officerId = 602, level = 10 });
        Game.getGame()._playerInfo._cardSoul = 40000;
        // Leaving the general and coming back makes the page read his new level 30.
        Assert.True(UICamera.Click(Find(ARMY + "Heads/Head1").gameObject));
        Assert.True(UICamera.Click(Find(ARMY + "Heads/Head2").gameObject));
        // At level 30 the same two levels cost 6300, more than the 2300 they cost at level 10.
        Assert.Equal(("2", "6300"), (Text(ARMY + "Main/Content/LeftSide/LevelValue"), Text(ARMY + "Main/Content/LeftSide/Gold")));
        for (int i = 0; i < 8; i++)
        {
            Assert.True(UICamera.Click(Find(ARMY + "Main/Content/LeftSide/BtnJia").gameObject));
        }
        // Eight more presses bring the count to 10, which takes him to 40, the cap for a level-40
        // player; those ten levels cost 35500 of the 40000.
        Assert.Equal(("10", "35500"), (Text(ARMY + "Main/Content/LeftSide/LevelValue"), Text(ARMY + "Main/Content/LeftSide/Gold")));
        Assert.True(UICamera.Click(Find(ARMY + "Main/Content/LeftSide/BtnLevelUp").gameObject));
        TestServer.RunUntil(() => Game.getGame()._playerInfo.GetGeneralWithGID(602).Lv == 40);
        // At the cap there is nothing left to buy, so both the count and the cost drop to zero.
        Assert.Equal(("0", "0"), (Text(ARMY + "Main/Content/LeftSide/LevelValue"), Text(ARMY + "Main/Content/LeftSide/Gold")));
        Assert.True(UICamera.Click(Find(ARMY + "Main/Content/LeftSide/BtnLevelUp").gameObject));
        // A press at the cap only shows the "already highest level" message.
        Assert.Equal(Language.Get("当前已经是最高等级了"), LoginTests.LastMessage());
        // Only the two real upgrades reached the server, so the press at the cap sent nothing.
        Assert.Equal(2, server.RequestCmds().Count(c => c == (int)CMD.CMD_CARD_UPGRADE));
        ShopActivityTests.NoExceptions();
    }

    // the star button opens star-up at the step limit (star-up button, the talent it opens, its cost); star-up
    // sends 3020, spends the stone and chips, and asks 3002 for the general, whose new star the army page takes; the
    // page closes
    [Fact]
    public void StarUpSpendsTheCostAndReloadsTheGeneral()
    {
        using TestServer server = new TestServer();
        // Star 1 with step 3, and officerStepLimits lists 3 for star 1, so the general is at the
        // step limit. That is why the star-up button shows and the step button does not.
        OfficerInfo ma = new OfficerInfo { officerId = 601, dataId = 21001, level = 20, position = 1, state = OfficerState.BATTLE, qLevel = OfficerQualityLevel.NORMAL, officerStar = 1, officerStep = 3 };
        ma.officerStepLimits.AddRange(new[] { 0, 3 });
        RPGManage city = City(ma);
        BagItemsResponse bag = new BagItemsResponse { messageResponse = CityTests.Ok() };
        bag.itemInfoList.Add(new ItemInfo { itemDataId = 7001, num = 2 });
        // Item 7001 is the stone and 21101 the chips; the counts left after star-up (0 and 2) show
        // that it costs 2 stones and 20 chips.
        bag.itemInfoList.Add(new ItemInfo { itemDataId = 21101, num = 22 });
        CityTests.Receive(CMD.CMD_ALL_ITEMS, bag);
        Game.getGame()._playerInfo._cardSoul = 2500;
        server.Connect();
        // Both answers are registered before the click: 3020 sets star 2, then the 3002 reply
        // carries the reloaded general with a step limit for the new star.
        server.Answer((int)CMD.CMD_CARD_UPGRADE_STAR, new OfficerUpgradeStarResponse { messageResponse = CityTests.Ok(), officerId = 601, officerStar = 2 });
        OfficerInfo after = new OfficerInfo { officerId = 601, dataId = 21001, level = 20, officerStar = 2 };
        after.officerStepLimits.AddRange(new[] { 0, 3, 3 });
        server.Answer((int)CMD.CMD_ONE_CARD, new OneCardResponse { messageResponse = CityTests.Ok(), officerInfo = after });

        // Opened straight from the city rather than through the HUD button.
        city.OpenPage(UIPageName.Army);
        GameWorld.RunFrames(1);
        Assert.True(UICamera.Click(Find("UI_Army_Manage(Clone)/Main/Content/BtnStar").gameObject));
        GameWorld.RunFrames(2);
        const string STAR = "UIGeneralsUpgradeStar(Clone)/";
        Assert.True(Find(STAR + "BtnUpStar").gameObject.activeSelf);
        Assert.False(Find(STAR + "BtnStepOne").gameObject.activeSelf);
        Assert.Equal(Language.Get("解锁天赋:{0}", "Veteran"), Text(STAR + "Value/Talent"));   // star 2 opens the first star talent
        Assert.Equal(3, Find(STAR + "Cost/Panel/Table").childCount);     // stone, chips, gold

        Assert.True(UICamera.Click(Find(STAR + "BtnUpStar").gameObject));
        // The star is read from the general the player holds, so the wait also covers the 3002
        // reload.
        TestServer.RunUntil(() => Game.getGame()._playerInfo.GetGeneralWithGID(601)._star == 2);
        Assert.Equal(601L, server.Request<OfficerUpgradeStarRequest>((int)CMD.CMD_CARD_UPGRADE_STAR).officerId);
        // The reload asked for the same officer that was starred up.
        Assert.Equal(601L, server.Request<OneCardRequest>((int)CMD.CMD_ONE_CARD).officerId);
        PlayerInfo player = Game.getGame()._playerInfo;
        Assert.Equal((0, 2), (player.GetCItemInfoByItemId(7001)?._count ?? 0, player.GetCItemInfoByItemId(21101)._count));

        // the close button leaves the star page for the army page
        Assert.True(UICamera.Click(Find(STAR + "BtnClose").gameObject));
        GameWorld.RunFrames(1);
        // Closing destroys the star page while the army page stays active.
        Assert.Null(Object.FindObjectOfType(typeof(UIGeneralsUpgradeStar)));
        Assert.True(Find("UI_Army_Manage(Clone)").gameObject.activeInHierarchy);

        // star 5 asks a level-40 general (p_upgrade_star), one a level-40 player can raise; at the top star the page closes
        OfficerInfo ma4 = new OfficerInfo { officerId = 601, dataId = 21001, level = 40, position = 1, state = OfficerState.BATTLE, qLevel = OfficerQualityLevel.NORMAL, officerStar = 4, officerStep = 3 };
        // The star-4 general is at level 40 and at his step limit, which meets the level star 5
        // asks for.
        ma4.officerStepLimits.AddRange(new[] { 0, 3, 3, 3, 3 });
        AllCardsResponse cards = new AllCardsResponse { messageResponse = CityTests.Ok() };
        cards.officerList.Add(ma4);
        // Pushing all cards again replaces the general with his star-4 state.
        CityTests.Receive(CMD.CMD_ALL_CARDS, cards);
        // Clicking his head again makes the army page pick up the replaced general.
        Assert.True(UICamera.Click(Find("UI_Army_Manage(Clone)/Heads/Head1").gameObject));
        bag.itemInfoList.Clear();
        // 5 stones and 50 chips, both of which the star-5 upgrade uses up entirely.
        bag.itemInfoList.Add(new ItemInfo { itemDataId = 7001, num = 5 });
        bag.itemInfoList.Add(new ItemInfo { itemDataId = 21101, num = 50 });
        CityTests.Receive(CMD.CMD_ALL_ITEMS, bag);
        player._cardSoul = 5000;
        // The earlier 3020 and 3002 answers are cleared so that the next requests get the star-5
        // answers.
        server.ClearAnswer((int)CMD.CMD_CARD_UPGRADE_STAR);
        server.ClearAnswer((int)CMD.CMD_ONE_CARD);
        server.Answer((int)CMD.CMD_CARD_UPGRADE_STAR, new OfficerUpgradeStarResponse { messageResponse = CityTests.Ok(), officerId = 601, officerStar = 5 });
        OfficerInfo ma5 = new OfficerInfo { officerId = 601, dataId = 21001, level = 40, officerStar = 5 };
        ma5.officerStepLimits.AddRange(new[] { 0, 3, 3, 3, 3 });
        server.Answer((int)CMD.CMD_ONE_CARD, new OneCardResponse { messageResponse = CityTests.Ok(), officerInfo = ma5 });
        Assert.True(UICamera.Click(Find("UI_Army_Manage(Clone)/Main/Content/BtnStar").gameObject));
        GameWorld.RunFrames(2);
        Assert.True(UICamera.Click(Find(STAR + "BtnUpStar").gameObject));
        // Star 5 is the top star, so the wait also covers the star page closing itself.
        TestServer.RunUntil(() => player.GetGeneralWithGID(601)._star == 5 && Object.FindObjectOfType(typeof(UIGeneralsUpgradeStar)) == null);
        Assert.Equal((0, 0), (player.GetCItemInfoByItemId(7001)?._count ?? 0, player.GetCItemInfoByItemId(21101)?._count ?? 0));
        ShopActivityTests.NoExceptions();
    }

    // the team button opens the team editor: an idle general takes the first free place, a second general of the same
    // kind is refused, a head takes its general off; closing sends the team (3004)
    [Fact]
    public void TeamEditorFillsTheFirstFreePlaceRefusesTheSameGeneralTwiceAndSendsTheTeam()
    {
        using TestServer server = new TestServer();
        // Ma Chao is officer 601 in the team; Guan Yu (602) and a second Ma Chao (603, same dataId
        // 21001) are idle.
        RPGManage city = EquipTests.City(server, new[] { EquipTests.MaChao(),
            new OfficerInfo { officerId = 602, dataId = 102, level = 10, state = OfficerState.IDLE, qLevel = OfficerQualityLevel.NORMAL },
            new OfficerInfo { officerId = 603, dataId = 21001, level = 1, state = OfficerState.IDLE, qLevel = OfficerQualityLevel.NORMAL } }, new EquipInfo[0], new ItemInfo[0]);
        city.OpenPage(UIPageName.Army);
        GameWorld.RunFrames(1);
        EquipTests.Click("UI_Army_Manage(Clone)/Heads/BtnTeam");
        // Ten frames cover both the window opening and its cells being filled.
        GameWorld.RunFrames(10);     // the window opens, then the cells fill
        const string SELECT = "UI_Army_Select(Clone)/Window/";
        UIArmySelectItem[] items = Find(SELECT + "Table/Panel/Grid").GetComponentsInChildren<UIArmySelectItem>();
        // One cell for each of the three generals, including the one already in the team.
        Assert.Equal(3, items.Length);
        PlayerInfo player = Game.getGame()._playerInfo;

        Assert.True(UICamera.Click(items.Single(i => i._nameLabel.text == "Guan Yu").gameObject));
        // Place 1 is held by Ma Chao, so place 2 is the first free one and Guan Yu goes there.
        Assert.Equal(GeneralPosition.POSITION_2, player.GetGeneralWithGID(602)._position);
        Assert.Equal("head_guanyu", Find(SELECT + "Heads/Head2/Icon").GetComponent<UISprite>().spriteName);
        // The unchecked Ma Chao cell is officer 603; the checked one is 601, who is already in the
        // team.
        Assert.True(UICamera.Click(items.Single(i => i._nameLabel.text == "Ma Chao" && !i._checkObject.activeSelf).gameObject));
        Assert.Equal(Language.Get("不能上阵相同武将"), EquipTests.Dialog());
        // The refused general stays idle, so the refusal changes no state.
        Assert.Equal(OfficerState.IDLE, player.GetGeneralWithGID(603).State);
        // Clicking a filled head takes its general off the team and makes him idle.
        Assert.True(UICamera.Click(Find(SELECT + "Heads/Head1").gameObject));
        Assert.Equal(OfficerState.IDLE, player.GetGeneralWithGID(601).State);

        EquipTests.Click(SELECT + "BtnClose");
        TestServer.RunUntil(() => server.RequestCmds().Contains((int)CMD.CMD_TEAM_CHANGE));
        FormationChangeRequest team = server.Request<FormationChangeRequest>((int)CMD.CMD_TEAM_CHANGE);
        // The request lists all five places in order; only place 2 holds a general (602), and the
        // empty places are sent as officer 0.
        Assert.Equal(new[] { 0L, 602L, 0L, 0L, 0L }, team.changeInfos.OrderBy(c => c.position).Select(c => c.officerId));
        GameWorld.RunFrames(1);
        Assert.Null(Object.FindObjectOfType(typeof(UIArmySelect)));
        // With Ma Chao taken off, Guan Yu is now the team's first general, so the army page shows
        // him.
        Assert.Equal("Guan Yu", Text("UI_Army_Manage(Clone)/Main/Content/NameBorder/Name"));
        ShopActivityTests.NoExceptions();
    }

    // up-quality shows the next rank and its cost (p_up_quality_cost); short of chips it refuses, with enough it asks,
    // sends 3008 and, on the answer, raises the rank and takes the soul stones and chips
    [Fact]
    public void UpQualityRefusesWithoutTheChipsAndSpendsTheCostOnTheAnswer()
    {
        using TestServer server = new TestServer();
        // 5 soul stones (7004) and 8 chips (21101), which is two chips short of the 10 the cost
        // asks for.
        RPGManage city = EquipTests.City(server, new[] { EquipTests.MaChao() }, new EquipInfo[0],
            new[] { new ItemInfo { itemDataId = 7004, num = 5 }, new ItemInfo { itemDataId = 21101, num = 8 } });
        Game.getGame()._playerInfo._cardSoul = 5000;
        // Registered now; the request is only sent after the second Ok and the confirmation.
        server.Answer((int)CMD.CMD_UP_QUALITY, new UpQualityResponse { messageResponse = CityTests.Ok(), officerId = 601 });
        city.OpenPage(UIPageName.Army);
        GameWorld.RunFrames(1);
        EquipTests.Click("UI_Army_Manage(Clone)/Main/Content/BtnAdvance");
        GameWorld.RunFrames(10);
        const string Q = "UI_Up_Quality(Clone)/Window/";
        Assert.Equal(("Ma Chao+1", "112", "144"), (Text(Q + "After/Name"), Text(Q + "Pre/Force"), Text(Q + "After/Force")));   // + Iron Cavalry's 5%
        // Each part of the cost is colored on its own: red where the player is short (8 of 10
        // chips), green where the player has enough.
        Assert.Equal((Global.Red("8/10"), Global.Green("5/5"), Global.Green(2000)), (Text(Q + "Cost/Chip"), Text(Q + "Cost/Soul"), Text(Q + "Cost/Money")));

        EquipTests.Click(Q + "BtnOk");
        // Being short of chips stops the upgrade at a message; no request is sent.
        Assert.Equal(Language.Get("武将碎片不足"), EquipTests.Dialog());
        PlayerInfo player = Game.getGame()._playerInfo;
        // The count is raised on the held item itself, so the next Ok passes the chip check.
        player.GetCItemInfoByItemId(21101)._count = 12;
        EquipTests.Click(Q + "BtnOk");
        // The second Ok opens a confirmation box; its first button sends 3008.
        EquipTests.Click("WSMessageBoxPrefab(Clone)/Content/Btn1");
        TestServer.RunUntil(() => player.GetGeneralWithGID(601)._rankLevel == OfficerQualityLevel.NORMALONE);
        Assert.Equal(601L, server.Request<UpQualityRequest>((int)CMD.CMD_UP_QUALITY).officerId);
        // The answer takes all 5 stones and 10 of the 12 chips, leaving 0 and 2.
        Assert.Equal((0, 2), (player.GetCItemInfoByItemId(7004)?._count ?? 0, player.GetCItemInfoByItemId(21101)._count));
        // The up-quality page closes by itself within these frames.
        GameWorld.RunFrames(12);
        Assert.Null(Object.FindObjectOfType(typeof(UIUpQuality)));
        ShopActivityTests.NoExceptions();
    }

    // a general's skill follows his quality; his three values add quality, level, star, talents, the friend bonus of a
    // named retainer and a morale retainer
    [Fact]
    public void GeneralValueAddsQualityLevelStarAndRetainers()
    {
        // Zhao Yun at level 12 and quality ZHEN, with star 1 and step 1; the step limit for star 1
        // is 3.
        OfficerInfo zhao = new OfficerInfo { officerId = 501, dataId = 101, level = 12, position = 1, state = OfficerState.BATTLE, qLevel = OfficerQualityLevel.ZHEN, officerStar = 1, officerStep = 1 };
        zhao.officerStepLimits.AddRange(new[] { 0, 3 });
        // Both retainers accompany him in retainer place 1: Guan Yu as the force retainer, and 503
        // (dataId 103) as the morale retainer at GUI quality.
        City(zhao,
            new OfficerInfo { officerId = 502, dataId = 102, level = 1, state = OfficerState.ACCOMPANY, retainerPosition = 1, retainerType = RetainerType.FORCE, qLevel = OfficerQualityLevel.NORMAL },
            new OfficerInfo { officerId = 503, dataId = 103, level = 1, state = OfficerState.ACCOMPANY, retainerPosition = 1, retainerType = RetainerType.MORALE, qLevel = OfficerQualityLevel.GUI });

        GeneralInfo general = Game.getGame()._playerInfo.GetGeneralWithGID(501);
        // Force traced: 162.6 + 10% is 178.86; Guan Yu's 10% + 5% of 90 adds 13.5, giving 192.36.
        PGValueInfo value = general.GetValue();
        Assert.Equal(("Dragon Strike", 1002), (general.ActiveSikll._name, general.ActiveSikll._id));   // his skill at ZHEN (id + 1)

        // force 80 + 60% (a 3-star general at ZHEN) + 11 levels x3 + 2% (star 1, step 1) = 162.6, + 10% of it from Courage
        // (p_talent_skill: his rank's talent and star 1's), and Guan Yu, the named force friend, gives 10% + 5% of his 90; intellect 50 + 30 + 11 + 1 with no retainer; morale 150 (GUI) + 10
        Assert.Equal(192.36f, value._force, 3);
        // The third argument of Assert.Equal for floats is the number of decimals to round to
        // before comparing.
        Assert.Equal(92f, value._intellect, 3);
        // Troops are checked to the same three decimals as the other values.
        Assert.Equal(119.2f, value._troops, 3);
        Assert.Equal(160f, value._morale, 3);
    }
}
