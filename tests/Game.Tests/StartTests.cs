using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The start: scene "Default" through MainGame, the login screen, LoadStaticRes and LoadPlayerInfo to the
// city, on the host's scene table, with the game server stand-in answering from the example answers folder
public class StartTests : IDisposable
{
    internal static readonly string Answers = Path.Combine(GameWorld.RepoRoot, "stubs", "GameServer", "answers");

    [Fact]
    public void StartRunsFromDefaultToTheCityShowingThePlayerOfTheAnswers()
    {
        using (GameServer server = EnterCity())
        {
            Assert.Equal("scene_rpg", Application.loadedLevelName);
            string ui = Host.Interface();
            Assert.Contains("UI_RPG_Main(Clone)/Head/Name \"ZhaoYun\"", ui);
            Assert.Contains("UI_RPG_Main(Clone)/Head/Level \"12\"", ui);
            Assert.Contains("UIPlayerData(Clone)/Items/Money/Label \"23456\"", ui);
            Assert.DoesNotContain("UILoadingPanel", ui);
            Assert.DoesNotContain("UILoginServerInfo", ui);
            // the player's first fight is done (13001): no fight is built as the tutorial (BattleManageOnLoad)
            Assert.False(Game.getGame()._playerInfo._guideManage.CheckCurGuide(WSGuideType.FIRST_BATTLE));
            // the online-time chest of the answers' first reward (23019) counts down its five minutes
            UILabel chest = ((RPGManage)Object.FindObjectOfType(typeof(RPGManage)))._uiScript._activityOnline._labelTime;
            // The label stays empty until the countdown first writes it.
            TestServer.RunUntil(() => chest.text != "");
            // The chest counts down five minutes, so shortly after entry it reads 05:00 or 04:xx,
            // such as 04:57 three seconds in.
            Assert.Matches("^0[45]:[0-9]{2}$", chest.text);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void ServerNotRunningShowsTheConnectionFailedMessageBox()
    {
        // Asks the OS for a free port and stops listening again, so nothing answers there and the
        // game's connect fails.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        StartAndEnter(port);
        TestServer.RunUntil(() => Object.FindObjectOfType(typeof(WSMessageBox)) != null);
        WSMessageBox box = (WSMessageBox)Object.FindObjectOfType(typeof(WSMessageBox));
        Assert.Equal(Language.Get("网络连接失败"), box._lbMsg.text);
        Assert.Equal("serverChoose", Application.loadedLevelName);
    }

    public void Dispose()
    {
        // The account is static and outlives the test class, so it is cleared so the next test
        // doesn't start signed in.
        SDKAccount.Account = null;
        SDKAccount.Password = null;
    }

    // the start from scene "Default" to the city, on the game server stand-in answering from the example answers
    // (or from the given folder)
    internal static GameServer EnterCity(string answers = null)
    {
        // Port 0 lets the OS pick the port, and the server's log is discarded.
        GameServer server = GameServer.Start(answers ?? Answers, 0, TextWriter.Null);
        StartAndEnter(server.Port);
        // The whole start loads several scenes, hence 20 s rather than the usual 5 s. Both city
        // objects must exist.
        TestServer.RunUntil(() => Object.FindObjectOfType(typeof(RPGManage)) != null && Object.FindObjectOfType(typeof(UIPlayerData)) != null, 20000);
        // Two more frames so the caller reads the city after its first updates, not in the frame
        // it appeared.
        GameWorld.RunFrames(2);
        return server;
    }

    // a fresh engine with the host's scenes (BootTests.Boot), a data folder whose client config names the server on this
    // port, and an account for the sign-in; loads "Default" and presses Enter on the login screen
    private static void StartAndEnter(int port)
    {
        // Rewrites the prot attribute of the client config to the server's port, e.g. prot="8000"
        // becomes prot="51234".
        BootTests.Boot(config => Regex.Replace(config, "prot=\"\\d+\"", "prot=\"" + port + "\""));
        SDKAccount.Account = "tester";
        SDKAccount.Password = "secret";
        Engine.LoadLevelNow("Default");
        // Enter is pressed only after the sign-in with the account above has succeeded.
        TestServer.RunUntil(() => Object.FindObjectOfType(typeof(UILoginServerInfo)) != null && LoginController.Instance.IsSDKLoginSuccess);
        UILoginServerInfo login = (UILoginServerInfo)Object.FindObjectOfType(typeof(UILoginServerInfo));
        // Click returns false when the button didn't take the click.
        Assert.True(UICamera.Click(login._btnEnter));
    }
}
