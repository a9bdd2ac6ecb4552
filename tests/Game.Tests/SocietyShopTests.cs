using ixteTro;
using UnityEngine;
using Xunit;

// The society shop (UISocietyShop and its cells): opened from the society hub, filled from the server's 22059
// answer, a cell click and the choose pop-up send the buy request 22060; the restock tab lists p_sociaty_shop
public class SocietyShopTests
{
    private const string CENTER = "UIRoot_2D(Clone)/Camera/Anchor_Center/";
    private const string SHOP = CENTER + "UI_Society_Shop(Clone)/";

    [Fact]
    public void ShopListFromServerAnswerAndCellClickSendsBuy()
    {
        SociatyShopInitResponse init = new SociatyShopInitResponse { messageResponse = new MessageResponse(), myContribute = 250, sociatyContribute = 1234567 };
        init.shopItems.Add(new SociatyShopInfo { itemId = 7001, leftCount = 5, costContribute = 100 });
        init.shopItems.Add(new SociatyShopInfo { itemId = 7005, leftCount = 1, costContribute = 80 });
        init.shopItems.Add(new SociatyShopInfo { itemId = 7006, leftCount = 3, costContribute = 300 });
        init.openImportIds.Add(1);
        using TestServer server = CityTests.ConnectedCity(15, out _);
        server.Answer((int)CMD.SOCIETY_SHOP_INIT, init);

        // the society hub, opened from the HUD; its shop button opens the shop
        SocialTests.OpenHub(server, SocialTests.Wolves());
        Assert.True(UICamera.Click(GameObject.Find(CENTER + "UI_Society_Panel(Clone)/BtnShop")));
        TestServer.RunUntil(() => GameObject.Find(SHOP + "TableList/Panel/Table") is GameObject t && t.transform.childCount == 3);
        GameWorld.RunFrames(1);

        // the list tab is selected, the player's contribution shown, one cell per item in two columns
        Assert.Equal("btn_tab_select", GameObject.Find(SHOP + "BtnList/Background").GetComponent<UISprite>().spriteName);
        Assert.Equal("250", GameObject.Find(SHOP + "Contribute/Num").GetComponent<UILabel>().text);
        Transform table = GameObject.Find(SHOP + "TableList/Panel/Table").transform;
        UISocietyShopCell[] cells = table.GetComponentsInChildren<UISocietyShopCell>();
        Assert.Equal(new[] { "Upgrade stone", "Recruit token", "Sweep token" }, System.Array.ConvertAll(cells, c => c._labelName.text));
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

        // the stone: 250 contribution buys at most 2; one less, then buy
        Assert.True(UICamera.Click(GameObject.Find(SHOP + "TableList/Panel/Table/UI_Society_Shop_Cell(Clone)")));
        const string CHOOSE = CENTER + "UI_Society_Shop_Choose(Clone)/Window/";
        Assert.Equal("x2", GameObject.Find(CHOOSE + "Count").GetComponent<UILabel>().text);
        Assert.True(UICamera.Click(GameObject.Find(CHOOSE + "BtnReduce")));
        Assert.Equal("x1", GameObject.Find(CHOOSE + "Count").GetComponent<UILabel>().text);
        Assert.True(UICamera.Click(GameObject.Find(CHOOSE + "BtnOk")));
        TestServer.RunUntil(() => server.RequestCmds().Contains((int)CMD.SOCIETY_SHOP_BUY));
        SociatyShopBuyRequest buy = server.Request<SociatyShopBuyRequest>((int)CMD.SOCIETY_SHOP_BUY);
        Assert.Equal(7001, buy.itemId);
        Assert.Equal(1, buy.buyCount);
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UI_Society_Shop_Choose(Clone)") == null);

        // the import tab: the society's contribution, a title per store of p_sociaty_shop and its items four to a row
        Assert.True(UICamera.Click(GameObject.Find(SHOP + "BtnImport")));
        GameWorld.RunFrames(1);
        Assert.Equal("btn_tab_normal", GameObject.Find(SHOP + "BtnList/Background").GetComponent<UISprite>().spriteName);
        Assert.Equal("btn_tab_select", GameObject.Find(SHOP + "BtnImport/Background").GetComponent<UISprite>().spriteName);
        Assert.Equal("sp_jtkj2", GameObject.Find(SHOP + "Contribute/Icon").GetComponent<UISprite>().spriteName);
        Assert.Equal(Global.GetFormatNum(1234567), GameObject.Find(SHOP + "Contribute/Num").GetComponent<UILabel>().text);
        Assert.Null(GameObject.Find(SHOP + "TableList"));
        Transform import = GameObject.Find(SHOP + "TableImport/Panel/Table").transform;
        Assert.Equal(4, import.childCount);     // the supply depot, its 4 items, the armoury, its 4 items
        UISocietyShopImportCell row = import.GetChild(1).GetComponent<UISocietyShopImportCell>();
        Assert.True(row._cellList[3].gameObject.activeSelf);
        Assert.Equal("100", row._cellList[0]._labelPrice.text);
        Assert.Equal("Armoury", import.GetChild(2).GetComponent<UISocietyShopImportTitle>()._labelTitle.text);
        Assert.Equal(Color.gray, import.GetChild(3).GetComponent<UISocietyShopImportCell>()._cellList[0]._bg.color);   // the armoury is closed
        Assert.Equal(Color.white, row._cellList[0]._bg.color);
        Assert.Empty(Engine.Exceptions);
    }
}
