using System.Linq;
using ixteTro;
using UnityEngine;
using Xunit;

// Equipment (equip, strengthen/refine, compose), accompany generals, card collection, famous generals, army technology
public class EquipTests
{
    // the city of a level-20 player with these generals (ArmyTests' city) and this bag, connected to the test server
    private static RPGManage City(TestServer server, OfficerInfo[] officers, params EquipInfo[] equips) => City(server, officers, equips, new ItemInfo[0]);

    internal static RPGManage City(TestServer server, OfficerInfo[] officers, EquipInfo[] equips, ItemInfo[] items)
    {
        RPGManage city = ArmyTests.City(officers);
        BagItemsResponse bag = new BagItemsResponse { messageResponse = CityTests.Ok() };
        bag.equipList.AddRange(equips);
        bag.itemInfoList.AddRange(items);
        // The bag arrives before the server connects, so pages open with it already in place.
        CityTests.Receive(CMD.CMD_ALL_ITEMS, bag);
        server.Connect();
        return city;
    }

    internal static OfficerInfo MaChao()
    {
        // This is a battling general in position 1, the position the equip requests name.
        return new OfficerInfo { officerId = 601, dataId = 21001, level = 10, position = 1, state = OfficerState.BATTLE, qLevel = OfficerQualityLevel.NORMAL };
    }

    private static Transform Find(string path) => CityTests.Find(path);

    private static string Text(string path) => CityTests.Text(path);

    internal static void Click(string path)
    {
        // The click must reach a handler. Two frames let the opened UI build before exceptions are
        // checked.
        Assert.True(UICamera.Click(Find(path).gameObject), "no click handler on " + path);
        GameWorld.RunFrames(2);
        ShopActivityTests.NoExceptions();
    }

    internal static string Dialog()
    {
        WSMessageDlg dlg = Object.FindObjectOfType(typeof(WSMessageDlg)) as WSMessageDlg;
        // Returns null when no message dialog is open.
        return dlg == null ? null : dlg._lbMsg.text;
    }

    // the army's equip button opens the four slots; a slot's + lists the idle equipment of its kind, the recommended
    // first, and a choice sends 4009; the master needs all four; one-key puts on the recommended set
    [Fact]
    public void EquipSlotsChooseOneKeyAndMasterNeedsFour()
    {
        using TestServer server = new TestServer();
        RPGManage city = City(server, new[] { MaChao() },
            new EquipInfo { equipId = 701, dataId = 31005, level = 1 }, new EquipInfo { equipId = 702, dataId = 31001, level = 1 },
            new EquipInfo { equipId = 703, dataId = 31002, level = 1 }, new EquipInfo { equipId = 704, dataId = 31003, level = 1 });
        // The answer is set before any click so every 4009 request is replied to.
        server.Answer((int)CMD.CMD_EQUIP_CHANGE, new EquipChangeResponse());
        city.OpenPage(UIPageName.Army);
        GameWorld.RunFrames(1);
        Click("UI_Army_Manage(Clone)/Main/Content/BtnEquip");
        const string EQUIP = "UI_Army_Equip(Clone)/";
        Assert.Equal(Language.Get("点击添加{0}", Language.Get("武器")), Text(EQUIP + "Weapon/Info"));
        Assert.Equal(Language.Get("无装备"), Text(EQUIP + "Token/Info"));
        Assert.Equal("Lv1-Lv30", Text(EQUIP + "Recommend/Title"));

        Click(EQUIP + "Weapon/Btn");
        Transform grid = Find(EQUIP + "UI_Army_Equip_Select(Clone)/Table/Panel/Grid");
        UIArmyEquipCell[] cells = grid.GetComponentsInChildren<UIArmyEquipCell>();
        // Of the four items, only 701 and 702 are weapons. The recommended 702 is listed first
        // although 701 comes first in the bag.
        Assert.Equal(2, cells.Length);
        Assert.Contains("Dragon spear", cells[0]._info.text);
        Assert.True(cells[0]._tipRecommend.activeSelf);
        Assert.False(cells[1]._tipRecommend.activeSelf);
        Assert.True(UICamera.Click(cells[1].gameObject));
        TestServer.RunUntil(() => server.RequestCmds().Contains((int)CMD.CMD_EQUIP_CHANGE));
        EquipChangeRequest change = server.Request<EquipChangeRequest>((int)CMD.CMD_EQUIP_CHANGE);
        // Position 1 is the general's position, taken from MaChao().
        Assert.Equal((701L, EquipType.weapon, 1), (change.equipId, change.equipType, change.position));
        GameWorld.RunFrames(1);
        Assert.Contains("Short sword", Text(EQUIP + "Weapon/Info"));
        // Choosing an item closes the select panel.
        Assert.Null(Object.FindObjectOfType(typeof(UIArmyEquipSelect)));

        Click(EQUIP + "BtnMaster");
        Assert.Equal(Language.Get("穿齐四件装备，才可以开启装备大师"), Dialog());

        Click(EQUIP + "BtnOneKey");
        // One choice plus one-key's weapon, armor and cloak makes 1 + 3 = 4 requests. The token
        // slot stays empty.
        TestServer.RunUntil(() => server.RequestCmds().Count(c => c == (int)CMD.CMD_EQUIP_CHANGE) == 4);
        PlayerInfo player = Game.getGame()._playerInfo;
        Assert.Equal((702L, 703L, 704L), (player.GetEquip(GeneralPosition.POSITION_1, WSEquipType.Weapon)._id,
            player.GetEquip(GeneralPosition.POSITION_1, WSEquipType.Armor)._id, player.GetEquip(GeneralPosition.POSITION_1, WSEquipType.Cloak)._id));
        // An _equipPosition of 0 means 701 is no longer worn.
        Assert.Equal(0, player.GetEquip(701L)._equipPosition);
        Assert.Contains("Dragon spear", Text(EQUIP + "Weapon/Info"));
        Assert.Equal("1", Text(EQUIP + "Weapon/SpLevel/Level"));
    }

