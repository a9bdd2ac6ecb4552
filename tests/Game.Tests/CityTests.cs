using System.IO;
using ixteTro;
using UnityEngine;
using Xunit;

// Job "open a page from the city": scene "RPG" builds RPGManage and its HUD; the HUD's buttons open pages through RPGManage
public class CityTests
{
    // The city of a player at the given level, VIP and diamonds, who has won the first stage of chapter 1 with two stars (unless
    // told not to); the client config, static data and player info as the start loads them, after what `start` does first
    internal static RPGManage EnterCity(int level, int vip = 0, bool firstStageWon = true, int diamond = 0, System.Action start = null)
    {
        // start runs after the reset and before anything loads, so whatever it sets up is in place
        // for the load.
        GameWorld.Reset();
        start?.Invoke();
        LCClientConfig.Instance._clientConfig._isAppleCheck = false;    // as the client config (client_config.xml) sets it
        LoginController.Instance._curLoginServer = new LCClientConfig.ServerInfo { _id = 1, _name = "One" };   // chosen on the login screen
        // The role id 7 here is the one the bulletin test's CreatePlayerInfo(7) repeats.
        Receive(CMD.CMD_LOGIN, new LoginResponse { messageResponse = Ok(), roleId = 7 });
        Game.getGame()._config.Init(Resources.Load("package_Config/p_client_config") as TextAsset);
        LoadStaticRes.Instance.Init();
        // Up to 200 frames are allowed for the static data. On failure, the assert below prints
        // the loader's error.
        GameWorld.RunUntil(() => LoadStaticRes.Instance.State == LoadStaticRes.LoadStaticResState.WS_FINISH, 200);
        Assert.True(LoadStaticRes.Instance.IsLoadFinish(), LoadStaticRes.Instance.ErrorMessage);

        Receive(CMD.CMD_GET_PLAYER_INFO, new PlayInfoResponse { messageResponse = Ok(), nickName = "Liu Bei", level = level, vipGrade = vip, diamond = diamond });
        if (firstStageWon)
        {
            InstanceInfo chapter1 = new InstanceInfo { instanceId = 1 };
            // Two stars on stage 101 give the map's 2/9 and the first two filled stars.
            chapter1.stageInfos.Add(new StageInfo { stageId = 101, star = 2, currentCount = 1 });
            AllCommonInstanceResponse instances = new AllCommonInstanceResponse { messageResponse = Ok() };
            instances.commonInstanceInfo.Add(chapter1);
            Receive(CMD.CMD_ALL_COMMON_INSTANCE, instances);
        }

        // scene "RPG" holds RPGManageOnLoad: the loading bar (with a tip, read as MainGame reads them), the city scene, RPGManage
        Game.getGame()._wsTipsInfoContainer = WSTipsInfoContainer.LoadData(Resources.Load("package_Data/p_tips") as TextAsset);
        // The scenes are registered so that LoadLevel("RPG") can find them.
        Host.AddScenes();
        Game.LoadLevel("RPG");
        GameWorld.RunUntil(() => Object.FindObjectOfType(typeof(RPGManage)) != null, 60);
        // RPGManage appears before its HUD is built, so two more frames run.
        GameWorld.RunFrames(2);
        RPGManage city = Object.FindObjectOfType(typeof(RPGManage)) as RPGManage;
        // The loader object is gone once the city is up. The city scene itself is "scene_rpg".
        Assert.Null(Object.FindObjectOfType(typeof(RPGManageOnLoad)));
        Assert.Equal("scene_rpg", Application.loadedLevelName);
        Assert.Null(Object.FindObjectOfType(typeof(UILoadingPanel)));
        ShopActivityTests.NoExceptions();
        return city;
    }

    // EnterCity's city, connected to a test server
    internal static TestServer ConnectedCity(int level, out RPGManage city)
    {
        city = EnterCity(level);
        TestServer server = new TestServer();
        server.Connect();
        return server;
    }

    internal static MessageResponse Ok()
    {
        // State 0 is success; tests that need another state build their own MessageResponse.
        return new MessageResponse { state = 0 };
    }

    // a server message as the socket hands it to the game
    internal static void Receive<T>(CMD cmd, T message)
    {
        MemoryStream stream = new MemoryStream();
        // The message is serialized and handed in by command number, the path a socket message
        // takes.
        ProtoBuf.Serializer.Serialize(stream, message);
        Game.getGame().OnReceiveEvent((int)cmd, stream.ToArray());
    }

    internal static Transform Find(string path)
    {
        Transform t = UIRootManage.Instance._anchorCenter.transform.Find(path);
        Assert.True(t != null, "no object " + path);
        return t;
    }

