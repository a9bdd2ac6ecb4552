/*
 * Drives the game's activity screens end to end against a local TestServer, using the city helpers
 * imported from ShopActivityTests. Each test first registers a canned answer for every command the
 * screen will send, then clicks through HUD and panel paths. It waits with TestServer.RunUntil for
 * a server round trip, or with GameWorld.RunFrames for a purely local redraw. Finally it checks
 * labels, sprites, the player's diamonds and bag, and the requests the server recorded. Answers
 * have to be in place before the click that sends their command, and a replaced answer is cleared
 * first.
 */
using System.Linq;
using ixteTro;
using UnityEngine;
using Xunit;
using static ShopActivityTests;

// Limited gift packs, the seven-day carnival, the activity centre, the online reward and titles, each
// opened from the city the way the game opens it (ShopActivityTests' city), answered by a TestServer on 127.0.0.1
public class ActivityTests
{
    // ms from now (the game's clock, Game.getTimeTag) to an activity's end: 2 days 3 hours 4 minutes and a margin
    private static long EndIn2Days()
    {
        // Worked out: (2*24+3) = 51 hours, 51*60+4 = 3064 minutes, 3064*60+30 = 183870 seconds, so
        // 183,870,000 ms. The extra 30 s keep the label at 4 minutes while the panel opens, which
        // the Time assert depends on.
        return Game.getGame().getTimeTag() + ((((2 * 24) + 3) * 60 + 4) * 60 + 30) * 1000L;
    }

    /// <summary>
    /// Every canned answer in this class carries this value as its messageResponse.
    /// </summary>
    private static MessageResponse Ok() => CityTests.Ok();

