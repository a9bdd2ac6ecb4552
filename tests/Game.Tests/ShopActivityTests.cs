using System.IO;
using System.Linq;
using ixteTro;
using UnityEngine;
using Xunit;

// Shops, payment, activities and titles, each opened from the city the way the game opens it,
// answered by a TestServer on 127.0.0.1
public class ShopActivityTests
{
    /// <summary>
    /// Paths from the 2D UI root, where pages open under the center anchor.
    /// </summary>
    internal const string CENTER = "UIRoot_2D(Clone)/Camera/Anchor_Center/";
    internal const string HUD = CENTER + "UI_RPG_Main(Clone)/";

    // The city of a logged-in player (CityTests' set-up, no stage won), connected to a test server that has the answers
    // given to the requests the city sends as it starts
    internal static TestServer EnterCity(int level = 20, int diamond = 0, int vip = 0, System.Action<TestServer> answers = null)
    {
        TestServer server = new TestServer();
        CityTests.EnterCity(level, vip, false, diamond, () =>
        {
            answers?.Invoke(server);    // answers to the requests the city sends as it starts; what the start did before
            server.Connect();
        });
        return server;
    }

    // a server push as the socket hands it over: the game and the open panels get it on the next frame
    internal static void Push<T>(CMD cmd, T message, int frames = 1)
    {
        // The message is serialized with protobuf into the bytes the socket would hand over, and
        // given to Game under its command number.
        MemoryStream stream = new MemoryStream();
        ProtoBuf.Serializer.Serialize(stream, message);
        Game.getGame().OnSocketReceive((int)cmd, stream.ToArray());
        GameWorld.RunFrames(frames);
    }

    internal static GameObject Find(string path)
    {
        GameObject go = GameObject.Find(path);
        // A missing object fails with its path instead of a null reference later.
        Assert.True(go != null, "no object " + path);
        return go;
    }

    internal static string Text(string path)
    {
        return Find(path).GetComponent<UILabel>().text;
    }

    internal static void Click(string path)
    {
        Assert.True(UICamera.Click(Find(path)), "click not handled: " + path);
    }

    internal static void NoExceptions()
    {
        // The failure message lists every exception caught, separated by dashes.
        Assert.True(Engine.Exceptions.Count == 0, string.Join("\n----\n", Engine.Exceptions));
    }