    // the accompany button shows the four retainer places (intellect opens at level 35); the force place lists the idle
    // generals, the named friend first; a choice takes the place and closing sends 3005 with every place
    [Fact]
    public void AccompanyPlaceTakesAnIdleGeneralAndCloseSendsTheChange()
    {
        using TestServer server = new TestServer();
        RPGManage city = City(server, new[]
        {
            new OfficerInfo { officerId = 501, dataId = 101, level = 10, position = 1, state = OfficerState.BATTLE, qLevel = OfficerQualityLevel.NORMAL },
            new OfficerInfo { officerId = 503, dataId = 21001, level = 10, state = OfficerState.IDLE, qLevel = OfficerQualityLevel.NORMAL },
            new OfficerInfo { officerId = 502, dataId = 102, level = 1, state = OfficerState.IDLE, qLevel = OfficerQualityLevel.NORMAL },
        });
        city.OpenPage(UIPageName.Army);
        GameWorld.RunFrames(1);
        Click("UI_Army_Manage(Clone)/Main/Content/BtnAccompany");
        const string ACC = "UI_Army_Accompany(Clone)/";
        Assert.Contains(Language.Get("可上阵"), Text(ACC + "Force/Name"));
        // The player is level 20, below 35, so the intellect place is locked and its button
        // hidden.
        Assert.Contains(Language.Get("{0}级开启", "35"), Text(ACC + "Intellect/Name"));
        Assert.False(Find(ACC + "Intellect/Btn").gameObject.activeSelf);

        Click(ACC + "Force/Btn");
        UIAccompanyCell[] cells = Find(ACC + "UI_Army_Accompany_Select(Clone)/Table/Panel/Grid").GetComponentsInChildren<UIAccompanyCell>();
        // Only idle generals are listed, so the battling 501 is absent. The friend Guan Yu comes
        // first although Ma Chao is earlier in the list.
        Assert.Equal(new[] { "Guan Yu", "Ma Chao" }, cells.Select(c => c._labelName.text));
        Assert.Equal("Guan Yu", cells[0]._labelFriend.text);
        Assert.True(UICamera.Click(cells[0].gameObject));
        GameWorld.RunFrames(1);
        Assert.Contains("Guan Yu", Text(ACC + "Force/Name"));
        // The state changes locally at once. The server hears of it only when the page closes.
        Assert.Equal(OfficerState.ACCOMPANY, Game.getGame()._playerInfo.GetGeneralWithGID(502).State);

        Click(ACC + "BtnBack");
        TestServer.RunUntil(() => server.RequestCmds().Contains((int)CMD.CMD_ACCOMPANY_CHANGE));
        RetainerChangeRequest change = server.Request<RetainerChangeRequest>((int)CMD.CMD_ACCOMPANY_CHANGE);
        Assert.Equal(1, change.position);
        // The chosen 502 fills the first place and each empty place is sent as 0.
        Assert.Equal(new[] { 502L, 0L, 0L, 0L, 0L }, change.changInfos.Select(c => c.retaineId));
        Assert.Null(Object.FindObjectOfType(typeof(UIArmyAccompany)));
    }

