using UnityEngine;
using System.Collections;

/// <summary>
/// The login screen: the chosen server with its state, and the buttons to enter the game, choose a
/// server, open the user centre, and (for the game's own accounts) register or change the password.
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
    public const string PATH_REGISTRATION = "/package_UI/Login/UIRegistrationPanel";
    public const string PATH_MODIFY_PWD = "/package_UI/Login/UIModifyPwdPanel";

    public UILabel _labelServerName;
    public UILabel _labelServerState;
    public UILabel _labelVersion;
    public GameObject _btnEnter;
    public GameObject _btnChooseServer;
    public GameObject _btnUserCenter;
    public GameObject _btnRegister;
    public GameObject _btnModifyPwd;

    void Start()
    {
        Init();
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
        }
        RefreshServer();
    }

    private void UserCenter()
    {
        LoginController.Instance.UserCenter();
    }

    private void Register()
    {
        UIRegistrationPanel panel = OpenPanel<UIRegistrationPanel>(PATH_REGISTRATION);
        if (panel != null)
        {
            panel.init();
        }
    }

    private void ModifyPwd()
    {
        UIModifyPwdPanel panel = OpenPanel<UIModifyPwdPanel>(PATH_MODIFY_PWD);
        if (panel != null)
        {
            panel.init();
        }
    }

    private T OpenPanel<T>(string path) where T : Component
    {
        GameObject res = PGResouceManage.Instance.InstantiateRes(path, ".prefab", typeof(GameObject), false) as GameObject;
        if (res == null)
        {
            return null;
        }
        GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, res, null, UIRootManage.UIType.UI_TYPE_DEFAULT);
        return go != null ? go.GetComponent<T>() : null;
    }
}
