using UnityEngine;
using System.Collections;

/// <summary>
/// The login screen: the chosen server with its state, and the buttons to enter the game, choose a
/// server, open the user centre, and (for the game's own accounts) register or change the password;
/// the bulletin shows over it.
/// Prefab: /package_UI/Login/UILoginServerInfo
/// </summary>
public class UILoginServerInfo : MonoBehaviour
{
    /// <summary>
    /// The "status" of a server in the client config's server list.
    /// </summary>
    public enum ServerStatus
    {
        NORMAL = 0,
        DISABLE = 1,
    }

    public const string PATH_SERVER_CHOOSE = "/package_UI/Login/UIServerChoosePanel";
    public const string PATH_NOTICE = "/package_UI/public/UINoticePanel";

    public UILabel _labelServerName;
    public UILabel _labelServerState;
    public UILabel _labelVersion;
    public GameObject _btnEnter;
    public GameObject _btnChooseServer;
    public GameObject _btnUserCenter;
    public GameObject _btnRegister;
    public GameObject _btnModifyPwd;

    public const string PATH = "/package_UI/Login/UILoginServerInfo";
    public const string SCENE = "serverChoose";

    /// <summary>
    /// Opens the login screen under the UI root's centre anchor. It is kept through the load of scene
    /// "serverChoose" (which LoginController starts in the same frame) and closes when another scene loads.
    /// </summary>
    public static UILoginServerInfo Open()
    {
        GameObject res = PGResouceManage.Instance.InstantiateRes(PATH, ".prefab", typeof(GameObject), false) as GameObject;
        GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, res, null, UIRootManage.UIType.UI_TYPE_DEFAULT);
        if (go == null)
        {
            return null;
        }
        UIRootManage.SetDontDestroyOnLoad(go);
        return go.GetComponent<UILoginServerInfo>();
    }

    void Start()
    {
        Init();
    }

    void OnLevelWasLoaded(int level)
    {
        if (Application.loadedLevelName.CompareTo(SCENE) != 0)
        {
            Destroy(gameObject);
        }
    }

    public void Init()
    {
        WSUITools.GetOrAddUIButtonMessage(_btnEnter, gameObject, "EnterGame");
        WSUITools.GetOrAddUIButtonMessage(_btnChooseServer, gameObject, "ChooseServer");
        WSUITools.GetOrAddUIButtonMessage(_btnUserCenter, gameObject, "UserCenter");
        WSUITools.GetOrAddUIButtonMessage(_btnRegister, gameObject, "Register");
        WSUITools.GetOrAddUIButtonMessage(_btnModifyPwd, gameObject, "ModifyPwd");

        bool ownAccount = Global.Channel == ChannelType.Channel_OurGame;
        NGUITools.SetActive(_btnRegister, ownAccount);
        NGUITools.SetActive(_btnModifyPwd, ownAccount);
        if (_labelVersion != null)
        {
            _labelVersion.text = Global.ClientVersion;
        }
        RefreshServer();

        // the bulletin: the client config's notice file, shown over the login screen and kept with it
        string notice = LCClientConfig.Instance._clientConfig._noticePath;
        if (!string.IsNullOrEmpty(notice))
        {
            OpenPanel<UINoticePanel>(PATH_NOTICE, gameObject).init(Language.Get("公告"), notice);
        }
    }

    /// <summary>
    /// Shows the server LoginController will connect to.
    /// </summary>
    public void RefreshServer()
    {
        LCClientConfig.ServerInfo server = LoginController.Instance._curLoginServer;
        if (server == null)
        {
            _labelServerName.text = Language.Get("请选择服务器");
            _labelServerState.text = string.Empty;
            return;
        }
        _labelServerName.text = server._name;
        _labelServerState.text = Global.GetServerStateDescribe(server._status);
    }

    private void EnterGame()
    {
        if (LoginController.Instance._curLoginServer == null)
        {
            WSMessageDlg.DoModal(Language.Get("请选择服务器"), true);
            return;
        }
        LoginController.Instance.LoginGame();
    }

    private void ChooseServer()
    {
        UIServerChoosePanel panel = OpenPanel<UIServerChoosePanel>(PATH_SERVER_CHOOSE);
        if (panel != null)
        {
            panel.init(ServerChosen);
        }
    }

    /// <summary>
    /// UIServerChoosePanel's callback with the chosen server id.
    /// </summary>
    private void ServerChosen(int id)
    {
        LCClientConfig.ServerInfo server = LCClientConfig.Instance.GetServerInfo(id);
        if (server != null)
        {
            LoginController.Instance._curLoginServer = server;
            LoginController.Instance.SaveLastLoginServer(id);
        }
        RefreshServer();
    }

    private void UserCenter()
    {
        LoginController.Instance.UserCenter();
    }

    // the game's own accounts: the sign-in service opens its panels and answers them
    private void Register()
    {
        PalmLoginSDK.Instance.OpenRegisterPanel();
    }

    private void ModifyPwd()
    {
        PalmLoginSDK.Instance.OpenPwdModify();
    }

    private T OpenPanel<T>(string path, GameObject parent = null) where T : Component
    {
        GameObject res = PGResouceManage.Instance.InstantiateRes(path, ".prefab", typeof(GameObject), false) as GameObject;
        if (res == null)
        {
            return null;
        }
        GameObject go = UIRootManage.AddChild(parent ?? UIRootManage.Instance._anchorCenter.gameObject, res, null, UIRootManage.UIType.UI_TYPE_DEFAULT);
        return go != null ? go.GetComponent<T>() : null;
    }
}