    // the HUD's store button opens the diamond store; the server's list fills the cells; junk in the bag is offered
    // for sale (4011); a cell's confirm buys (11002) and the answer marks it sold out and puts the items in the bag
    [Fact]
    public void StoreListsTheServersProductsSellsJunkAndBuysAProduct()
    {
        using TestServer server = EnterCity(diamond: 500);
        PlayerInfo player = Game.getGame()._playerInfo;
        // Three junk items, offered for sale when the store opens.
        player.UpdatePlayerItem(7005, 3);   // a junk item (StoreSellItemIds)
        player.UpdatePlayerItem(7001, 1);
        CheckProductListResponse list = new CheckProductListResponse { messageResponse = new MessageResponse(), st = StoreType.diamond, nextRefreshTime = 3725000 };
        // realLoc orders the cells: "b" (1) comes first and "a" (2) second. The discount shows 80
        // with 100 as the original price.
        list.productList.Add(new ProductInfo { id = "a", mType = MoneyType.Diamond, sType = StoreType.diamond, itemId = 7001, count = 2, price = 100, discountPrice = 80, state = ProductType.Discount, realLoc = 2 });
        list.productList.Add(new ProductInfo { id = "b", mType = MoneyType.Diamond, sType = StoreType.diamond, itemId = 3101, count = 1, price = 300, discountPrice = 300, state = ProductType.normal, realLoc = 1 });
        server.Answer((int)CMD.STORE_CHECK, list);
        ItemSellYiJianResponse sold = new ItemSellYiJianResponse { messageResponse = new MessageResponse() };
        sold.itemDataId.Add(7005);
        server.Answer((int)CMD.CMD_SELL_ALL, sold);

        // Pushed before the store opens, so the store builds without the black market's tab.
        Push(CMD.STORE_BLACK_BUSINESSMAN, new StoreBlackAppearResponse { blackExistState = 0 });   // the black market's merchant left
        Click(HUD + "Fun/BtnStore");
        const string STORE = CENTER + "UIStorePanel(Clone)/";
        TestServer.RunUntil(() => GameObject.Find(STORE + "Table/Panel/Grid") is GameObject g && g.GetComponentsInChildren<UIStoreCell>().Length == 2);
        Assert.Equal(StoreType.diamond, server.Request<CheckProductListRequest>((int)CMD.STORE_CHECK).st);
        Assert.Equal(("Diamond store", "Wraith store"), (Text(STORE + "Tags/Tag1/Label"), Text(STORE + "Tags/Tag2/Label")));
        Assert.False(Find(STORE + "Tags").transform.Find("Tag3").gameObject.activeSelf);   // the black market's tab is gone
        UIStoreCell[] cells = Find(STORE + "Table/Panel/Grid").GetComponentsInChildren<UIStoreCell>();
        Assert.Equal(new[] { "Zhao Yunx1", "Upgrade stonex2" }, cells.Select(c => c._name.text));
        Assert.Equal(("80", "100"), (cells[1]._priceLabel.text, cells[1]._originalPriceLabel.text));

        // the junk pop-up: the bag's sellable items and their value; selling removes them
        const string POP = CENTER + "UIStorePopPanel(Clone)/Window/";
        // The junk pop-up opens by itself, with one row for the three 7005.
        GameWorld.RunUntil(() => GameObject.Find(POP + "Table/Panel/Grid") is GameObject g && g.transform.childCount == 1, 30);
        // The value of the three junk items.
        Assert.Equal("30", Text(POP + "Value"));
        Click(POP + "BtnSure");
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UIStorePopPanel(Clone)") == null);
        // The sell-all request names only the junk item, not 7001.
        Assert.Equal(new[] { 7005 }, server.Request<ItemSellYiJianRequest>((int)CMD.CMD_SELL_ALL).itemDataId);
        Assert.Null(player.GetCItemInfoByItemId(7005));

        // buy the stones: confirm, request, sold out, two more in the bag
        StoreBuyResponse bought = new StoreBuyResponse { messageResponse = new MessageResponse(), id = "a", st = StoreType.diamond, dropResult = new DropResult() };
        bought.dropResult.itemInfos.Add(new ItemInfo { itemDataId = 7001, num = 2 });
        server.Answer((int)CMD.STORE_BUY, bought);
        // Cell 1 is product "a", the upgrade stones.
        Assert.True(UICamera.Click(cells[1].gameObject));
        GameWorld.RunFrames(1);
        Assert.Equal("Upgrade stone", Text(CENTER + "UIStoreConfirm(Clone)/Window/Name"));
        Click(CENTER + "UIStoreConfirm(Clone)/Window/BtnSure");
        // The one stone already in the bag plus the two bought is 1 + 2 = 3.
        TestServer.RunUntil(() => player.GetItemCount(7001) == 3);
        StoreBuyRequest buy = server.Request<StoreBuyRequest>((int)CMD.STORE_BUY);
        Assert.Equal(("a", StoreType.diamond), (buy.id, buy.st));
        GameWorld.RunFrames(12);
        // The cells are looked up again after the purchase instead of reusing the earlier array.
        cells = Find(STORE + "Table/Panel/Grid").GetComponentsInChildren<UIStoreCell>();
        // The sold-out sprite on the bought cell.
        Assert.Equal("sp_shouqing", cells[1]._state.spriteName);
        Assert.Null(GameObject.Find(CENTER + "UIStoreConfirm(Clone)"));
        NoExceptions();
    }

