using System;
using ixteTro;
using UnityEngine;
using Xunit;

// The city HUD, the shared rules (open levels, role level and exp, double-drop windows, drops into the bag)
// and the server pushes no other test feeds (role upgrade, global setting, mission reward)
public class RulesTests
{
    /// <summary>
    /// Paths under the city HUD; Find resolves them through CityTests.Find, which takes the rest of
    /// the path from there.
    /// </summary>
    private const string HUD = "UI_RPG_Main(Clone)/";

    private static Transform Find(string path) => CityTests.Find(path);

    private static void Click(string path)
    {
        // A click the UI camera doesn't take fails here with its path. The two frames let the
        // handlers run before anything is read.
        Assert.True(UICamera.Click(Find(path).gameObject), "click not taken: " + path);
        GameWorld.RunFrames(2);
    }

    private static string Text(string path) => CityTests.Text(path);

    private static bool Locked(string button)
    {
        // A feature counts as locked while its button's "Lock" child is active.
        return Find(HUD + button + "/Lock").gameObject.activeSelf;
    }

    // a message as the socket thread hands it over; the frame pump (GameDontDestroy) dispatches it to Game and the open pages
    private static void Push<T>(CMD cmd, T message) => ShopActivityTests.Push(cmd, message, 2);

    // The HUD locks the features above the player's level (p_open_level: tech 12, society 15, famous 18, jade 25, mail 1);
    // a locked button opens nothing. Coming back from a page, the head and the locks follow the player's new state
    // (level 12 with 650 of the 1300 exp to level 13), and 30 Zhao Yun chips (enough for the general) put a red dot on the army
    [Fact]
    public void HudLocksFeaturesByLevelAndFollowsThePlayerWhenTheCityComesBack()
    {
        CityTests.EnterCity(11);
        // At level 11 only mail (open level 1) is open; tech (12), society (15), famous (18) and
        // jade (25) are still locked.
        Assert.Equal((true, false, true, true, true), (Locked("Fun/BtnTech"), Locked("FunOther/BtnMail"), Locked("FunOther/BtnSociety"), Locked("Fun/BtnFamous"), Locked("FunOther/BtnJade")));
        Assert.Equal(0f, Find(HUD + "Head/Exp").GetComponent<UISlider>().value);
        Assert.False(Find(HUD + "Fun/BtnArmy/UpdateState").gameObject.activeSelf);

        Click(HUD + "Fun/BtnTech");
        // The locked tech button counts no window and builds no Technology page.
        Assert.Equal(0, Game.getGame()._windowCount);
        Assert.Null(UIRootManage.GetChild(UIPageName.Technology));

        // Level, exp and bag change while the city is shown. The HUD is read only after the mail
        // page has opened and closed.
        CityTests.Receive(CMD.CMD_GET_PLAYER_INFO, new PlayInfoResponse { messageResponse = CityTests.Ok(), nickName = "Liu Bei", level = 12, exp = 650 });
        BagItemsResponse bag = new BagItemsResponse { messageResponse = CityTests.Ok() };
        // Thirty chips of 4101 are enough for the general, so the army button gets its red dot.
        bag.itemInfoList.Add(new ItemInfo { itemDataId = 4101, num = 30 });
        CityTests.Receive(CMD.CMD_ALL_ITEMS, bag);
        Click(HUD + "FunOther/BtnMail");
        Click("UIMailPanel(Clone)/Window/BtnClose");
        // The fifteen frames give the closed page time to go before the HUD is checked.
        GameWorld.RunFrames(15);

        Assert.Equal(0, Game.getGame()._windowCount);
        Assert.Equal("12", Text(HUD + "Head/Level"));
        // 650 of the 1300 exp to level 13 is 650 / 1300 = 0.5, compared to 3 decimal places.
        Assert.Equal(0.5f, Find(HUD + "Head/Exp").GetComponent<UISlider>().value, 3);
        // At level 12, tech (12) unlocks and society (15) stays locked.
        Assert.Equal((false, true), (Locked("Fun/BtnTech"), Locked("FunOther/BtnSociety")));
        Assert.True(Find(HUD + "Fun/BtnArmy/UpdateState").gameObject.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    // The level-up push (1012) while the stage map is open: Game keeps it for the battle result, the map shows the
    // upgrade box (card level cap and max stamina before and after, from p_role_upgrade), applies it to
    // the player and takes it so no battle shows it again; the HUD shows level 5 on the way back
    [Fact]
    public void LevelUpPushOnTheStageMapShowsTheUpgradeAndTheCityFollows()
    {
        CityTests.EnterCity(4);
        Game game = Game.getGame();
        // Stamina before the push; the push's addStrength of 10 makes it 30 + 10 = 40.
        game._playerInfo._dailyStrength = 30;
        // Pushes are dispatched by the GameDontDestroy frame pump, so it has to be started before
        // the push.
        GameDontDestroy.Instance.Init();
        Click(HUD + "BtnTask");

        Push(CMD.CMD_ROLE_UPGRADE, new RoleUpgradeResponse { level = 5, addStrength = 10 });

        const string BOX = "UI_Role_Upgrade(Clone)/Window/";
        // Card level cap goes from 4 to 5 and max stamina from 64 to 65, both from p_role_upgrade.
        Assert.Equal(new[] { "4", "5", "64", "65" }, Array.ConvertAll(new[] { "LevelMaxPre", "LevelMaxAfter", "StrengthMaxPre", "StrengthMaxAfter" }, n => Text(BOX + n)));
        Assert.Equal((5, 40), (game._playerInfo._level, game._playerInfo._dailyStrength));
        // The map has taken the kept upgrade, so no battle result shows it again.
        Assert.Null(game._respRoleUpgrade);

        Click(BOX + "BtnClose");
        GameWorld.RunFrames(15);
        Assert.Null(UIRootManage.Instance._anchorCenter.transform.Find("UI_Role_Upgrade(Clone)"));
        Click("UI_Task_Map(Clone)/BtnClose");
        Assert.Equal("5", Text(HUD + "Head/Level"));
        Assert.Empty(Engine.Exceptions);
    }

    // The global setting (30000) gives each kind of instance its double-drop end time; a kind doubles while its end is
    // ahead of the server clock (set by the heartbeat answer), not once it is past, nor without one (0)
    [Fact]
    public void GlobalSettingPushDecidesWhichInstancesDropDouble()
    {
        GameWorld.Reset();
        Game game = Game.getGame();
        game.CreatePlayerInfo(7);
        // Times are in milliseconds, so HOUR is 3,600,000.
        const long NOW = 1700000000000L, HOUR = 3600000L;
        // The heartbeat answer sets the server clock the double-drop ends are compared with.
        CityTests.Receive(CMD.CMD_HEART_BEAT, new HeartBeatResponse { messageResponse = CityTests.Ok(), lastHeartBeatTime = NOW });

        CityTests.Receive(CMD.GLOBAL_SETTING, new GlobalSettingResponse
        {
            messageResponse = CityTests.Ok(), CommDoubleEndTime = NOW + HOUR, EliteDoubleEndTime = NOW - 1000, ProvingDoubleEndTime = 0,
            HeroDoubleEndTime = NOW + 2 * HOUR, ExploreDoubleEndTime = NOW - HOUR, TacticsDoubleEndTime = NOW + HOUR
        });

        // Common (+1h), hero (+2h) and tactics (+1h) end ahead of the clock. Elite (1 s past) and
        // explore (1h past) have ended, and proving has no end (0).
        Assert.Equal(new[] { true, false, false, true, false, true }, new[] { game.IsDoubleCommonStage(), game.IsDoubleEliteStage(),
            game.IsDoubleProvingStage(), game.IsDoubleHeroStageStage(), game.IsDoubleExploreStage(), game.IsDoubleTacticsInstance() });
        TimeSpan left = game.GetLeftTime(game._playerInfo._globalSetting._heroDoubleEndTime);
        // Hero ends 2 hours ahead, which is 120 minutes. The lower bound allows for the clock
        // moving on a little since the heartbeat.
        Assert.InRange(left.TotalMinutes, 119.9, 120);
    }

    // A finished main mission (8003 push) puts its drop in the bag. A drop with role exp leaves the money to the
    // player info the game asks for again (1002), since the server changed the level and stamina too; a drop without
    // exp adds the money itself and the city's money bar shows it
    [Fact]
    public void MissionRewardPushPutsTheDropInTheBagAndReloadsThePlayerWhenItGivesExp()
    {
        CityTests.EnterCity(4);
        using TestServer server = new TestServer();
        // The connection lets the test see the 1002 request the mission push sends.
        server.Connect();
        PlayerInfo player = Game.getGame()._playerInfo;

        MissionResponse first = new MissionResponse();
        first.missionInfos.Add(new ProtoMissionInfo { type = MissionType.mainMission, isFinish = true, nextMissionId = 2,
            dropResult = new DropResult { roleExp = 50, diamond = 20 } });
        first.missionInfos[0].dropResult.itemInfos.Add(new ItemInfo { itemDataId = 7001, num = 3 });
        CityTests.Receive(CMD.RECEIVE_MISSION, first);

        // The items are in the bag, but the 20 diamonds are not added: a drop with role exp leaves
        // the money to the reloaded player info.
        Assert.Equal((3, 0), (player.GetItemCount(7001), player._diamond));
        Assert.Equal((true, 2), (player._mainMissionInfo._isFinish, player._mainMissionInfo._nextId));
        // Waits until the game has asked for the player info again.
        TestServer.RunUntil(() => server.RequestCmds().Contains((int)CMD.CMD_GET_PLAYER_INFO));

        MissionResponse second = new MissionResponse();
        second.missionInfos.Add(new ProtoMissionInfo { type = MissionType.mainMission, isFinish = true, nextMissionId = 2,
            dropResult = new DropResult { diamond = 20, cardSoul = 300 } });
        second.missionInfos[0].dropResult.itemInfos.Add(new ItemInfo { itemDataId = 7001, num = 2 });
        CityTests.Receive(CMD.RECEIVE_MISSION, second);

        // 3 + 2 = 5 items. This drop has no exp, so its 20 diamonds and 300 card souls are added
        // directly.
        Assert.Equal((5, 20, 300), (player.GetItemCount(7001), player._diamond, player._cardSoul));
        Assert.Equal("20", UIRootManage.Instance._anchorTop.transform.Find("UIPlayerData(Clone)/Items/Diamond/Label").GetComponent<UILabel>().text);
        GameWorld.RunFrames(3);
        // The drop without exp asks for no reload; the only 1002 request is the first drop's.
        Assert.Single(server.RequestCmds().FindAll(c => c == (int)CMD.CMD_GET_PLAYER_INFO));
        Assert.Empty(Engine.Exceptions);
    }

    // Every item icon (shops, bag, rewards) comes from GetItemDisplayInfo: a general card and a general's chips show
    // the general's head (the chip on a piece frame), money its own icon on purple; an id the data lacks shows the first item
    [Fact]
    public void ItemDisplayFollowsTheItemTypeAndFallsBackToTheFirstItem()
    {
        GameWorld.Reset();
        Game game = Game.getGame();
        game.CreatePlayerInfo(7);
        LoadStaticRes.Instance.Init();
        // Item display reads the static data, so the test waits up to 200 frames for it to finish
        // loading.
        GameWorld.RunUntil(() => LoadStaticRes.Instance.State == LoadStaticRes.LoadStaticResState.WS_FINISH, 200);

        // 30999 is an id the static data lacks.
        DropItem card = game.GetItemDisplayInfo(3101), chip = game.GetItemDisplayInfo(4101), diamond = game.GetItemDisplayInfo(1002), unknown = game.GetItemDisplayInfo(30999);

        Assert.Equal(("head_zhaoyun", "sp_frame_green"), (card.icon, card.background));
        Assert.Equal(("head_zhaoyun", "sp_piece_frame_green"), (chip.icon, chip.background));
        Assert.IsType<WSGeneralChipInfo>(chip._baseItem);
        Assert.Equal(("icon_diamond", "sp_border_purple", QualityType.QUALITY_TYPE_PURPLE), (diamond.icon, diamond.frame, diamond._quality));
        // The unknown id falls back to the first item, 1001, and its gold icon.
        Assert.Equal((1001, "icon_gold"), (unknown.id, unknown.icon));
    }
}
