using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The boot: the launch scene's debug chooser, MainGame's error branches, the account centre of
// the login screen, a dropped connection and a kick from the city, and the launch steps sent to the log address
public class BootTests : IDisposable
{
    public void Dispose()
    {
        // These settings are static and outlive a test, so each one is put back here.
        Global.TEST_VERSION = false;
        Global.E_VERSION_TYPE = ECVersionType.E_VERSION_TYPE_IN_TEST;
        SDKAccount.Account = null;
        SDKAccount.Password = null;
    }

    // the first scene shows its logo (a splash of 3 s), then the test version goes to the debug chooser; its buttons
    // pick the version and start the boot scene
    [Fact]
    public void TestVersionLaunchShowsTheLogoThenOpensTheChooserWhoseButtonStartsTheBootScene()
    {
        // The identity edit copies the shipped client config unchanged.
        Boot(config => config);
        SDKAccount.Account = "tester";
        SDKAccount.Password = "secret";
        Global.TEST_VERSION = true;
        Engine.LoadLevelNow("Default");
        // These 80 frames fall inside the logo's splash, before the chooser opens.
        GameWorld.RunFrames(80);
        Assert.Equal("Default", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("iTween Camera Fade").GetComponent<iTween.CameraFade>().texture);
        GameWorld.RunUntil(() => Engine.GUIButtons.Contains("外网正式"), 30);
        Assert.Equal("TestLogin", Application.loadedLevelName);

        Assert.True(Engine.PressGUIButton("外网正式"));
        TestServer.RunUntil(() => Object.FindObjectOfType(typeof(UILoginServerInfo)) != null && LoginController.Instance.IsSDKLoginSuccess);
        // The chooser's button selects the out version before the boot scene starts.
        Assert.Equal(ECVersionType.E_VERSION_TYPE_OUT, Global.E_VERSION_TYPE);
        Assert.Equal("serverChoose", Application.loadedLevelName);
        Assert.NotNull(Object.FindObjectOfType(typeof(HUDFPS)));   // the test version's frame counter
    }

    // no network: the box retries the check; then a client config that cannot be downloaded: the box closes the game
    [Fact]
    public void BootWithoutNetworkRetriesAndAConfigThatCannotBeDownloadedQuits()
    {
        // With null, no client config is written, so the download step later has to fail.
        Boot(null);
        Engine.InternetReachability = NetworkReachability.NotReachable;
        Engine.LoadLevelNow("MainGame");
        GameWorld.RunUntil(() => UGUIMessageBox.Instance != null && UGUIMessageBox.Instance._info.text == Language.GetForUGUI("未检测到网络连接……"), 30);
        Assert.Equal(Language.GetForUGUI("重试"), UGUIMessageBox.Instance._button1.GetComponentInChildren<UnityEngine.UI.Text>().text);
        // The download is not attempted while the network is unreachable.
        Assert.Null(GameObject.Find("downLoadConfig"));

        // The network comes back before the retry, so the retry gets as far as the config
        // download.
        Engine.InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Assert.True(Host.Click(UGUIMessageBox.Instance._button1.gameObject));
        // Formatting with an empty argument yields the text before its placeholder, so any error
        // detail after it still matches.
        GameWorld.RunUntil(() => UGUIMessageBox.Instance._info.text.StartsWith(Language.GetForUGUI("下载config文件错误{0}", "")), 300);
        Assert.NotNull(GameObject.Find("downLoadConfig"));
        // The error box alone does not quit; only its button does.
        Assert.False(Engine.QuitRequested);

        Assert.True(Host.Click(UGUIMessageBox.Instance._button1.gameObject));
        GameWorld.RunUntil(() => Engine.QuitRequested, 30);
        Assert.Null(Object.FindObjectOfType(typeof(UILoginServerInfo)));
    }

    // the launch steps after the client config go to its log address, each step once per device
    [Fact]
    public void LaunchStepsReachTheConfiguredLogAddressOncePerDevice()
    {
        using (LogListener log = new LogListener())
        {
            // The shipped config must hold exactly this empty logReportUrl entry. Otherwise
            // Replace changes nothing, no step reaches the listener, and the wait times out.
            Boot(config => config.Replace("key=\"logReportUrl\" value=\"\"", "key=\"logReportUrl\" value=\"" + log.Url + "\""));
            SDKAccount.Account = "tester";
            SDKAccount.Password = "secret";
            Engine.LoadLevelNow("Default");
            string step = "devicelosspoint:deviceid=" + SystemInfo.deviceUniqueIdentifier;
            TestServer.RunUntil(() => log.Count(step, (int)StepAnalytics.LaunchStep.LaunchSDKLoginFinsh) == 1);
            Assert.Equal(1, log.Count(step, (int)StepAnalytics.LaunchStep.LaunchStartLogin));
            // Steps already sent are kept per device in PlayerPrefs as a comma-separated list;
            // this is what stops a resend.
            Assert.Contains("," + (int)StepAnalytics.LaunchStep.LaunchStartLogin, PlayerPrefs.GetString("PGA_" + Global.DeviceUID));

            // the login screen again (as after a logout): the recorded step is not sent twice
            LoginController.Instance.Init(LoginController.LoginType.Login_type_nomral);
            TestServer.RunUntil(() => LoginController.Instance.IsSDKLoginSuccess);
            // Reports arrive over HTTP on another thread, so this pause gives a duplicate report
            // time to arrive before counting.
            Thread.Sleep(200);
            GameWorld.RunFrames(2);
            Assert.Equal(1, log.Count(step, (int)StepAnalytics.LaunchStep.LaunchStartLogin));
        }
    }