    // the pyramid point store lists the server's groceries (11010, dearest first), a long press shows an item's
    // tip; buying one (11011) puts the items in the bag and shows them in the shared reward pop-up (Game.ShowAwardUI),
    // which closes on its button; "get more" shows where pyramid points come from
    [Fact]
    public void PointStoreBuysAGroceryAndShowsTheRewardPopup()
    {
        using TestServer server = EnterCity();
        // The pyramid points the store shows as its count.
        Game.getGame()._playerInfo._pyramidPoint = 120;
        PointStoreGroceryListResponse list = new PointStoreGroceryListResponse { messageResponse = new MessageResponse(), st = StoreType.PyramidStore };
        list.groceries.Add(new GroceryInfo { id = 1, itemId = 7001, amount = 5, price = 40, mt = MoneyType.PyramidPoint });
        // The 90-point grocery (3102) is dearer, so it is listed before the 40-point one.
        list.groceries.Add(new GroceryInfo { id = 2, itemId = 3102, amount = 1, price = 90, mt = MoneyType.PyramidPoint });
        server.Answer(11010, list);
        PointStoreGroceryPurchaseResponse bought = new PointStoreGroceryPurchaseResponse { messageResponse = new MessageResponse(), st = StoreType.PyramidStore, groceryId = 1, dropResult = new DropResult() };
        bought.dropResult.itemInfos.Add(new ItemInfo { itemDataId = 7001, num = 5 });
        server.Answer(11011, bought);

        ((RPGManage)Object.FindObjectOfType(typeof(RPGManage))).OpenPage(UIPageName.PointStore, (int)StoreType.PyramidStore);
        const string STORE = CENTER + "UIPointStorePanel(Clone)/Window/";
        TestServer.RunUntil(() => GameObject.Find(STORE + "Table/Panel/Grid") is GameObject g && g.transform.childCount == 2);
        Assert.Equal("120", Text(STORE + "Count"));
        UIPointStoreCell[] cells = Find(STORE + "Table/Panel/Grid").GetComponentsInChildren<UIPointStoreCell>();
        Assert.Equal(new[] { "Guan Yux1", "Upgrade stonex5" }, cells.Select(c => c._name.text));
        GameWorld.RunFrames(1);
        // A frame has run after the list filled before the press starts.
        Assert.True(UICamera.Press(cells[1]._icon.gameObject, true));     // a long press on the icon shows the item's tip
        Assert.NotNull(UILongPressTip._instance);
        UICamera.Press(cells[1]._icon.gameObject, false);
        GameWorld.RunFrames(1);
        Assert.Null(UILongPressTip._instance);

        // Cell 1 is grocery 1, five upgrade stones for 40 points.
        Assert.True(UICamera.Click(cells[1]._btnPurchase));
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UIAwardPanel(Clone)") != null);
        PointStoreGroceryPurchaseRequest buy = server.Request<PointStoreGroceryPurchaseRequest>(11011);
        Assert.Equal((StoreType.PyramidStore, 1), (buy.st, buy.groceryId));
        Assert.Equal(5, Game.getGame()._playerInfo.GetItemCount(7001));
        const string AWARD = CENTER + "UIAwardPanel(Clone)/Window/";
        Assert.Equal(Language.Get("兑换成功"), Text(AWARD + "Title"));
        Assert.Equal("x5", Text(AWARD + "Items/Item1/Name"));
        // The drop holds one item, so only Item1 is shown.
        Assert.False(Find(AWARD + "Items").transform.Find("Item2").gameObject.activeSelf);
        GameWorld.RunFrames(1);
        Assert.True(UICamera.Press(Find(AWARD + "Items/Item1"), true));     // held, the reward shows its tip
        Assert.NotNull(UILongPressTip._instance);
        UICamera.Press(Find(AWARD + "Items/Item1"), false);

        Click(AWARD + "BtnOk");
        GameWorld.RunFrames(15);
        Assert.Null(GameObject.Find(CENTER + "UIAwardPanel(Clone)"));
        // The shared reward manager no longer counts the pop-up as showing.
        Assert.False(UIAwardManage.IsShowing());

        // "get more" opens the pyramid point's item page (Config.pyramidImteId) with its way
        Click(STORE + "BtnGetWay");
        GameWorld.RunFrames(10);
        Assert.Equal(("Pyramid point", "Invite friends with your pyramid code"), (Text(CENTER + "UIItemInfoPanel(Clone)/Window/Title"), Text(CENTER + "UIItemInfoPanel(Clone)/Window/Tips")));
        NoExceptions();
    }

