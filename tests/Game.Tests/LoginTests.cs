using System.IO;
using System.Text;
using System.Xml;
using ixteTro;
using ProtoBuf;
using UnityEngine;
using Xunit;

// Sign-in with the sign-in stand-in: the login screen of scene "serverChoose", the game's own
// account sign-in (PalmLoginSDK), the server list, the socket to the chosen server and the login answers
public class LoginTests
{
    private const string ACCOUNT = "alice";
    private const string PASSWORD = "secret1";
    private const string MAINTENANCE = "server 3 is down for maintenance";

    [Fact]
    public void LogInOnTheSecondServerOfTheListReachesStaticDataAndRecordsTheServer()
    {
        using TestServer server = Start(ACCOUNT, PASSWORD);
        // The answers are in place before the client connects. 1003 is the number the login
        // request goes out under, as the request read back below shows.
        server.Answer(1003, new LoginResponse { messageResponse = new MessageResponse(), roleId = 77 });
        server.Answer((int)CMD.CMD_GET_PLAYER_INFO, new PlayInfoResponse { messageResponse = new MessageResponse(), nickName = "Alice", level = 5 });
        server.Answer((int)CMD.GUIDE_INIT, new GuideResponse { messageResponse = new MessageResponse() });
        LoginController.Instance.Init(LoginController.LoginType.Login_type_nomral);
        GameWorld.RunFrames(2);
        Assert.Equal("serverChoose", Application.loadedLevelName);
        Assert.True(LoginController.Instance.IsSDKLoginSuccess);

        // choose server: the list opens on the range holding every server; click the second one
        Click("UILoginServerInfo(Clone)/Server");
        Transform servers = Find("UIServerChoosePanel(Clone)/Window/ServerTable/Background/DragPanel/Table");
        // The table fills over several frames. Three rows are the shipped server plus the two that
        // LoadServerList adds, and the wait gives up after 60 frames.
        GameWorld.RunUntil(() => servers.childCount == 3, 60);
        // Row 1 is the second server: id 2, named "Two".
        Assert.True(UICamera.Click(servers.GetChild(1).gameObject));
        Assert.Equal(2, LoginController.Instance._curLoginServer._id);
        Assert.Equal("Two", Find("UILoginServerInfo(Clone)/Server/Name").GetComponent<UILabel>().text);

        Click("UILoginServerInfo(Clone)/BtnEnter");
        TestServer.RunUntil(() => Object.FindObjectOfType(typeof(LoadStaticRes)) != null);
        LoginRequest login = server.Request<LoginRequest>(1003);
        // The login request carries the signed-in account as uuid and the id of the chosen server.
        Assert.Equal((ACCOUNT, 2), (login.uuid, login.serverId));
        Assert.Equal(2, PlayerPrefs.GetInt("last_login_server", -1));
        UserLoginInfo record = UserLoginRecord.Instance.GetInfoListForCurUser()[0];
        Assert.Equal((2, 77L, "Alice", 5, ACCOUNT), (record._serverId, record._roleId, record._name, record._lv, record._userId));
        Assert.Contains("\"serverId\":2", PlayerPrefs.GetString(UserLoginRecord.KEY_USER_SERVER_RECORD));
    }

    [Fact]
    public void RefusedSignInStaysAtTheLoginStepAndEnterAsksTheSignInAgain()
    {
        using TestServer server = Start(ACCOUNT, "wrong-password");
        // The service holds the right password while the client sends a wrong one, so the first
        // sign-in is refused.
        PalmLoginSDK.Instance.Register(ACCOUNT, PalmLoginSDK.MD5(PASSWORD));   // the account the service holds
        LoginController.Instance.Init(LoginController.LoginType.Login_type_nomral);
        GameWorld.RunFrames(2);
        Assert.False(LoginController.Instance.IsSDKLoginSuccess);
        Assert.Equal(Language.Get("登录失败"), LastMessage());

        // Only the password the client sends changes. Enter after a refused sign-in signs in again
        // instead of connecting.
        SDKAccount.Password = PASSWORD;
        Click("UILoginServerInfo(Clone)/BtnEnter");
        GameWorld.RunFrames(2);
        Assert.True(LoginController.Instance.IsSDKLoginSuccess);
        Assert.Equal(SocketConnectStatus.SOCKET_CONNECT_NULL, Game.getGame().SocketConnect);   // the next Enter connects
    }

    [Fact]
    public void DisabledServerShowsItsMessageInsteadOfConnecting()
    {
        using TestServer server = Start(ACCOUNT, PASSWORD);
        LoginController.Instance.Init(LoginController.LoginType.Login_type_nomral);
        GameWorld.RunFrames(2);
        // the default server is the last of the list: server 3, disabled
        Assert.Equal(Global.GetServerStateDescribe(1), Find("UILoginServerInfo(Clone)/Server/State").GetComponent<UILabel>().text);

        Click("UILoginServerInfo(Clone)/BtnEnter");
        GameWorld.RunFrames(2);
        Assert.Equal(MAINTENANCE, LastMessage());
        Assert.Equal(SocketConnectStatus.SOCKET_CONNECT_NULL, Game.getGame().SocketConnect);
    }

    // a fresh game as MainGame leaves it (client config and tips read, frame pump running), the account given to the
    // sign-in stand-in, and a game server on this machine named by the server list
    private static TestServer Start(string account, string password)
    {
        // Reset comes first so that no singleton keeps state from an earlier test.
        GameWorld.Reset();
        SDKAccount.Account = account;
        SDKAccount.Password = password;
        GameDontDestroy.Instance.Init();
        Game.getGame()._wsTipsInfoContainer = WSTipsInfoContainer.LoadData((TextAsset)Resources.Load("package_Data/p_tips"));
        TestServer server = new TestServer();
        LoadServerList(server.Port);
        return server;
    }

    // the shipped client config, read the way MainGame reads it, with two more servers on this machine:
    // 2 at the test's server, 3 disabled
    private static void LoadServerList(int port)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(Path.Combine(GameWorld.ResourcesPath, Global.CLIENT_CONFIG_FILE));
        XmlElement list = doc["list"]["serverInfo"];
        // Both servers point at the test server's port on this machine. Status 1 with a message
        // makes server 3 the disabled one, and that message is what Enter shows.
        list.InnerXml += "<server id=\"2\" showID=\"2\" name=\"Two\" ipAddress=\"127.0.0.1\" prot=\"" + port + "\" status=\"0\" message=\"\"/>"
            + "<server id=\"3\" showID=\"3\" name=\"Three\" ipAddress=\"127.0.0.1\" prot=\"" + port + "\" status=\"1\" message=\"" + MAINTENANCE + "\"/>";
        // LoadData reads the whole document, so the count of 3 below means the shipped config
        // holds one server.
        Assert.True(LCClientConfigMrg.LoadData(Encoding.UTF8.GetBytes(doc.OuterXml), new PGResult(), LCClientConfigMrg.EConfigFileType.EConfigType_Client));
        Assert.Equal(3, LCClientConfig.Instance._serverList.Count);
    }

    internal static Transform Find(string path) => CityTests.Find(path);

    internal static void Click(string path)
    {
        Assert.True(UICamera.Click(Find(path).gameObject), "not clickable: " + path);
        GameWorld.RunFrames(1);
    }

    internal static string LastMessage()
    {
        WSMessageDlg dlg = (WSMessageDlg)Object.FindObjectOfType(typeof(WSMessageDlg));
        // This fails when no message dialog is showing, rather than returning text from an earlier
        // one.
        Assert.NotNull(dlg);
        return dlg._lbMsg.text;
    }
}
