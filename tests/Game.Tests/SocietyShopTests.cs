using ixteTro;
using UnityEngine;
using Xunit;

// J66: the society shop (UISocietyShop and its cells) on the NGUI replacement: opened from the society hub,
// filled from the server's 22059 answer, a cell click and the choose pop-up send the buy request 22060
public class SocietyShopTests
{
    private const string CENTER = "UIRoot_2D(Clone)/Camera/Anchor_Center/";
    private const string SHOP = CENTER + "UI_Society_Shop(Clone)/";

    [Fact]
    public void ShopListFromServerAnswerAndCellClickSendsBuy()
    {
        GameWorld.Reset();
        Game game = Game.getGame();
        game.CreatePlayerInfo(1);
        game._wsItemSharedContainer = WSItemSharedContainer.LoadData(new TextAsset(
            "<list><item id=\"101\" name=\"Iron\" icon=\"i_iron\" itemType=\"11\" order=\"2\"/>"
            + "<item id=\"102\" name=\"Wood\" icon=\"i_wood\" itemType=\"11\" order=\"3\"/>"
            + "<item id=\"103\" name=\"Stone\" icon=\"i_stone\" itemType=\"11\" order=\"1\"/></list>"));
        game._wsSocietyShopImportContainer = WSSocietyShopImportContainer.LoadData(new TextAsset(
            "<list><item id=\"1\" name=\"Store A\" needTechLevel=\"1\" itemIds=\"101|102|103|101|102\" cost=\"10|20|30|10|20\"/>"
            + "<item id=\"2\" name=\"Store B\" needTechLevel=\"5\" itemIds=\"103\" cost=\"50\"/></list>"));
        SociatyShopInitResponse init = new SociatyShopInitResponse { messageResponse = new MessageResponse(), myContribute = 250, sociatyContribute = 1234567 };
        init.shopItems.Add(new SociatyShopInfo { itemId = 101, leftCount = 5, costContribute = 100 });
        init.shopItems.Add(new SociatyShopInfo { itemId = 102, leftCount = 1, costContribute = 80 });
        init.shopItems.Add(new SociatyShopInfo { itemId = 103, leftCount = 3, costContribute = 300 });
        init.openImportIds.Add(1);
        using TestServer server = new TestServer();
        server.Answer((int)CMD.SOCIETY_SHOP_INIT, init);
        server.Connect();

        // the society hub, as UISocietyCheckPanel.OpenSociety puts it up; its shop button opens the shop
        GameObject hub = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Panel", ".prefab", typeof(GameObject), false);
        UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, hub, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Child);
        GameWorld.RunFrames(1);
        Assert.True(UICamera.Click(GameObject.Find(CENTER + "UI_Society_Panel(Clone)/BtnShop")));
        TestServer.RunUntil(() => GameObject.Find(SHOP + "TableList/Panel/Table") is GameObject t && t.transform.childCount == 3);
        GameWorld.RunFrames(1);

        // the list tab is selected, the player's contribution shown, one cell per item in two columns
        Assert.Equal("btn_tab_select", GameObject.Find(SHOP + "BtnList/Background").GetComponent<UISprite>().spriteName);
        Assert.Equal("250", GameObject.Find(SHOP + "Contribute/Num").GetComponent<UILabel>().text);
        Transform table = GameObject.Find(SHOP + "TableList/Panel/Table").transform;
        UISocietyShopCell[] cells = table.GetComponentsInChildren<UISocietyShopCell>();
        Assert.Equal(new[] { "Iron", "Wood", "Stone" }, System.Array.ConvertAll(cells, c => c._labelName.text));
        Assert.Equal(new[] { "5", "1", "3" }, System.Array.ConvertAll(cells, c => c._labelCount.text));
        Assert.Equal("100", cells[0]._labelPrice.text);
        Assert.Equal(cells[0].transform.localPosition.y, cells[1].transform.localPosition.y);
        Assert.Equal(270f, cells[1].transform.localPosition.x - cells[0].transform.localPosition.x);
        Assert.Equal(-120f, cells[2].transform.localPosition.y - cells[0].transform.localPosition.y);

        // a cell the contribution cannot pay for says so and opens no chooser
        Assert.True(UICamera.Click(cells[2].gameObject));
        GameWorld.RunFrames(1);
        Assert.Equal(Language.Get("你的个人贡献不足"), GameObject.Find(CENTER + "WSMessageDlgPrefab(Clone)/Content/Msg").GetComponent<UILabel>().text);
        Assert.Null(GameObject.Find(CENTER + "UI_Society_Shop_Choose(Clone)"));

        // Iron: 250 contribution buys at most 2; one less, then buy
        Assert.True(UICamera.Click(GameObject.Find(SHOP + "TableList/Panel/Table/UI_Society_Shop_Cell(Clone)")));
        const string CHOOSE = CENTER + "UI_Society_Shop_Choose(Clone)/Window/";
        Assert.Equal("x2", GameObject.Find(CHOOSE + "Count").GetComponent<UILabel>().text);
        Assert.True(UICamera.Click(GameObject.Find(CHOOSE + "BtnReduce")));
        Assert.Equal("x1", GameObject.Find(CHOOSE + "Count").GetComponent<UILabel>().text);
        Assert.True(UICamera.Click(GameObject.Find(CHOOSE + "BtnOk")));
        TestServer.RunUntil(() => server.RequestCmds().Contains((int)CMD.SOCIETY_SHOP_BUY));
        SociatyShopBuyRequest buy = server.Request<SociatyShopBuyRequest>((int)CMD.SOCIETY_SHOP_BUY);
        Assert.Equal(101, buy.itemId);
        Assert.Equal(1, buy.buyCount);
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UI_Society_Shop_Choose(Clone)") == null);

        // the import tab: the society's contribution, a title per store and rows of up to four items
        Assert.True(UICamera.Click(GameObject.Find(SHOP + "BtnImport")));
        GameWorld.RunFrames(1);
        Assert.Equal("btn_tab_normal", GameObject.Find(SHOP + "BtnList/Background").GetComponent<UISprite>().spriteName);
        Assert.Equal("btn_tab_select", GameObject.Find(SHOP + "BtnImport/Background").GetComponent<UISprite>().spriteName);
        Assert.Equal("sp_jtkj2", GameObject.Find(SHOP + "Contribute/Icon").GetComponent<UISprite>().spriteName);
        Assert.Equal(Global.GetFormatNum(1234567), GameObject.Find(SHOP + "Contribute/Num").GetComponent<UILabel>().text);
        Assert.Null(GameObject.Find(SHOP + "TableList"));
        Transform import = GameObject.Find(SHOP + "TableImport/Panel/Table").transform;
        Assert.Equal(5, import.childCount);     // Store A, 4 items, 1 item, Store B, 1 item
        UISocietyShopImportCell row = import.GetChild(2).GetComponent<UISocietyShopImportCell>();
        Assert.True(row._cellList[0].gameObject.activeSelf);
        Assert.False(row._cellList[1].gameObject.activeSelf);
        Assert.Equal("20", row._cellList[0]._labelPrice.text);
        Assert.Equal("Store B", import.GetChild(3).GetComponent<UISocietyShopImportTitle>()._labelTitle.text);
        Assert.True(import.GetChild(4).GetComponent<UISocietyShopImportCell>()._cellList[0]._bg.isGrey);   // store B is closed
        Assert.False(row._cellList[0]._bg.isGrey);
        Assert.Empty(Engine.Exceptions);
    }
}