    private static string Sprite(Transform stage, string star)
    {
        return stage.Find("StarUI/" + star).GetComponent<UISprite>().spriteName;
    }

    [Fact]
    public void StageButtonOpensTheStageMapFilledFromThePlayersStagesAndCloseShowsTheCity()
    {
        EnterCity(4);
        GameObject hud = Find("UI_RPG_Main(Clone)").gameObject;
        Assert.Equal(("Liu Bei", "4"), (Find("UI_RPG_Main(Clone)/Head/Name").GetComponent<UILabel>().text, Find("UI_RPG_Main(Clone)/Head/Level").GetComponent<UILabel>().text));

        Assert.True(UICamera.Click(Find("UI_RPG_Main(Clone)/BtnTask").gameObject));
        GameWorld.RunFrames(3);
        ShopActivityTests.NoExceptions();

        // the map hides the city and opens on the player's chapter: one open chapter, its stages as the player left them
        Assert.False(hud.activeSelf);
        // The window count is 1 while the map is open and 0 once it closes; the HUD shows only at
        // 0.
        Assert.Equal(1, Game.getGame()._windowCount);
        Assert.Equal("Chapter 1: Yellow Turbans", Find("UI_Task_Map(Clone)/Title").GetComponent<UILabel>().text);
        Transform grid = Find("UI_Task_Map(Clone)/Table/Scroll/Grid");
        Assert.Equal(1, grid.childCount);
        Transform chapter = grid.GetChild(0).Find("UI_Task_Map_Chapter1(Clone)");
        Assert.NotNull(chapter);
        Transform won = chapter.Find("Stage1"), next = chapter.Find("Stage2"), locked = chapter.Find("Stage3");
        Assert.Equal(new[] { "guanka_star", "guanka_star", "guanka_star2" }, new[] { Sprite(won, "Star1"), Sprite(won, "Star2"), Sprite(won, "Star3") });
        Assert.True(won.Find("Flag").gameObject.activeSelf);
        Assert.Equal("guanka_star2", Sprite(next, "Star1"));
        // Stage 2 is the first stage not yet won, so it carries the arrow.
        Assert.NotNull(next.Find("UI_Select_Arrow(Clone)"));    // the first stage not won yet is the target
        Assert.False(locked.Find("StarUI").gameObject.activeSelf);
        // 2 stars won out of 9, that is 3 stages of 3 stars each.
        Assert.Equal("2/9", chapter.Find("Box/Star").GetComponent<UILabel>().text);

        Assert.True(UICamera.Click(Find("UI_Task_Map(Clone)/BtnClose").gameObject));
        GameWorld.RunFrames(2);

        Assert.Null(Object.FindObjectOfType(typeof(UITaskMap)));
        Assert.Null(UIRootManage.GetChild(UIPageName.Stage));
        Assert.True(hud.activeSelf);
        Assert.Equal(0, Game.getGame()._windowCount);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PageTheLevelHasNotOpenedShowsTheOpeningLevelInsteadOfThePage()
    {
        RPGManage city = EnterCity(4);

        city.OpenPage(UIPageName.Technology);   // technology opens at level 12 (p_open_level)
        GameWorld.RunFrames(1);

        WSMessageDlg dlg = Object.FindObjectOfType(typeof(WSMessageDlg)) as WSMessageDlg;
        Assert.NotNull(dlg);
        Assert.Equal(Language.Get("君主等级达到{0}级开启", "12"), dlg._lbMsg.text);
        Assert.Null(UIRootManage.GetChild(UIPageName.Technology));
        Assert.Equal(0, Game.getGame()._windowCount);
        Assert.True(Find("UI_RPG_Main(Clone)").gameObject.activeSelf);
    }

    internal static string Text(string path)
    {
        return Find(path).GetComponent<UILabel>().text;
    }

    // a chapter's star boxes: one short of stars shows on a long press what each box needs and gives, and a click
    // asks nothing; one with enough stars asks the server for it (5004), shows the reward and turns empty. The ranking
    // button asks for the common stars ranking (5008) and lists it under the player's own place
    [Fact]
    public void StarBoxesGiveOnlyWithEnoughStarsAndTheRankingListsThePlayers()
    {
        using TestServer server = ConnectedCity(8, out RPGManage city);
        server.Answer((int)CMD.CMD_STAR_AWARD, new AwardResponse { messageResponse = Ok(), dropResults = new DropResult { diamond = 10 } });
        CommonStarResponse ranking = new CommonStarResponse { messageResponse = Ok(), myRank = new StarRankInfo { name = "Liu Bei", star = 6 } };
        ranking.comStarList.Add(new StarRankInfo { rank = 1, name = "Cao Cao", vipLevel = 2, star = 9 });
        ranking.comStarList.Add(new StarRankInfo { rank = 4, name = "Sun Quan", star = 7 });
        server.Answer((int)CMD.CMD_STAR_COMMON_RANK, ranking);
        // Two stages at 3 stars give 6 of 9. commonAward marks the 3-star box as taken.
        InstanceInfo chapter1 = new InstanceInfo { instanceId = 1, commonAward = true };    // 6 of 9 stars, the first box taken
        chapter1.stageInfos.Add(new StageInfo { stageId = 101, star = 3 });
        chapter1.stageInfos.Add(new StageInfo { stageId = 102, star = 3 });
        AllCommonInstanceResponse instances = new AllCommonInstanceResponse { messageResponse = Ok() };
        instances.commonInstanceInfo.Add(chapter1);
        Receive(CMD.CMD_ALL_COMMON_INSTANCE, instances);
        UICamera.Click(Find("UI_RPG_Main(Clone)/BtnTask").gameObject);
        GameWorld.RunFrames(3);
        const string BOX = "UI_Task_Map(Clone)/Table/Scroll/Grid/cell0/UI_Task_Map_Chapter1(Clone)/Box/";

        GameObject big = Find(BOX + "BoxBig").gameObject;
        // A press shows the tip. The release and click after it must neither ask the server nor
        // leave the tip up.
        UICamera.Press(big, true);
        GameWorld.RunFrames(1);
        // The boxes need 3, 6 and 9 stars. BoxBig needs 9, so with 6 it gives nothing.
        Assert.Equal(new[] { "x3：", "x6：", "x9：" }, System.Array.ConvertAll(new[] { "Normal", "Better", "Best" }, n => Text("UI_Task_Box_Tip(Clone)/Window/" + n + "/Count")));
        Assert.Equal(("icon_diamond", "x10"), (Find("UI_Task_Box_Tip(Clone)/Window/Best/Icon1").GetComponent<UISprite>().spriteName, Text("UI_Task_Box_Tip(Clone)/Window/Best/Icon1/Num")));
        UICamera.Press(big, false);
        UICamera.Click(big);
        GameWorld.RunFrames(1);
        Assert.Null(UIRootManage.Instance._anchorCenter.transform.Find("UI_Task_Box_Tip(Clone)"));

        // BoxMedium needs 6, exactly the stars held, so it asks for the second award.
        UICamera.Click(Find(BOX + "BoxMedium").gameObject);
        TestServer.RunUntil(() => UIRootManage.Instance._anchorCenter.transform.Find("UIAwardPanel(Clone)") != null);
        AwardRequest asked = server.Request<AwardRequest>((int)CMD.CMD_STAR_AWARD);
        Assert.Equal((1, StageType.commonStage, AwardType.twoAward), (asked.instanceId, asked.stageType, asked.awardType));
        Assert.Single(server.RequestCmds().FindAll(c => c == (int)CMD.CMD_STAR_AWARD));
        // The taken box switches to this sprite, and the single 5004 shows it is asked for only
        // once.
        Assert.Equal("baoxiangkong", Find(BOX + "BoxMedium").GetComponent<UISprite>().spriteName);

        UICamera.Click(Find("UI_Task_Map(Clone)/BtnRank").gameObject);
        const string RANK = "UI_Task_Map_Rank_Panel(Clone)/Window/";
        TestServer.RunUntil(() => UIRootManage.Instance._anchorCenter.transform.Find(RANK + "Table/Scroll/Grid") is Transform g && g.childCount == 2);
        // myRank carries no rank number, so the player's row shows the not-ranked text.
        Assert.Equal((Language.Get("未上榜"), "Liu Bei", "6"), (Text(RANK + "MyRank/Rank"), Text(RANK + "MyRank/Name"), Text(RANK + "MyRank/Star")));
        UITaskRankCell[] cells = Find(RANK + "Table/Scroll/Grid").GetComponentsInChildren<UITaskRankCell>();
        // Rank 1 shows a sprite and no number; rank 4 shows its number and no sprite.
        Assert.Equal(("sp_first", "", "VIP2"), (cells[0]._spRank.spriteName, cells[0]._rank.text, cells[0]._labelVipLevel.text));
        Assert.Equal(("", "4", "Sun Quan"), (cells[1]._spRank.spriteName, cells[1]._rank.text, cells[1]._name.text));
        Assert.Empty(Engine.Exceptions);
    }
}