    // on the login screen: the user centre forgets this device's account (sign-in refused), the player registers a new
    // account and is signed in with it, then changes its password (the panel closes on the service's answer)
    [Fact]
    public void UserCenterCleanThenRegisterSignsInTheNewAccountAndItsPasswordChanges()
    {
        Boot(config => config);
        SDKAccount.Account = "tester";
        SDKAccount.Password = "secret";
        GameDontDestroy.Instance.Init();
        LoginController.Instance.Init(LoginController.LoginType.Login_type_nomral);
        GameWorld.RunFrames(2);
        // The sign-in takes its account from SDKAccount.
        Assert.Equal("tester", LoginController.Instance._userId);

        Click("UILoginServerInfo(Clone)/BtnUserCenter");
        Assert.Equal("tester", Find("UIUserCenterPanel(Clone)/Window/CurAccount").GetComponent<UILabel>().text);
        Assert.False(Find("UIUserCenterPanel(Clone)/Window/BtnLogout").gameObject.activeSelf);   // an account of this device
        // With no account given any more, cleaning leaves the device without one, so the next
        // sign-in fails.
        SDKAccount.Account = null;   // nobody gives an account any more
        Click("UIUserCenterPanel(Clone)/Window/BtnClean");
        GameWorld.RunFrames(2);
        Assert.False(LoginController.Instance.IsSDKLoginSuccess);
        Assert.Equal(Language.Get("登录失败"), LastMessage());

        Click("UILoginServerInfo(Clone)/BtnRegister");
        Type("UIRegistrationPanel(Clone)/Window/", ("Account", "bob@mail.com"), ("Password1", "bobpass1"), ("Password2", "bobpass1"));
        Click("UIRegistrationPanel(Clone)/Window/BtnRegister");
        GameWorld.RunFrames(2);
        Assert.True(LoginController.Instance.IsSDKLoginSuccess);
        Assert.Equal("bob@mail.com", LoginController.Instance._userId);

        Click("UILoginServerInfo(Clone)/BtnModifyPwd");
        // The two new passwords differ, so the change is refused on this side before anything is
        // sent.
        Type("UIModifyPwdPanel(Clone)/Window/", ("OldPwd", "bobpass1"), ("NewPwd1", "bobpass2"), ("NewPwd2", "bobpass3"));
        Click("UIModifyPwdPanel(Clone)/Window/BtnModify");
        Assert.Equal(Language.Get("两次输入的密码不相同"), LastMessage());
        // Only the second new password is retyped; the other fields keep their text.
        Type("UIModifyPwdPanel(Clone)/Window/", ("NewPwd2", "bobpass2"));
        Click("UIModifyPwdPanel(Clone)/Window/BtnModify");
        Assert.Equal(Language.Get("密码修改成功"), LastMessage());
        // The panel closes only after the service answers, so this waits instead of checking at
        // once.
        GameWorld.RunUntil(() => Object.FindObjectOfType(typeof(UIModifyPwdPanel)) == null, 30);

        // the next sign-in on this device (no account given) takes bob with the new password
        PalmLoginSDK.Instance.Logout();
        GameWorld.RunFrames(2);
        Assert.True(LoginController.Instance.IsSDKLoginSuccess);
        Assert.Equal("bob@mail.com", LoginController.Instance._userId);
    }

    // the server drops the connection in the city: the box offers to reconnect; scene "Reconnectioin" shows its panel,
    // logs in again and goes back to the city
    [Fact]
    public void DroppedConnectionInTheCityReconnectsAndReturnsToTheCity()
    {
        using (GameServer server = EnterCity())
        {
            server.DropClients();
            TestServer.RunUntil(() => Object.FindObjectOfType(typeof(WSMessageBox)) != null);
            WSMessageBox box = (WSMessageBox)Object.FindObjectOfType(typeof(WSMessageBox));
            Assert.Equal(Language.Get("网络已断开,请重新连接"), box._lbMsg.text);
            Assert.Equal(Language.Get("重连"), box._btnCenter.GetComponentInChildren<UILabel>().text);

            Assert.True(UICamera.Click(box._btnCenter));
            TestServer.RunUntil(() => Application.loadedLevelName == "Reconnectioin");
            // One frame lets the reconnect panel appear before the interface is read.
            GameWorld.RunFrames(1);
            Assert.Contains("UIReconnectPanel(Clone)/Label", Host.Interface());
            TestServer.RunUntil(() => Application.loadedLevelName == "scene_rpg" && Object.FindObjectOfType(typeof(UIPlayerData)) != null, 20000);
            GameWorld.RunFrames(2);
            Assert.Contains("UI_RPG_Main(Clone)/Head/Name \"ZhaoYun\"", Host.Interface());
            Assert.Equal(SocketConnectStatus.SOCKET_CONNECT_SUCCESS, Game.getGame().SocketConnect);
            Assert.Empty(Engine.Exceptions);
        }
    }

