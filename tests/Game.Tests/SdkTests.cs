using ixteTro;
using UnityEngine;
using Xunit;

// The channel SDK bridge (SDKManage) with the payment stand-in, which answers unpaid
public class SdkTests
{
    // from the start to the city, the diamond's "+" opens the recharge page (21005: nothing bought yet; 21008: the products'
    // order); a product bought gets the server's transaction id (21002) and goes to the SDK signed in at the start, which
    // answers unpaid
    [Fact]
    public void PurchaseFromTheRechargePageEndsUnpaidAndKeepsTheDiamonds()
    {
        CheckIapItemOrderResponse order = new CheckIapItemOrderResponse { messageResponse = new MessageResponse() };
        // Product 25002 has order 1, so it fills the first recharge cell.
        order.iapItemInfo.Add(new IapItemInfo { id = 25002, order = 1 });
        order.iapItemInfo.Add(new IapItemInfo { id = 25001, order = 2 });
        // Each answer file is named after the request it answers: 21005 the unbought list, 21008
        // the order, 21002 the transaction id.
        string answers = CityWorldTests.Answers(null, ("21005.xml", new IAPVirginListResponse { messageResponse = new MessageResponse() }), ("21008.xml", order),
            ("21002.xml", new SDKVerifyResponse { messageResponse = new MessageResponse(), itemMsg = "diamond_60", transactionId = 9001 }));
        using (GameServer server = StartTests.EnterCity(answers))
        {
            const string DIAMOND = "UIRoot_2D(Clone)/Camera/Anchor_Top/UIPlayerData(Clone)/Items/Diamond/";
            ShopActivityTests.Click(DIAMOND + "Plus");
            const string GRID = ShopActivityTests.CENTER + "UIVIPPanel(Clone)/Window/IapTable/Panel/Grid";
            TestServer.RunUntil(() => GameObject.Find(GRID) is GameObject g && g.GetComponentsInChildren<UIVIPCell>().Length == 2);
            // Cell 0 is 25002, first by the server's order.
            Assert.True(UICamera.Click(GameObject.Find(GRID).GetComponentsInChildren<UIVIPCell>()[0].gameObject));     // "60 diamonds"
            GameWorld.RunFrames(1);
            ShopActivityTests.Click(ShopActivityTests.CENTER + "WSMessageBoxPrefab(Clone)/Content/Btn1");     // "buy the item?" yes

            TestServer.RunUntil(() => Object.FindObjectOfType(typeof(WSMessageBox)) is WSMessageBox box && box._lbTitle.text == Language.Get("支付失败"));
            // Nothing was paid, so the diamonds stay at the 345 the start gave.
            Assert.Equal("345", ShopActivityTests.Text(DIAMOND + "Label"));
            Assert.Empty(Engine.Exceptions);
        }
    }
}