    // the first-charge boxes (23001, sorted by the money they need) on the HUD's panel; a box the charge reaches is
    // taken (23002): the general joins the player, is shown, and the box then reads "taken"; one not reached stays grey
    [Fact]
    public void FirstChargePanelShowsProgressAndTakesTheReachedBox()
    {
        using TestServer server = EnterCity();
        ActivityFirstChargeCheckResponse init = new ActivityFirstChargeCheckResponse { messageResponse = new MessageResponse(), chargeTotal = 60 };
        // The boxes arrive unsorted. Sorted by needMoney, the 60 box (101, Zhao Yun) is Small and
        // the 300 box (102) is Big.
        init.chargeInfos.Add(new ActivityFirstChargeInfo { generalId = 102, needMoney = 300 });
        init.chargeInfos.Add(new ActivityFirstChargeInfo { generalId = 101, needMoney = 60 });
        Push(CMD.ACTIVITY_FIRST_CHARGE_INIT, init);
        server.Answer((int)CMD.ACTIVITY_FIRST_CHARGE_GET, new ActivityFirstChargeGetResponse
        {
            messageResponse = new MessageResponse(), officerInfo = new OfficerInfo { officerId = 55, dataId = 101, level = 1 }
        });

        Click(HUD + "BtnFirstCharge");
        GameWorld.RunFrames(1);
        const string PANEL = CENTER + "UI_First_Charge_Panel(Clone)/Window/";
        // The 60 charged is shown against each box's need: 60/60 and 60/300.
        Assert.Equal(("60/60", "60/300"), (Text(PANEL + "Small/Count"), Text(PANEL + "Big/Count")));
        Assert.Equal(Language.Get("{0}领取进度", "Zhao Yun"), Text(PANEL + "Small/Name"));
        // A reached box has a white button label; one not reached is grey.
        Assert.Equal(Color.white, Find(PANEL + "Small/BtnGet/Label").GetComponent<UILabel>().color);
        Assert.Equal(Color.gray, Find(PANEL + "Big/BtnGet/Label").GetComponent<UILabel>().color);

        Click(PANEL + "Small/BtnGet");
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UICardShowPanel(Clone)") != null);
        Assert.Equal(101, server.Request<ActivityFirstChargeGetRequest>((int)CMD.ACTIVITY_FIRST_CHARGE_GET).generalId);
        Assert.Equal(Language.Get("获得") + "Zhao Yun", Text(CENTER + "UICardShowPanel(Clone)/Title"));
        Assert.Contains(Game.getGame()._playerInfo._generalList, g => g._gID == 55 && g._baseGeneralID == 101);
        // The 300 box is still open, so first charge is not finished.
        Assert.False(Game.getGame()._playerInfo._activityInfo.isFirstChargeFinish());

        Click(CENTER + "UICardShowPanel(Clone)/BtnClose");
        GameWorld.RunFrames(1);
        Assert.Equal(Language.Get("已领取"), Text(PANEL + "Small/BtnGet/Label"));
        // A taken box's button turns grey too.
        Assert.Equal(Color.gray, Find(PANEL + "Small/BtnGet/Label").GetComponent<UILabel>().color);
        NoExceptions();
    }