    // the server says the account logged in elsewhere (1014) and closes: the box closes the game session and the
    // player is back on the login screen, signed in again
    [Fact]
    public void KickedFromTheCityLogsOutToTheLoginScreen()
    {
        using (GameServer server = EnterCity())
        {
            // The kick arrives before the drop. That is why the box offers to close instead of
            // reconnect.
            CityTests.Receive(CMD.ACCOUNT_LOGIN_OTHER_PLACE, new ixteTro.RoleGetOutResponse { isGetOut = true });
            server.DropClients();
            TestServer.RunUntil(() => Object.FindObjectOfType(typeof(WSMessageBox)) != null);
            WSMessageBox box = (WSMessageBox)Object.FindObjectOfType(typeof(WSMessageBox));
            Assert.Equal(Language.Get("关闭"), box._btnCenter.GetComponentInChildren<UILabel>().text);

            Assert.True(UICamera.Click(box._btnCenter));
            TestServer.RunUntil(() => Object.FindObjectOfType(typeof(UILoginServerInfo)) != null && LoginController.Instance.IsSDKLoginSuccess);
            GameWorld.RunFrames(2);
            Assert.Equal("serverChoose", Application.loadedLevelName);
            Assert.Null(Object.FindObjectOfType(typeof(RPGManage)));
            // Leaving for the login screen clears the player and resets the socket status.
            Assert.Null(Game.getGame()._playerInfo);
            Assert.Equal(SocketConnectStatus.SOCKET_CONNECT_NULL, Game.getGame().SocketConnect);
        }
    }

    private static GameServer EnterCity() => StartTests.EnterCity();

    // a fresh engine with the host's scenes and a data folder whose client config (read from Application.dataPath)
    // is the shipped one changed by edit (null: no client config)
    internal static void Boot(Func<string, string> edit)
    {
        GameWorld.Reset();
        // A fresh folder for every boot keeps one test's client config from being read by another.
        string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"), "data");
        Directory.CreateDirectory(Path.Combine(data, "Resources"));
        if (edit != null)
        {
            string config = File.ReadAllText(Path.Combine(GameWorld.ResourcesPath, Global.CLIENT_CONFIG_FILE));
            File.WriteAllText(Path.Combine(data, "Resources", Global.CLIENT_CONFIG_FILE), edit(config));
        }
        // The data path is set only after the config is written, so the game reads the edited
        // copy.
        Engine.DataPath = data;
        Host.AddScenes();
    }

    private static Transform Find(string path) => CityTests.Find(path);

    private static void Click(string path) => LoginTests.Click(path);

    private static void Type(string window, params (string input, string text)[] fields)
    {
        foreach ((string input, string text) in fields)
        {
            Assert.True(Host.Type(Find(window + input).gameObject, text));
        }
    }

    private static string LastMessage() => LoginTests.LastMessage();

    // an HTTP address on this machine that answers 200 to every GET and keeps the (unescaped) request lines
    private sealed class LogListener : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port; Url reads back the port actually bound.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly ConcurrentQueue<string> _requests = new ConcurrentQueue<string>();

        public LogListener()
        {
            _listener.Start();
            // A background thread does not keep the test process alive after the tests end.
            new Thread(Run) { IsBackground = true }.Start();
        }

        public string Url
        {
            // The game appends its log text after "log=".
            get { return "http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port + "/bi.do?log="; }
        }

        // requests holding the text whose point is the given one
        public int Count(string text, int point)
        {
            int n = 0;
            foreach (string r in _requests)
            {
                // The word boundary after the number keeps point 1 from also matching 10 or 12.
                if (r.Contains(text) && Regex.IsMatch(r, ":point=" + point + "\\b"))
                {
                    n++;
                }
            }
            return n;
        }

        private void Run()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = _listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                        // Only the request line is kept. The loop reads the headers up to the
                        // blank line, and no body is read.
                        string line = reader.ReadLine();
                        while (!string.IsNullOrEmpty(reader.ReadLine()))
                        {
                        }
                        // The request line is unescaped so the ":" and "=" in the log text can be
                        // matched as written. A connection closed before sending gives null, which
                        // is stored as "".
                        _requests.Enqueue(Uri.UnescapeDataString(line ?? ""));
                        // A zero length and Connection: close let the client finish without
                        // waiting for more.
                        byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                        stream.Write(answer, 0, answer.Length);
                    }
                }
            }
            catch (Exception)
            {
                // stopped
            }
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