    // the reward list's VIP gift button opens the packs (23011), centred on the player's own VIP; the own pack is bought
    // (confirm, 23012: diamonds, items, reward pop-up, "bought"); the right arrow moves to a higher VIP's pack, whose
    // purchase is refused for the VIP level and offers the recharge page
    [Fact]
    public void VipGiftBuysTheOwnVipPackAndSendsAHigherOneToRecharge()
    {
        using TestServer server = EnterCity(diamond: 500, vip: 1);
        // The answer sends only the new price, 100. The old price of 200 that the cell asserts
        // later is not part of it.
        ShowVipLimitActivityResponse init = new ShowVipLimitActivityResponse { messageResponse = Ok(), endTime = EndIn2Days() };
        // The vl of 1 matches the player's vip: 1, which makes this the pack the panel centres on
        // and the one that can be bought.
        VipLimitActivityAwardInfo own = new VipLimitActivityAwardInfo { vl = 1, num = 1, price = 100, _awardType = ActivityAwardType.AwardNormal };
        own.itemInfos.Add(new ActivityItemInfo { itemId = 7001, count = 2 });
        // A VIP 3 pack with two items and ChooseOne. It is above the player's VIP, so its Buy
        // later takes the recharge path and sends nothing.
        VipLimitActivityAwardInfo high = new VipLimitActivityAwardInfo { vl = 3, num = 1, price = 300, _awardType = ActivityAwardType.ChooseOne };
        high.itemInfos.Add(new ActivityItemInfo { itemId = 3101, count = 1 });
        high.itemInfos.Add(new ActivityItemInfo { itemId = 3102, count = 1 });
        init.awards.Add(own);
        init.awards.Add(high);
        // Registered before any click, because opening the panel sends this command and its answer
        // fills the panel.
        server.Answer((int)CMD.ACTIVITY_VIP_GIFT_INIT, init);
        // The drop adds 2 of item 7001, which is how GetItemCount(7001) reaches 2 after the
        // purchase.
        BuyVipLimitActivityResponse bought = new BuyVipLimitActivityResponse { messageResponse = Ok(), vl = 1, dropResult = new DropResult() };
        bought.dropResult.itemInfos.Add(new ItemInfo { itemDataId = 7001, num = 2 });
        server.Answer((int)CMD.ACTIVITY_VIP_GIFT_BUY, bought);

        Click(HUD + "BtnReward");
        Click(HUD + "RewardList/BtnVipGift");
        const string PANEL = CENTER + "UI_Activity_Vip_Gift(Clone)/Window/";
        // The Time label stays empty until the init answer has been handled, so a filled label
        // shows the panel is ready.
        TestServer.RunUntil(() => GameObject.Find(PANEL + "Time") is GameObject t && t.GetComponent<UILabel>().text != "");
        UIActivityVipGift panel = Find(CENTER + "UI_Activity_Vip_Gift(Clone)").GetComponent<UIActivityVipGift>();
        UIActivityVipGiftCell[] cells = Find(PANEL + "Table/Panel/Grid").GetComponentsInChildren<UIActivityVipGiftCell>();
        // The own pack has one item, so its first head carries the item's name with the count
        // appended.
        Assert.Equal(("200", "100", "Upgrade stonex2"), (cells[0]._labelPriceOld.text, cells[0]._labelPriceNew.text, cells[0]._headList[0]._name.text));
        // A single item hides the second head. The choose marker is hidden for AwardNormal and
        // shown for the ChooseOne pack.
        Assert.Equal((false, false, true), (cells[0]._headList[1].gameObject.activeSelf, cells[0]._objChoose.activeSelf, cells[1]._objChoose.activeSelf));
        Assert.Equal(Language.Get("{0}天{1}小时{2}分钟", "2", "3", "4"), Text(PANEL + "Time"));
        Assert.Equal(Language.Get("{0}专属大礼包", "VIP1"), Text(PANEL + "VipTitle"));
        // VIP 1 is the lowest pack in the answer, so there is nothing to the left; VIP 3 exists,
        // so the right arrow shows.
        Assert.Equal((false, true), (panel._btnLeft.activeSelf, panel._btnRight.activeSelf));

        Click(PANEL + "BtnBuy");
        // One frame lets the message box appear before its text is read.
        GameWorld.RunFrames(1);
        Assert.Equal(Language.Get("是否花费{0}钻石购买礼包?", "100"), Text(CENTER + "WSMessageBoxPrefab(Clone)/Content/Msg"));
        Click(CENTER + "WSMessageBoxPrefab(Clone)/Content/BtnCenter");
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UIAwardPanel(Clone)") != null);
        Assert.Equal(1, server.Request<BuyVipLimitActivityRequest>((int)CMD.ACTIVITY_VIP_GIFT_BUY).vl);
        // 500 - 100 = 400 diamonds, and the bag now holds the 2 upgrade stones from the drop.
        Assert.Equal((400L, 2), ((long)Game.getGame()._playerInfo._diamond, Game.getGame()._playerInfo.GetItemCount(7001)));
        Assert.Equal(Language.Get("VIP限时礼包"), Text(CENTER + "UIAwardPanel(Clone)/Window/Title"));
        Assert.Equal(Language.Get("已购买"), Text(PANEL + "BtnBuy/Label"));

        Click(PANEL + "BtnRight");
        Assert.Equal(Language.Get("{0}专属大礼包", "VIP3"), Text(PANEL + "VipTitle"));
        // VIP 3 is the last pack, so the arrows flip: left shown, right hidden.
        Assert.Equal((true, false), (panel._btnLeft.activeSelf, panel._btnRight.activeSelf));
        Click(PANEL + "BtnBuy");
        GameWorld.RunFrames(1);
        Assert.Equal(Language.Get("VIP等级不足,是否前往充值提升VIP等级？"), Text(CENTER + "WSMessageBoxPrefab(Clone)/Content/Msg"));
        Click(CENTER + "WSMessageBoxPrefab(Clone)/Content/BtnCenter");
        GameWorld.RunUntil(() => GameObject.Find(CENTER + "UIVIPPanel(Clone)") != null, 30);
        // Only the first purchase reached the server, which proves the refused VIP 3 buy sent no
        // 23012.
        Assert.Single(server.RequestCmds(), c => c == (int)CMD.ACTIVITY_VIP_GIFT_BUY);
        NoExceptions();
    }
    // the reward list's gift button opens the limited-time packs (23009), centred on the first one not sold out; a
    // choose-one pack asks for a choice (none chosen: refused), then buys the chosen item (23010) and shows it
    [Fact]
    public void GiftChooseOnePackBuysTheChosenItem()
    {
        using TestServer server = EnterCity(diamond: 500);
        // 3595 s is 59 min 55 s. The seconds can tick before the label is read, so only the
        // "00:59:" prefix is checked.
        ShowLimitActivityResponse init = new ShowLimitActivityResponse { messageResponse = Ok(), endTime = Game.getGame().getTimeTag() + 3595 * 1000L };
        // buyNum equals num, so this pack is sold out, and the panel centres on the second one
        // instead.
        LimitActivityAwardInfo soldOut = new LimitActivityAwardInfo { id = 1, num = 1, buyNum = 1, price = 50, _awardType = ActivityAwardType.AwardNormal };
        soldOut.itemInfos.Add(new ActivityItemInfo { itemId = 7001, count = 5 });
        LimitActivityAwardInfo choose = new LimitActivityAwardInfo { id = 2, num = 1, price = 120, _awardType = ActivityAwardType.ChooseOne };
        choose.itemInfos.Add(new ActivityItemInfo { itemId = 3101, count = 1 });
        choose.itemInfos.Add(new ActivityItemInfo { itemId = 3102, count = 1 });
        init.awards.Add(soldOut);
        init.awards.Add(choose);
        server.Answer((int)CMD.ACTIVITY_GIFT_INIT, init);
        BuyLimitActivityResponse bought = new BuyLimitActivityResponse { messageResponse = Ok(), id = 2, dropResult = new DropResult() };
        bought.dropResult.itemInfos.Add(new ItemInfo { itemDataId = 3102, num = 1 });
        server.Answer((int)CMD.ACTIVITY_GIFT_BUY, bought);

        Click(HUD + "BtnReward");
        Click(HUD + "RewardList/BtnGift");
        const string PANEL = CENTER + "UI_Activity_Gift(Clone)/Window/";
        TestServer.RunUntil(() => GameObject.Find(PANEL + "Time") is GameObject t && t.GetComponent<UILabel>().text != "");
        Assert.StartsWith(Language.Get("剩余时间:{0}", "00:59:"), Text(PANEL + "Time"));
        // The centred pack has num 1 and no buyNum yet, so it shows 1 of 1 left.
        Assert.Equal(Language.Get("剩余购买次数:{0}", "1/1"), Text(PANEL + "Count"));
        UIActivityGiftCell[] cells = Find(PANEL + "Table/Panel/Grid").GetComponentsInChildren<UIActivityGiftCell>();
        // cells[1] is the choose-one pack: its price, the count of its second item, and a visible
        // choose marker.
        Assert.Equal(("120", "1", true), (cells[1]._labelPrice.text, cells[1]._headList[1]._labelCount.text, cells[1]._objChoose.activeSelf));

        Click(PANEL + "BtnBuy");
        const string SELECT = CENTER + "UI_Award_Select_Panel(Clone)/Window/";
        Assert.Equal(("Zhao Yunx1", "Guan Yux1"), (Text(SELECT + "Cells/Cell1/Name"), Text(SELECT + "Cells/Cell2/Name")));
        // The pack lists two items, so the select panel builds exactly two cells.
        Assert.Null(GameObject.Find(SELECT + "Cells/Cell3"));
        Click(SELECT + "BtnConfirm");
        // Confirming with nothing selected only raises a message dialog and sends no request.
        Assert.Equal(Language.Get("请先选择奖励"), ((WSMessageDlg)Object.FindObjectOfType(typeof(WSMessageDlg)))._lbMsg.text);
        // Cell2 is item 3102, the id the request must carry as selectItemId.
        Click(SELECT + "Cells/Cell2");
        Click(SELECT + "BtnConfirm");
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UIAwardPanel(Clone)") != null);
        BuyLimitActivityRequest buy = server.Request<BuyLimitActivityRequest>((int)CMD.ACTIVITY_GIFT_BUY);
        Assert.Equal((2, 3102), (buy.id, buy.selectItemId));
        // 500 - 120 = 380 diamonds.
        Assert.Equal(380L, (long)Game.getGame()._playerInfo._diamond);
        Assert.Equal(Language.Get("限时礼包"), Text(CENTER + "UIAwardPanel(Clone)/Window/Title"));
        // The single purchase of a num 1 pack leaves 0 of 1.
        Assert.Equal(Language.Get("剩余购买次数:{0}", "0/1"), Text(PANEL + "Count"));
        // A successful buy also closes the select panel.
        Assert.Null(GameObject.Find(CENTER + "UI_Award_Select_Panel(Clone)"));
        NoExceptions();
    }
    // the player's titles (the login's 24001 answer, handed to InitAllData as LoadPlayerInfo does); a title the server
    // grants (push 24004) is had and new and shows the "new title" toast, which fades away; a replaced one (24005) is lost.
    // The head icon opens the title list (the head's "new" mark goes); the new title, chosen on its tab, is put on (24002)
    // and shows as the one worn when the list opens again; "cancel" closes the list
    [Fact]
    public void NewTitlePushShowsTheToastAReplacedTitleIsLostAndTheHeadPutsATitleOn()
    {
        using TestServer server = EnterCity();
        CPlayerTitleMG titles = Game.getGame()._playerInfo._playerTitleMG;
        // Passes the owned title ids the way the login answer would, so only 33001 is owned at the
        // start.
        titles.InitAllData(new System.Collections.Generic.List<int> { 33001 });
        Assert.Equal((true, false), (titles.IsHave(33001), titles.IsHave(33002)));

        Push(CMD.TITLE_NEW, new TitleNewResponse { titleId = 33002 });
        // The toast formats the granted title's name from its id.
        Assert.Equal(Language.Get("获得新的称号:{0}", "Tiger General"), Text(CENTER + "UITitleUp(Clone)/Label"));
        Assert.True(titles.IsHave(33002) && titles._bIsNew);
        // The granted title heads the TIAN_TI list and carries its own new flag alongside the
        // manager-wide one.
        Assert.True(titles.GetTitleList(WSTitleType.TIAN_TI)[0]._isNew);

        Push(CMD.TITLE_REPLACE, new TitleReplaceResponse { oldTitle = 33001 });
        Assert.False(titles.IsHave(33001));
        // The toast goes away by itself; the test waits rather than closing it.
        GameWorld.RunUntil(() => GameObject.Find(CENTER + "UITitleUp(Clone)") == null, 200);

        // The change answer is registered before the list opens, so the confirm click below gets
        // it.
        server.Answer((int)CMD.TITLE_CHANGE, new TitleChangeResponse { messageResponse = Ok(), titleId = 33002 });
        const string LIST = CENTER + "UITitlePanel(Clone)/Window/";
        Click(HUD + "Head/Icon");
        // Ten frames let the title panel build and clear the new marks.
        GameWorld.RunFrames(10);
        // Opening the list clears both the manager's new flag and the head icon's effect.
        Assert.False(titles._bIsNew || Object.FindObjectOfType<UIHeadManage>()._effect.activeSelf);
        Click(LIST + "Table/Panel/Grid/UI_Title_Cell(Clone)");      // the lost title greys the confirm, which takes no click
        Assert.False(UICamera.Click(Find(LIST + "BtnConfirm")));
        // The granted title sits on the TIAN_TI tab, so the tab is switched before its cell is
        // picked.
        Click(LIST + "BtnTianTi");
        GameWorld.RunFrames(1);
        Click(LIST + "Table/Panel/Grid/UI_Title_Cell(Clone)");
        // An owned title that is not worn offers the wear label on the confirm button.
        Assert.Equal(Language.Get("佩戴"), Text(LIST + "BtnConfirm/Label"));
        Click(LIST + "BtnConfirm");
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UITitlePanel(Clone)") == null);
        // Both the request and the manager's current title hold 33002 after the answer.
        Assert.Equal((33002, 33002), (server.Request<TitleChangeRequest>((int)CMD.TITLE_CHANGE).titleId, titles._curTitleID));
        Click(HUD + "Head/Icon");
        GameWorld.RunFrames(10);
        // With the worn title selected again, the button offers to take it off, formatted with an
        // empty argument.
        Assert.Equal(Language.Get("卸下{0}", string.Empty), Text(LIST + "BtnConfirm/Label"));
        Click(LIST + "BtnCancel");
        // The cancel closes the list without sending anything.
        GameWorld.RunUntil(() => GameObject.Find(CENTER + "UITitlePanel(Clone)") == null, 30);
        NoExceptions();
    }
    // the HUD's seven-day button opens the carnival (23013) on the server's current day, with the daily ad the first
    // time that day; an earlier day with its reward not taken is marked, a later one is grey; the current day's login
    // reward (p_open_seven's drop) is taken (23014): the chip joins the bag, the reward pop-up shows, the button reads "taken"
    [Fact]
    public void SevenDayCarnivalTakesTheCurrentDaysLoginReward()
    {
        using TestServer server = EnterCity();
        // curDay 2 makes day 2 the current one. Days 1 and 3 then exercise the earlier and later
        // styles.
        ActivitySevenInitResponse init = new ActivitySevenInitResponse { messageResponse = Ok(), curDay = 2 };
        for (int day = 1; day <= 3; day++)
        {
            // Every day gets halfLeftNum 10 and no missions, so only the login reward path is
            // exercised here.
            init.dayInfos.Add(new ActivitySevenDayInfo { day = day, halfLeftNum = 10 });
        }
        server.Answer((int)CMD.ACTIVITY_SEVEN_INIT, init);
        ActivitySevenDayAwardResponse taken = new ActivitySevenDayAwardResponse { messageResponse = Ok(), day = 2, dropResult = new DropResult() };
        taken.dropResult.itemInfos.Add(new ItemInfo { itemDataId = 4101, num = 1 });
        // The drop puts one 4101 chip in the bag, which is the count checked after the take.
        server.Answer((int)CMD.ACTIVITY_SEVEN_DAY_AWARD, taken);

        Click(HUD + "Activity/BtnSeven");
        const string PANEL = CENTER + "UI_Activity_Seven(Clone)/Window/";
        const string AWARD = PANEL + "Right/UI_Activity_Seven_Day_Award(Clone)/";
        // The award page's button exists only after the init answer, so waiting on it waits for
        // the round trip.
        TestServer.RunUntil(() => GameObject.Find(AWARD + "BtnGet") != null);
        // The daily ad opens over the carnival on the first visit of the day and must be closed
        // before the days can be checked.
        Click(CENTER + "UI_Activity_Seven_Ad(Clone)/BtnClose");
        Assert.True(Find(PANEL + "Days/Day2/Cover").activeSelf);
        Assert.True(Find(PANEL + "Days/Day1/UpdateState").activeSelf);
        // A day after curDay is drawn with a gray label.
        Assert.Equal(Color.gray, Find(PANEL + "Days/Day3/Label").GetComponent<UILabel>().color);
        Assert.Equal(("Stages day 2", "Arena day 2"), (Text(PANEL + "Funcs/BtnMissionOne/Label"), Text(PANEL + "Funcs/BtnMissionTwo/Label")));
        // The sprite name shows the untaken state of the current day's reward.
        Assert.Equal(("sp_renwuwancheng", "Zhao Yun chipx1"), (Find(AWARD + "BtnGet").GetComponent<UISprite>().spriteName, Text(AWARD + "Heads/Head1/Name")));

        Click(AWARD + "BtnGet");
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UIAwardPanel(Clone)") != null);
        Assert.Equal(2, server.Request<ActivitySevenDayAwardRequest>((int)CMD.ACTIVITY_SEVEN_DAY_AWARD).day);
        Assert.Equal(Language.Get("每日福利"), Text(CENTER + "UIAwardPanel(Clone)/Window/Title"));
        Assert.Equal(1, Game.getGame()._playerInfo.GetItemCount(4101));
        // After the take the same button switches to the taken sprite.
        Assert.Equal("sp_renwuwancheng2", Find(AWARD + "BtnGet").GetComponent<UISprite>().spriteName);
        GameWorld.RunFrames(12);
        // The ad closed at the start is gone within these frames.
        Assert.Null(GameObject.Find(CENTER + "UI_Activity_Seven_Ad(Clone)"));
        NoExceptions();
    }
    // the HUD's activity button opens the activity centre (23003): the activities in p_activity_client's order, the
    // first one's page (its prefab from the config) with the awards not taken; a level award the player reaches is taken
    // (23005) and leaves the list, one above his level stays grey; another activity's page shows the charge still needed
    [Fact]
    public void ActivityCentreTakesAReachedLevelAwardAndShowsTheChargeStillNeeded()
    {
        using TestServer server = EnterCity(level: 20);
        // The charge activity is added first, but the page list follows the client config's order,
        // so it shows second.
        ActivityAllResponse all = new ActivityAllResponse { messageResponse = Ok() };
        // myCondition 60 against needCondition 100 leaves 100 - 60 = 40 to charge, the figure the
        // charge page shows at the end.
        ActivityNormalInfo charge = new ActivityNormalInfo { id = 502, dataId = 33002, myCondition = 60 };
        charge.awardInfos.Add(new ActivityNormalAwardInfo { conditionId = 1, needCondition = 100 });
        charge.awardInfos[0].itemInfos.Add(new ActivityItemInfo { itemId = 7001, count = 1 });
        ActivityNormalInfo level = new ActivityNormalInfo { id = 501, dataId = 33001 };
        // Level 10 is within the player's level 20, so this row can be taken; the level 30 row
        // below cannot.
        level.awardInfos.Add(new ActivityNormalAwardInfo { conditionId = 1, needCondition = 10 });
        level.awardInfos[0].itemInfos.Add(new ActivityItemInfo { itemId = 7001, count = 3 });
        level.awardInfos.Add(new ActivityNormalAwardInfo { conditionId = 2, needCondition = 30 });
        level.awardInfos[1].itemInfos.Add(new ActivityItemInfo { itemId = 1001, count = 100 });
        all.normalInfos.Add(charge);
        all.normalInfos.Add(level);
        server.Answer((int)CMD.ACTIVITY_CHECK, all);
        ActivityNormalGetResponse got = new ActivityNormalGetResponse { messageResponse = Ok(), id = 501, conditionId = 1, dropResult = new DropResult() };
        got.dropResult.itemInfos.Add(new ItemInfo { itemDataId = 7001, num = 3 });
        server.Answer((int)CMD.ACTIVITY_NORMAL_GET, got);

        Click(HUD + "Activity/BtnActivity");
        const string PANEL = CENTER + "UI_Activity_Panel(Clone)/Window/";
        const string RIGHT = PANEL + "Right/UI_Activity_Right_Normal(Clone)/";
        // The right page's Title only exists once the check answer has built the centre.
        TestServer.RunUntil(() => GameObject.Find(RIGHT + "Title") != null);
        UIActivityCell[] activities = Find(PANEL + "Table/Panel/Grid").GetComponentsInChildren<UIActivityCell>();
        Assert.Equal(new[] { "Level rewards", "Charge rewards" }, activities.Select(c => c._labelTitle.text));
        // The selected activity uses the sp_huodongbg2 background, and the others use
        // sp_huodongbg.
        Assert.Equal(("sp_huodongbg2", "sp_huodongbg"), (activities[0]._bg.spriteName, activities[1]._bg.spriteName));
        Assert.Equal("Level rewards", Text(RIGHT + "Title"));
        UIActivityItemCell[] rows = Find(RIGHT + "Table/Panel/Grid").GetComponentsInChildren<UIActivityItemCell>();
        Assert.Equal(new[] { Language.Get("君主等级达到{0}级可领取", 10), Language.Get("君主等级达到{0}级可领取", 30) }, rows.Select(r => r._labelTitle.text));
        // White marks a takeable row, and gray marks one the player has not reached.
        Assert.Equal((Color.white, Color.gray), (rows[0]._labelBtn.color, rows[1]._labelBtn.color));
        // The row's first item shows the award's count of 3 from the answer.
        Assert.Equal("3", rows[0]._itemList[0]._count.text);

        Assert.True(UICamera.Click(rows[0]._btn));
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UIAwardPanel(Clone)") != null);
        // The request names the activity id and the condition taken.
        ActivityNormalGetRequest get = server.Request<ActivityNormalGetRequest>((int)CMD.ACTIVITY_NORMAL_GET);
        Assert.Equal((501, 1), (get.id, get.conditionId));
        Assert.Equal(Language.Get("领取奖励"), Text(CENTER + "UIAwardPanel(Clone)/Window/Title"));
        // The drop adds 3 of item 7001 to a bag that had none.
        Assert.Equal(3, Game.getGame()._playerInfo.GetItemCount(7001));
        GameWorld.RunFrames(1);
        // The grid is rebuilt after a frame, so the rows are fetched again; the taken level 10 row
        // is gone.
        rows = Find(RIGHT + "Table/Panel/Grid").GetComponentsInChildren<UIActivityItemCell>();
        Assert.Equal(new[] { Language.Get("君主等级达到{0}级可领取", 30) }, rows.Select(r => r._labelTitle.text));

        // The left list is not rebuilt by the take, so the earlier activities array still points
        // at live cells.
        Assert.True(UICamera.Click(activities[1].gameObject));
        GameWorld.RunFrames(1);
        Assert.Equal("Charge rewards", Text(RIGHT + "Title"));
        rows = Find(RIGHT + "Table/Panel/Grid").GetComponentsInChildren<UIActivityItemCell>();
        Assert.Equal(Language.Get("再充值{0}钻石可领取", 40), Assert.Single(rows)._labelTitle.text);
        NoExceptions();
    }
    // the city asks for the online reward (23019): the HUD's chest counts down to the answer's time; held, it shows
    // the reward's drops (p_online's drop); once the time is out a tap takes it (23020): the award pops up, the items join
    // the bag and the chest asks again and counts down to the next reward
    [Fact]
    public void OnlineChestCountsDownShowsItsDropsAndTakesTheRewardForTheNextOne()
    {
        using TestServer server = EnterCity(answers: s => s.Answer((int)CMD.ACTIVITY_ONLINE_CHECK, new ActivityOnlineResponse { messageResponse = Ok(), curId = 1, endTime = Game.getGame().getTimeTag() + 60000 }));
        const string CHEST = HUD + "Activity/Online";
        TestServer.RunUntil(() => GameObject.Find(CHEST) != null);
        UIActivityOnline chest = Find(CHEST).GetComponent<UIActivityOnline>();
        // 60000 ms is 60 s, shown as "01:00". The tip stays hidden while time remains.
        Assert.Equal(("01:00", false), (chest._labelTime.text, chest._tip.activeSelf));

        // Pressing and holding, rather than clicking, shows the drop pop-up under the chest.
        Assert.True(UICamera.Press(chest.gameObject, true));
        const string POP = CHEST + "/UI_Activity_Online_Pop(Clone)/Cells/";
        Assert.Equal(("x100", "x1"), (Text(POP + "Cell1/Count"), Text(POP + "Cell2/Count")));
        // The reward has two drops, so there is no third cell.
        Assert.Null(GameObject.Find(POP + "Cell3"));
        // Releasing the press closes the pop-up by the next frame.
        UICamera.Press(chest.gameObject, false);
        GameWorld.RunFrames(1);
        Assert.Null(GameObject.Find(POP));

        GameWorld.RunUntil(() => chest._tip.activeSelf, 70, 1f);
        // When the time runs out, the label empties, the timer hides and the tip shows.
        Assert.Equal(("", false), (chest._labelTime.text, chest._timeObj.activeSelf));
        ActivityOnlineAwardResponse award = new ActivityOnlineAwardResponse { messageResponse = Ok(), dropResult = new DropResult() };
        award.dropResult.itemInfos.Add(new ItemInfo { itemDataId = 7001, num = 1 });
        server.Answer((int)CMD.ACTIVITY_ONLINE_GET, award);
        // The old check answer is cleared first, so the re-check after the take gets curId 2
        // instead of curId 1.
        server.ClearAnswer((int)CMD.ACTIVITY_ONLINE_CHECK);
        // 600000 ms is 10 minutes, so the chest counts from "10:00" for the next reward.
        server.Answer((int)CMD.ACTIVITY_ONLINE_CHECK, new ActivityOnlineResponse { messageResponse = Ok(), curId = 2, endTime = Game.getGame().getTimeTag() + 600000 });
        Click(CHEST);
        // "10:00" only appears after both the take and the re-check have been answered.
        TestServer.RunUntil(() => chest._labelTime.text == "10:00");
        // The take sends the id of the reward that had been counting down, 1.
        Assert.Equal(1, server.Request<ActivityOnlineAwardRequest>((int)CMD.ACTIVITY_ONLINE_GET).id);
        Assert.Equal(Language.Get("在线豪礼"), Text(CENTER + "UIAwardPanel(Clone)/Window/Title"));
        // The drop put one 7001 in the bag, and the tip hides again while the next reward counts
        // down.
        Assert.Equal((1, false), (Game.getGame()._playerInfo.GetItemCount(7001), chest._tip.activeSelf));
        NoExceptions();
    }
    // the carnival's mission tab (23013's missions of the day, p_seven_achievement) lists the reached ones first; an
    // unreached one takes no click, a reached one is taken (23016) and leaves the list; the half-price tab buys the day's
    // pack after the diamond confirm (23015): the price is paid and the button reads "bought"
    [Fact]
    public void SevenDayMissionTabTakesAReachedMissionAndTheHalfPriceTabBuysThePack()
    {
        using TestServer server = EnterCity(level: 20, diamond: 500);
        // Player level 20 falls between the two missions' levels 10 and 30, so exactly one is
        // reached.
        ActivitySevenInitResponse init = new ActivitySevenInitResponse { messageResponse = Ok(), curDay = 2 };
        for (int day = 1; day <= 3; day++)
        {
            ActivitySevenDayInfo info = new ActivitySevenDayInfo { day = day, halfLeftNum = 10 };
            info.missionOne.Add(new ActivitySevenMissionInfo { id = 41001 });     // level 10: reached
            info.missionOne.Add(new ActivitySevenMissionInfo { id = 41002 });     // level 30, listed first by order: not reached
            init.dayInfos.Add(info);
        }
        server.Answer((int)CMD.ACTIVITY_SEVEN_INIT, init);
        // This answer's drop is empty; the test only checks the request and the list.
        server.Answer((int)CMD.ACTIVITY_SEVEN_ACHIEVEMENT, new ActivitySevenMissionResponse { messageResponse = Ok(), day = 2, id = 41001, dropResult = new DropResult() });
        server.Answer((int)CMD.ACTIVITY_SEVEN_BUY_HALF, new ActivitySevenHalfBuyResponse { messageResponse = Ok(), day = 2, dropResult = new DropResult() });

        Click(HUD + "Activity/BtnSeven");
        const string PANEL = CENTER + "UI_Activity_Seven(Clone)/Window/";
        // Waiting on the login award page means the init answer has been applied.
        TestServer.RunUntil(() => GameObject.Find(PANEL + "Right/UI_Activity_Seven_Day_Award(Clone)") != null);
        Click(CENTER + "UI_Activity_Seven_Ad(Clone)/BtnClose");
        Click(PANEL + "Funcs/BtnMissionOne");
        const string GRID = PANEL + "Right/UI_Activity_Seven_Mission(Clone)/Table/Panel/Grid";
        UIActivitySevenMissionCell[] cells = Find(GRID).GetComponentsInChildren<UIActivitySevenMissionCell>();
        // The reached mission is listed first even though 41002 comes first by order.
        Assert.Equal(new[] { "Reach level 10", "Reach level 30" }, cells.Select(c => c._labelTitle.text));
        // The reached mission's button uses sp_renwuwancheng, and the unreached one uses
        // sp_renwuwancheng4.
        Assert.Equal(new[] { "sp_renwuwancheng", "sp_renwuwancheng4" }, cells.Select(c => c._spBtn.spriteName));
        // The unreached mission is clicked first; the single request checked below proves that
        // click sent nothing.
        Assert.True(UICamera.Click(cells[1]._spBtn.gameObject));
        Assert.True(UICamera.Click(cells[0]._spBtn.gameObject));
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UIAwardPanel(Clone)") != null);
        // The recorded requests are decoded straight from their protobuf bodies, so their number
        // can be checked as well as their content.
        ActivitySevenMissionRequest taken = Assert.Single(server.Requests.Where(r => r.cmd == (int)CMD.ACTIVITY_SEVEN_ACHIEVEMENT).Select(r => ProtoBuf.Serializer.Deserialize<ActivitySevenMissionRequest>(new System.IO.MemoryStream(r.body))));
        Assert.Equal((2, 41001), (taken.day, taken.id));
        GameWorld.RunFrames(1);
        // After a frame the taken mission has left the list, and only the level 30 one remains.
        Assert.Equal("Reach level 30", Assert.Single(Find(GRID).GetComponentsInChildren<UIActivitySevenMissionCell>())._labelTitle.text);

        Click(PANEL + "Funcs/BtnHalf");
        const string HALF = PANEL + "Right/UI_Activity_Seven_Half(Clone)/";
        // The day's half-price pack shows an old price of 100 and a new price of 40 before any
        // buy.
        Assert.Equal(("100", "40", Language.Get("购买")), (Text(HALF + "PriceOld"), Text(HALF + "PriceNew"), Text(HALF + "BtnBuy/Label")));
        Click(HALF + "BtnBuy");
        Assert.Equal(Language.Get("是否花费{0}钻石购买半价礼包?", "40"), Text(CENTER + "WSMessageBoxPrefab(Clone)/Content/Msg"));
        Click(CENTER + "WSMessageBoxPrefab(Clone)/Content/BtnCenter");
        // The label turns to "bought" only after the server's answer, so this wait covers the
        // round trip.
        TestServer.RunUntil(() => Text(HALF + "BtnBuy/Label") == Language.Get("已购买"));
        Assert.Equal(2, server.Request<ActivitySevenHalfBuyRequest>((int)CMD.ACTIVITY_SEVEN_BUY_HALF).day);
        // 500 - 40 = 460 diamonds.
        Assert.Equal(460L, (long)Game.getGame()._playerInfo._diamond);
        NoExceptions();
    }
    // an exchange activity (23003's exchangeInfos, p_activity_client's page) offers each trade with the materials the
    // player holds; one he lacks the materials for is grey and takes no click, the other is exchanged (23018): the
    // materials leave the bag, the reward joins it, and the trade used up leaves the list
    [Fact]
    public void ActivityCentreExchangeTradesMaterialsTheBagHolds()
    {
        using TestServer server = EnterCity(level: 20);
        // Puts 3 of item 7001 in the bag, enough for the first trade (2) but not the second (5).
        Game.getGame()._playerInfo.UpdatePlayerItem(7001, 3);
        ActivityAllResponse all = new ActivityAllResponse { messageResponse = Ok() };
        ActivityExchangeInfo exchange = new ActivityExchangeInfo { id = 601, dataId = 41001 };
        // leftCount 1 lets this trade run once, after which it leaves the list.
        exchange.awardInfos.Add(new ActivityExchangeAwardInfo { conditionId = 1, itemId = 7001, itemCount = 2, targetItemId = 4101, targetItemCount = 1, leftCount = 1 });
        exchange.awardInfos.Add(new ActivityExchangeAwardInfo { conditionId = 2, itemId = 7001, itemCount = 5, targetItemId = 3101, targetItemCount = 1, leftCount = 1 });
        all.exchangeInfos.Add(exchange);
        server.Answer((int)CMD.ACTIVITY_CHECK, all);
        ActivityExchangeGetResponse got = new ActivityExchangeGetResponse { messageResponse = Ok(), id = 601, conditionId = 1, dropResult = new DropResult() };
        got.dropResult.itemInfos.Add(new ItemInfo { itemDataId = 4101, num = 1 });
        server.Answer((int)CMD.ACTIVITY_EXCHANGE_GET, got);

        Click(HUD + "Activity/BtnActivity");
        const string RIGHT = CENTER + "UI_Activity_Panel(Clone)/Window/Right/UI_Activity_Right_Exchange(Clone)/";
        TestServer.RunUntil(() => GameObject.Find(RIGHT + "Title") != null);
        // An activities answer holding only this exchange makes its page the one shown first.
        Assert.Equal("Exchange fair", Text(RIGHT + "Title"));
        UIActivityExchangeCell[] cells = Find(RIGHT + "Table/Panel/Grid").GetComponentsInChildren<UIActivityExchangeCell>();
        // Enough material is drawn with the green colour tag around held/needed; too little shows
        // plain.
        Assert.Equal(new[] { "[00FF00]3/2[-]", "3/5" }, cells.Select(c => c._countMaterial.text));
        Assert.Equal(Language.Get("（可兑换{0}次）", 1), cells[0]._countExchange.text);

        // The trade needing 5 takes no click, and the single request below confirms nothing was
        // sent for it.
        Assert.False(UICamera.Click(cells[1]._btnExchange));
        Assert.True(UICamera.Click(cells[0]._btnExchange));
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UIAwardPanel(Clone)") != null);
        ActivityExchangeGetRequest get = Assert.Single(server.Requests.Where(r => r.cmd == (int)CMD.ACTIVITY_EXCHANGE_GET).Select(r => ProtoBuf.Serializer.Deserialize<ActivityExchangeGetRequest>(new System.IO.MemoryStream(r.body))));
        Assert.Equal((601, 1), (get.id, get.conditionId));
        // 3 - 2 = 1 of item 7001 stays, and the drop adds 1 of 4101.
        Assert.Equal((1, 1), (Game.getGame()._playerInfo.GetItemCount(7001), Game.getGame()._playerInfo.GetItemCount(4101)));
        GameWorld.RunFrames(1);
        // The used-up trade is gone, and the other now counts the 1 remaining against 5.
        Assert.Equal("1/5", Assert.Single(Find(RIGHT + "Table/Panel/Grid").GetComponentsInChildren<UIActivityExchangeCell>())._countMaterial.text);
        NoExceptions();
    }
    // the fund (23003's fundInfo, p_fund) shows two pages; the welfare page counts the buyers and lists the awards not
    // taken, its "me too" button opens the growth fund, which is bought after the diamond confirm (23004: diamonds paid,
    // "bought"); a fund level award the player reaches is taken (23006) and leaves the list, one above his level stays grey
    [Fact]
    public void ActivityCentreWelfareOpensTheGrowthFundWhichIsBoughtAndPaysALevelAward()
    {
        using TestServer server = EnterCity(level: 20, diamond: 500, vip: 2);
        // 42 buyers, shown zero-padded as "00042". They are short of the 50 the welfare row needs,
        // so the row is gray.
        ActivityAllResponse all = new ActivityAllResponse { messageResponse = Ok(), fundInfo = new ActivityFundInfo { buyCount = 42 } };
        // Welfare award 1 is marked finished, which is why only one welfare row is listed.
        all.fundInfo.welfareFinishIds.Add(1);
        server.Answer((int)CMD.ACTIVITY_CHECK, all);
        // The buy answer carries no drop; the diamonds paid and the bought flag come from the
        // client.
        server.Answer((int)CMD.ACTIVITY_BUY_FUND, new BuyFundResponse { messageResponse = Ok() });
        GetFundAwardResponse got = new GetFundAwardResponse { messageResponse = Ok(), condition = 10, dropResult = new DropResult() };
        got.dropResult.itemInfos.Add(new ItemInfo { itemDataId = 4101, num = 1 });
        server.Answer((int)CMD.ACTIVITY_FUND_GET, got);

        Click(HUD + "Activity/BtnActivity");
        const string RIGHT = CENTER + "UI_Activity_Panel(Clone)/Window/Right/";
        const string WELFARE = RIGHT + "UI_Activity_Right_Welfare(Clone)/";
        TestServer.RunUntil(() => GameObject.Find(WELFARE + "Count") != null);
        // The count is shown zero-padded to five digits.
        Assert.Equal(("00042", Language.Get("我也要买")), (Text(WELFARE + "Count"), Text(WELFARE + "BtnBuy/Label")));
        UIActivityItemCell row = Assert.Single(Find(WELFARE + "Table/Panel/Grid").GetComponentsInChildren<UIActivityItemCell>());
        Assert.Equal((Language.Get("购买人数达到{0}可领取", 50), Color.gray), (row._labelTitle.text, row._labelBtn.color));

        // The welfare page's buy button switches the right side to the growth fund page.
        Click(WELFARE + "BtnBuy");
        GameWorld.RunFrames(1);
        const string FUND = RIGHT + "UI_Activity_Right_Fund(Clone)/";
        Assert.Equal((Language.Get("{0}倍返利", 5), "100"), (Text(FUND + "Times"), Text(FUND + "Cost")));
        UIActivityItemCell[] rows = Find(FUND + "Table/Panel/Grid").GetComponentsInChildren<UIActivityItemCell>();
        // With the player at level 20, the first fund row is takeable and the second is gray.
        Assert.Equal((Color.white, Color.gray), (rows[0]._labelBtn.color, rows[1]._labelBtn.color));
        Click(FUND + "BtnBuy");
        GameWorld.RunFrames(1);
        Assert.Equal(Language.Get("是否花费{0}钻石购买成长基金?", "100"), Text(CENTER + "WSMessageBoxPrefab(Clone)/Content/Msg"));
        Click(CENTER + "WSMessageBoxPrefab(Clone)/Content/BtnCenter");
        // The button reads "bought" only after the answer, which covers the round trip.
        TestServer.RunUntil(() => Text(FUND + "BtnBuy/Label") == Language.Get("已购买"));
        // 500 - 100 = 400 diamonds, and the welfare info records the purchase.
        Assert.Equal(400L, (long)Game.getGame()._playerInfo._diamond);
        Assert.True(Game.getGame()._playerInfo._activityInfo._welfareInfo._isBuy);

        // The rows are fetched again after the purchase before the first one is taken.
        rows = Find(FUND + "Table/Panel/Grid").GetComponentsInChildren<UIActivityItemCell>();
        Assert.True(UICamera.Click(rows[0]._btn));
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UIAwardPanel(Clone)") != null);
        // A fund take is identified by its condition, 10, with no activity id.
        Assert.Equal(10, server.Request<GetFundAwardRequest>((int)CMD.ACTIVITY_FUND_GET).condition);
        Assert.Equal(1, Game.getGame()._playerInfo.GetItemCount(4101));
        GameWorld.RunFrames(1);
        // After a frame the taken level 10 row is gone and only the level 30 one remains.
        row = Assert.Single(Find(FUND + "Table/Panel/Grid").GetComponentsInChildren<UIActivityItemCell>());
        Assert.Equal(Language.Get("君主等级达到{0}级可领取", 30), row._labelTitle.text);
        NoExceptions();
    }
    // server-controlled pages (23003's serverControlInfos): the single-charge page lists the awards the server marks
    // takeable first and greys the others; a take (23005) goes to the server-controlled activity and leaves its list; the
    // society-charge page shows its dates in the intro and, its last award taken, says all are taken
    [Fact]
    public void ActivityCentreServerControlledPagesTakeTheAwardsTheServerAllows()
    {
        using TestServer server = EnterCity(level: 20);
        ActivityAllResponse all = new ActivityAllResponse { messageResponse = Ok() };
        ActivityServerControlInfo once = new ActivityServerControlInfo { id = 701, dataId = 44006 };
        // Listed first in the answer but not takeable, so the page places it after the takeable
        // 300 row.
        once.awardInfos.Add(new ActivityServerControlAwardInfo { conditionId = 2, needCondition = 600 });
        once.awardInfos.Add(new ActivityServerControlAwardInfo { conditionId = 1, needCondition = 300, isGetAble = true });
        once.awardInfos[1].itemInfos.Add(new ActivityItemInfo { itemId = 7001, count = 1 });
        ActivityServerControlInfo society = new ActivityServerControlInfo { id = 702, dataId = 44007 };
        society.awardInfos.Add(new ActivityServerControlAwardInfo { conditionId = 1, needCondition = 98, isGetAble = true });
        // The society page is added first, but the centre opens on the single-charge page.
        all.serverControlInfos.Add(society);
        all.serverControlInfos.Add(once);
        server.Answer((int)CMD.ACTIVITY_CHECK, all);
        // The take answer names the server-controlled activity 701, matching the request checked
        // below.
        ActivityNormalGetResponse got = new ActivityNormalGetResponse { messageResponse = Ok(), id = 701, conditionId = 1, dropResult = new DropResult() };
        got.dropResult.itemInfos.Add(new ItemInfo { itemDataId = 7001, num = 1 });
        server.Answer((int)CMD.ACTIVITY_NORMAL_GET, got);

        Click(HUD + "Activity/BtnActivity");
        const string PANEL = CENTER + "UI_Activity_Panel(Clone)/Window/";
        const string ONCE = PANEL + "Right/UI_Activity_Right_Server(Clone)/";
        TestServer.RunUntil(() => GameObject.Find(ONCE + "Title") != null);
        Assert.Equal("Single charge", Text(ONCE + "Title"));
        UIActivityItemCell[] rows = Find(ONCE + "Table/Panel/Grid").GetComponentsInChildren<UIActivityItemCell>();
        Assert.Equal(new[] { Language.Get("单笔充值达到{0}钻石就可领取", "300"), Language.Get("单笔充值达到{0}钻石就可领取", "600") }, rows.Select(r => r._labelTitle.text));
        // The row the server has not marked takeable takes no click.
        Assert.False(UICamera.Click(rows[1]._btn));
        Assert.True(UICamera.Click(rows[0]._btn));
        TestServer.RunUntil(() => GameObject.Find(CENTER + "UIAwardPanel(Clone)") != null);
        // The requests are decoded from their bodies so that a single take can be asserted.
        ActivityNormalGetRequest get = Assert.Single(server.Requests.Where(r => r.cmd == (int)CMD.ACTIVITY_NORMAL_GET).Select(r => ProtoBuf.Serializer.Deserialize<ActivityNormalGetRequest>(new System.IO.MemoryStream(r.body))));
        Assert.Equal((701, 1), (get.id, get.conditionId));
        Assert.Equal(1, Game.getGame()._playerInfo.GetItemCount(7001));
        GameWorld.RunFrames(1);
        Assert.Equal(Language.Get("单笔充值达到{0}钻石就可领取", "600"), Assert.Single(Find(ONCE + "Table/Panel/Grid").GetComponentsInChildren<UIActivityItemCell>())._labelTitle.text);

        // The 701 answer is removed so the society take is answered for activity 702.
        server.ClearAnswer((int)CMD.ACTIVITY_NORMAL_GET);
        server.Answer((int)CMD.ACTIVITY_NORMAL_GET, new ActivityNormalGetResponse { messageResponse = Ok(), id = 702, conditionId = 1, dropResult = new DropResult() });
        // The second entry in the activity list is the society-charge page.
        Assert.True(UICamera.Click(Find(PANEL + "Table/Panel/Grid").GetComponentsInChildren<UIActivityCell>()[1].gameObject));
        GameWorld.RunFrames(1);
        const string SOCIETY = PANEL + "Right/UI_Activity_Right_Society_Charge(Clone)/";
        // Only part of the intro is checked: the formatted date string must appear in it.
        Assert.Contains(Tools.WSTools.GetDateStr(0, true), Text(SOCIETY + "Intro"));
        Assert.True(UICamera.Click(Find(SOCIETY + "Table/Panel/Grid").GetComponentInChildren<UIActivityItemCell>()._btn));
        // Taking the society page's only award swaps the list for the all-taken message.
        TestServer.RunUntil(() => Text(SOCIETY + "Empty") == Language.Get("奖励已经全部领取"));
        // The emptied table is hidden, not just left with no rows.
        Assert.False(Find(SOCIETY).GetComponent<UIActivityRightSocietyCharge>()._table.gameObject.activeSelf);
        NoExceptions();
    }
    // the describe-only pages: the arena race lists its rank awards without a take button, its rule button swaps the
    // list for the ranking (23003's players) and back; the thanks page breaks its intro at [n]; the welcome-back page shows
    // the charge returned and takes it (23017): the diamonds join the player and the button reads "taken", greyed
    [Fact]
    public void ActivityCentreRankRuleThanksAndWelcomeBackPages()
    {
        using TestServer server = EnterCity(level: 20);
        // Welcome-back values: recharge 300 and totalDiamond 900. They end up as the page's two
        // labels.
        ActivityAllResponse all = new ActivityAllResponse { messageResponse = Ok(), welcomeOldInfo = new WelcomeOldInfo { recharge = 300, totalDiamond = 900 } };
        ActivityRankInfo rank = new ActivityRankInfo { id = 801, dataId = 44001 };
        // A range of one rank is shown as the single number, and 2 to 10 as "2-10".
        rank.awardInfos.Add(new ActivityRankAwardInfo { beginRank = 1, endRank = 1 });
        rank.awardInfos.Add(new ActivityRankAwardInfo { beginRank = 2, endRank = 10 });
        rank.players.Add(new ActivityRankPlayer { rank = 1, name = "Cao Cao", serverId = 1 });
        all.rankInfos.Add(rank);
        all.describeInfos.Add(new ActivityDescribeInfo { id = 802, dataId = 44004 });
        server.Answer((int)CMD.ACTIVITY_CHECK, all);
        // The take answer's drop carries 900 diamonds, which is what the diamond assert expects
        // afterwards.
        server.Answer((int)CMD.ACTIVITY_GET_WELCINE_OLD, new GetWelcomeOldResponse { messageResponse = Ok(), dropResult = new DropResult { diamond = 900 } });

        Click(HUD + "Activity/BtnActivity");
        const string PANEL = CENTER + "UI_Activity_Panel(Clone)/Window/";
        const string RANK = PANEL + "Right/UI_Activity_Right_Rank(Clone)/";
        TestServer.RunUntil(() => GameObject.Find(RANK + "Title") != null);
        UIActivityItemCell[] rows = Find(RANK + "Table/Panel/Grid").GetComponentsInChildren<UIActivityItemCell>();
        Assert.Equal(new[] { Language.Get("竞技场排名{0}可领取", 1), Language.Get("竞技场排名{0}可领取", "2-10") }, rows.Select(r => r._labelTitle.text));
        // Rank awards are for display only, so the row's take button is hidden.
        Assert.False(rows[0]._btn.activeSelf);
        GameObject table = Find(RANK + "Table");
        // The first click shows the ranking: the button now offers the awards and the award table
        // hides.
        Click(RANK + "BtnRule");
        Assert.Equal((Language.Get("奖励"), false), (Text(RANK + "BtnRule/Label"), table.activeSelf));
        Assert.Contains("Cao Cao", Text(RANK + "Rule/Label"));
        // A second click swaps back to the award table.
        Click(RANK + "BtnRule");
        Assert.Equal((Language.Get("榜单"), true), (Text(RANK + "BtnRule/Label"), table.activeSelf));

        UIActivityCell[] activities = Find(PANEL + "Table/Panel/Grid").GetComponentsInChildren<UIActivityCell>();
        Assert.True(UICamera.Click(activities[1].gameObject));
        GameWorld.RunFrames(1);
        // The intro's [n] marker becomes Environment.NewLine between the two sentences.
        Assert.Equal("Thank you, lords!" + System.Environment.NewLine + "Enjoy the feast", Text(PANEL + "Right/UI_Activity_Right_Describe(Clone)/Intro"));

        Assert.True(UICamera.Click(activities[2].gameObject));
        GameWorld.RunFrames(1);
        const string BACK = PANEL + "Right/UI_Activity_Right_Fanli(Clone)/";
        Assert.Equal(("300", "900"), (Text(BACK + "Recharge"), Text(BACK + "TotalDiamond")));
        Click(BACK + "BtnGet");
        // The label turns to "taken" only after the server's answer.
        TestServer.RunUntil(() => Text(BACK + "BtnGet/Label_Btn") == Language.Get("已领取"));
        Assert.Contains((int)CMD.ACTIVITY_GET_WELCINE_OLD, server.RequestCmds());
        Assert.Equal(900L, (long)Game.getGame()._playerInfo._diamond);
        // Once taken, the button takes no further click.
        Assert.False(UICamera.Click(Find(BACK + "BtnGet")));
        NoExceptions();
    }
}