    // recharge from the first-charge panel: the VIP page's recharge tab lists the products in the server's
    // order (21005, 21008); buying one gets a transaction id (21002) and goes to the SDK; with the payment set paid by
    // this test, the server's "transaction done" push (21003) refreshes the player and the first-charge boxes (23001),
    // and closing the page shows the new progress
    [Fact]
    public void RechargeFromFirstChargePanelPaysAndRefreshesTheBoxes()
    {
        using TestServer server = EnterCity();
        ActivityFirstChargeCheckResponse before = new ActivityFirstChargeCheckResponse { messageResponse = new MessageResponse(), chargeTotal = 0 };
        before.chargeInfos.Add(new ActivityFirstChargeInfo { generalId = 101, needMoney = 60 });
        before.chargeInfos.Add(new ActivityFirstChargeInfo { generalId = 102, needMoney = 300 });
        Push(CMD.ACTIVITY_FIRST_CHARGE_INIT, before);
        IAPVirginListResponse virgins = new IAPVirginListResponse { messageResponse = new MessageResponse() };
        // 25002 has not been bought yet.
        virgins.virgins.Add(25002);
        server.Answer((int)CMD.IAP_VIRGIN_LIST, virgins);
        CheckIapItemOrderResponse order = new CheckIapItemOrderResponse { messageResponse = new MessageResponse() };
        order.iapItemInfo.Add(new IapItemInfo { id = 25001, order = 2 });
        // 25002 has order 1, so the 60 diamonds cell comes before the month card.
        order.iapItemInfo.Add(new IapItemInfo { id = 25002, order = 1 });
        server.Answer((int)CMD.IAP_ITEM_ORDER, order);
        server.Answer((int)CMD.IAP_SDK_GET_TRANSACTION_ID, new SDKVerifyResponse { messageResponse = new MessageResponse(), itemMsg = "diamond_60", transactionId = 9001 });
        ActivityFirstChargeCheckResponse after = new ActivityFirstChargeCheckResponse { messageResponse = new MessageResponse(), chargeTotal = 60 };
        after.chargeInfos.Add(new ActivityFirstChargeInfo { generalId = 101, needMoney = 60 });
        after.chargeInfos.Add(new ActivityFirstChargeInfo { generalId = 102, needMoney = 300 });
        // The answer to the 23001 request sent after the payment, now with 60 charged.
        server.Answer((int)CMD.ACTIVITY_FIRST_CHARGE_INIT, after);

        Click(HUD + "BtnFirstCharge");
        GameWorld.RunFrames(1);
        const string FIRST = CENTER + "UI_First_Charge_Panel(Clone)/Window/";
        Assert.Equal("0/60", Text(FIRST + "Small/Count"));
        Click(FIRST + "BtnCharge");
        const string VIP = CENTER + "UIVIPPanel(Clone)/Window/";
        TestServer.RunUntil(() => GameObject.Find(VIP + "IapTable/Panel/Grid") is GameObject g && g.GetComponentsInChildren<UIVIPCell>().Length == 2);
        Assert.Equal(Language.Get("充值"), Text(VIP + "Title"));
        UIVIPCell[] cells = Find(VIP + "IapTable/Panel/Grid").GetComponentsInChildren<UIVIPCell>();
        Assert.Equal(new[] { "60 diamonds", "Month card" }, cells.Select(c => c._label.text));
        Assert.Equal((Language.Get("另赠送{0}钻石", 6), Language.Get("{0}元", 6)), (cells[0]._describe.text, cells[0]._price.text));

        // The flag is static; it is reset in finally so later tests get the unpaid answer again
        // even if this block fails.
        ChannelSDKAnswer.TestPaymentSucceeds = true;
        try
        {
            Assert.True(UICamera.Click(cells[0].gameObject));
            GameWorld.RunFrames(1);
            Click(CENTER + "WSMessageBoxPrefab(Clone)/Content/Btn1");     // "buy the item?" yes
            TestServer.RunUntil(() => server.RequestCmds().Contains((int)CMD.IAP_SDK_GET_TRANSACTION_ID));
            GameWorld.RunFrames(5);
        }
        finally
        {
            ChannelSDKAnswer.TestPaymentSucceeds = false;
        }
        Assert.Equal("diamond_60", server.Request<SDKVerifyRequest>((int)CMD.IAP_SDK_GET_TRANSACTION_ID).itemMsg);
        Assert.Null(Object.FindObjectOfType(typeof(WSMessageBox)));      // paid: no "payment failed"

        // Status 0 with the transaction id 21002 gave; coin 60 and crash 6 match the cell's 6
        // extra diamonds and price of 6.
        Push(CMD.IAP_SDK_TRANSACTION_CHECK, new SDKVerifyCheckResponse { returnStatus = 0, transactionId = 9001, itemMsg = "diamond_60", coin = 60, crash = 6 });
        TestServer.RunUntil(() => Game.getGame()._playerInfo._activityInfo._myChargeMoney == 60);
        Assert.Equal(Language.Get("交易成功"), ((WSMessageBox)Object.FindObjectOfType(typeof(WSMessageBox)))._lbTitle.text);
        Assert.Contains((int)CMD.CMD_GET_PLAYER_INFO, server.RequestCmds());
        // The unbought list is asked for twice: when the page opens and again after the payment.
        Assert.Equal(2, server.RequestCmds().Count(c => c == (int)CMD.IAP_VIRGIN_LIST));

        Click(VIP + "BtnClose");
        GameWorld.RunFrames(15);
        Assert.Null(GameObject.Find(CENTER + "UIVIPPanel(Clone)"));
        // Back on the first-charge panel, the Small box reads the refreshed total of 60.
        Assert.Equal("60/60", Text(FIRST + "Small/Count"));
        NoExceptions();
    }
}