    // the card collection shows the chips that can make a general first, then the owned generals, then every chip;
    // a short chip's access panel lists its ways and refuses to compose; a full chip's compose sends 3009 and, on
    // success, asks 4003 for the chip and shows the card
    [Fact]
    public void CardCollectionComposesAGeneralFromFullChips()
    {
        using TestServer server = new TestServer();
        RPGManage city = City(server, new[] { MaChao() });
        BagItemsResponse bag = new BagItemsResponse { messageResponse = CityTests.Ok() };
        bag.itemInfoList.Add(new ItemInfo { itemDataId = 21101, num = 5 });
        bag.itemInfoList.Add(new ItemInfo { itemDataId = 21102, num = 30 });
        CityTests.Receive(CMD.CMD_ALL_ITEMS, bag);
        // Card soul of 5000 covers the 1000 spend of the compose.
        Game.getGame()._playerInfo._cardSoul = 5000;
        server.Answer((int)CMD.CMD_CARD_COMPOSE, new OfficerComposeResponse { messageResponse = CityTests.Ok() });

        city.OpenPage(UIPageName.AllCards);
        GameWorld.RunFrames(10);
        ShopActivityTests.NoExceptions();
        Transform grid = Find("UIAllCardsPanel(Clone)/Table/Panel/Grid");
        Assert.Equal(4, grid.childCount);      // [Huang Zhong chip, Ma Chao], the line, [Ma Chao's chips, Zhuge Liang's], [Guan Yu's, Zhao Yun's]
        UICardSquareCellScript[] first = grid.GetChild(0).GetComponentsInChildren<UICardSquareCellScript>();
        Assert.Equal(new[] { "Huang Zhong", "Ma Chao" }, first.Select(c => c._nameLabel.text));
        // A full chip (30/30) is listed first as able to make a general.
        Assert.Equal("30/30", first[0]._sliderLabel.text);
        UICardSquareCellScript[] chips = grid.GetChild(2).GetComponentsInChildren<UICardSquareCellScript>();
        Assert.Equal(2, chips.Length);

        // a chip short of a general: its access panel lists where chips come from (p_item's way), and the greyed
        // compose button takes no click
        Assert.True(UICamera.Click(System.Array.Find(chips, c => c._sliderLabel.text.StartsWith("5/")).gameObject));
        GameWorld.RunFrames(10);
        Assert.Equal(2, Find("UIAccessPanel(Clone)/Window/Table/Panel/Grid").childCount);
        // The greyed button takes no click, so Click returns false.
        Assert.False(UICamera.Click(Find("UIAccessPanel(Clone)/Window/BtnSure").gameObject));
        Click("UIAccessPanel(Clone)/Window/BtnClose");
        GameWorld.RunFrames(12);

        Assert.True(UICamera.Click(first[0].gameObject));
        GameWorld.RunFrames(10);
        Assert.Equal("1000", Text("UIAccessPanel(Clone)/Window/Spend"));
        Click("UIAccessPanel(Clone)/Window/BtnSure");
        // 4003 follows only a successful 3009 answer, so the compose request is certain to have
        // been sent.
        TestServer.RunUntil(() => server.RequestCmds().Contains((int)CMD.CMD_ONE_ITEM));
        // 21102 is the full chip, 30 in the bag.
        Assert.Equal(21102, server.Request<OfficerComposeRequest>((int)CMD.CMD_CARD_COMPOSE).officerChipId);
        Assert.NotNull(Object.FindObjectOfType(typeof(UICardShowPanel)));
        Assert.Null(Object.FindObjectOfType(typeof(UIAccessPanel)));
    }
}
