/*
 * Runs the client login as a state machine in which SetStatus performs the action for each
 * LoginStatus. SDK callbacks in PlatformCallback, the socket-polling coroutine and server replies
 * in OnReceiveEvent each move it to the next state. A normal login goes Begin, SDKInitPlatform,
 * SDKLogin, then ConnectSocket once LoginGame is called after SDK success, then SendLogin,
 * SendPlayerInfo, SendGuide and Finish; reconnection enters at ConnectSocket. The SDK login result
 * is stored in _userId and _token, which SendLogin sends to the server. Finish opens the loading
 * panel, and LoadResource loads static and player data before loading the next scene.
 */
using UnityEngine;
using System.Collections;
using ixteTro;
using System.Collections.Generic;
using System.IO;

public class LoginController : MonoBehaviour
{
    /// <summary>
    /// Chosen in Init; it picks the entry state and, in LoadResource, the progress profile and the
    /// scene to load.
    /// </summary>
    public enum LoginType
    {
        Login_type_nomral,
        Login_type_reconnection,
        Login_type_Logout,
    }

    /// <summary>
    /// Each value is handled by one case in SetStatus. Once Finish is reached, OnReceiveEvent
    /// ignores all further packets.
    /// </summary>
    enum LoginStatus
    {
        Begin,
        SDKInitPlatform,
        SDKLogin,
        ConnectSocket,
        SendLogin,
        SendPlayerInfo,
        SendGuide,
        Finish,
        Logout,
    }


    private static LoginController _instance = null;

    private const string KEY_LastLoginServer = "last_login_server";

    private LoginType _loginType;
    private LoginStatus _status;

	/// <summary>
	/// The server to connect to. ConnectSocket reads its address and port, and its id is saved
	/// after a successful login so the next launch selects it again.
	/// </summary>
	public LCClientConfig.ServerInfo _curLoginServer = null;
    /// <summary>
    /// Copied from the login response for use by other code after login.
    /// </summary>
    public string _centerServerIp;
    public int _centerServerPort;

    private OnDelegateWithStr _stringDelegate;
    private SexType _sexType;
    private UIQueueInfoPanel _queueInfoScript;

    /// <summary>
    /// Filled only from a "loginSuccess" platform message (fields 1 and 2) and sent by SendLogin.
    /// </summary>
    public string _userId;
    public string _token;

    public LoginType loginType
    {
        get
        {
            return _loginType;
        }
    }

    #region 与平台沟通相关
    private OnEventCallback _onEventCallback;
    public OnEventCallback onEventCallback
    {
        get
        {
            return _onEventCallback;
        }
        set
        {
            _onEventCallback = value;
        }
    }
    /// <summary>
    /// Set by a "loginSuccess" callback and cleared by SDKLogout. LoginGame and LoginTencent use it
    /// to choose between a fresh SDK login and a direct socket connect.
    /// </summary>
    private bool _isSDKLoginSuccess = false;

    public bool IsSDKLoginSuccess
    {
        get
        {
            return _isSDKLoginSuccess;
        }
        set 
        {
            _isSDKLoginSuccess = value;
        }
    }
    #endregion

	private AsyncOperation _async;

    /// <summary>
    /// Finds an existing controller or creates one on a GameObject that is kept across scene loads,
    /// so OnEnable registers the packet handler only once.
    /// </summary>
    public static LoginController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(LoginController)) as LoginController;
                if (_instance == null)
                {
                    GameObject go = new GameObject("Login");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<LoginController>();
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Each login type enters the state machine at a different point: normal starts at Begin,
    /// logout restarts the SDK login for most channels, and reconnection goes straight to
    /// ConnectSocket.
    /// </summary>
    public void Init(LoginType loginType, OnEventCallback callback = null)
    {
        PGLogReport.Instance.Log("login Init");
        StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchStartLogin);
        _loginType = loginType;
        if(_loginType == LoginType.Login_type_nomral)
        {
            if (Application.loadedLevelName.CompareTo("serverChoose") != 0)
            {
                Game.LoadLevel("serverChoose");
            }

            // The saved id defaults to -1 when none was stored; if the lookup returns null, the
            // default server is used.
            int id = PlayerPrefs.GetInt(KEY_LastLoginServer, -1);
		    _curLoginServer = LCClientConfig.Instance.GetServerInfo(id);
            if (_curLoginServer == null)
            {
			    _curLoginServer = LCClientConfig.Instance.GetDefServerInfo();
            }
            _isSDKLoginSuccess = false;
            SetStatus(LoginStatus.Begin);
            
            AddNoticePanel();
            UILoginServerInfo.Open();
        }
        else if (_loginType == LoginType.Login_type_Logout)
        {
            if (Application.loadedLevelName.CompareTo("serverChoose") != 0)
            {
                Game.LoadLevel("serverChoose");
                UILoginServerInfo.Open();
            }

            // For these channels Init sets no new state, so login resumes only when another path
            // advances it.
            if (Global.Channel == ChannelType.Channel_PP_Jailbreak ||
                Global.Channel == ChannelType.Channel_Baidu_Jailbreak ||
                Global.Channel == ChannelType.Channel_eFun_iOS ||
                Global.Channel == ChannelType.Android_Efun ||
                Global.Channel == ChannelType.Channel_VTC_iOS ||
                Global.Channel == ChannelType.Android_Vtc ||
                Global.Channel == ChannelType.Channel_DJ_Jailbreak
                )
            {
            }
            else
            {
                SetStatus(LoginStatus.SDKLogin);
            }
        }
        else if (_loginType == LoginType.Login_type_reconnection)
        {
            Game.LoadLevel("Reconnectioin");
            SetStatus(LoginStatus.ConnectSocket);
        }
        PGLogReport.Instance.Log("login Init finish");
    }

    private void AddNoticePanel()
    {
        //公告界面
        GameObject newNoticeRes = PGResouceManage.Instance.InstantiateRes("/package_UI/public/UINewNoticePanel", ".prefab", typeof(GameObject), false) as GameObject;
        GameObject newNoticeGo = UIRootManage.AddChild(UIRootManage.Instance._anchorTop.gameObject, newNoticeRes, null, UIRootManage.UIType.UI_TYPE_TOP);
        newNoticeGo.AddComponent<DontDestroyOnLoad>();
        UINewNoticePanel newNoticeClass = (UINewNoticePanel)newNoticeGo.GetComponent<UINewNoticePanel>();
        newNoticeClass.Init(NoticeType.Urgent, -50f);
    }

    /// <summary>
    /// Opens the waiting indicator; ConnectSocket and the SDK callbacks close it on success or
    /// failure.
    /// </summary>
    public void LoginGame()
    {
        WSWaiting.Instance.Init(string.Empty);

        if (!_isSDKLoginSuccess)
        {
            SetStatus(LoginStatus.SDKLogin);
        }
        else
        {
            SetStatus(LoginStatus.ConnectSocket);
        }
    }

    #region 腾讯相关
    /// <summary>
    /// Starts the SDK login only once; after success it connects at once, skipping the SDK step.
    /// </summary>
    public void LoginTencent(bool isQQ)
    {
        if (!_isSDKLoginSuccess)
        {
            WMSDK.LoginTencent(isQQ);
        }
        else
        {
            SetStatus(LoginStatus.ConnectSocket);
        }
    }
    #endregion

    #region 用户中心
    /// <summary>
    /// For the listed channels the logout is fed through PlatformCallback as "logoutSuccess", which
    /// runs SDKLogout.
    /// </summary>
    public void LogoutUserCenter()
    {
        if (_onEventCallback != null)
        {
            _onEventCallback("logoutSuccess");
        }

        if (Global.Channel == ChannelType.Android_Tencent ||
            Global.Channel == ChannelType.Channel_eFun_iOS ||
            Global.Channel == ChannelType.Android_Efun ||
            Global.Channel == ChannelType.Channel_ElroTor_iOS ||
            Global.Channel == ChannelType.Android_ElroTor_Google ||
            Global.Channel == ChannelType.Android_ElroTor_Asus
            )
        {
            PlatformCallback("logoutSuccess");
        }
    }


    //登录后进入用户中心 直接注销
    public void UserCenter()
    {
        if (Global.Channel == ChannelType.Channel_OurGame)
        {
            PalmLoginSDK.Instance.EnterUserCenter();
        }
        else
        {
            if (_isSDKLoginSuccess)
            {
                // These channels open an in-game user-center panel whose logout button calls
                // LogoutUserCenter.
                if (Global.Channel == ChannelType.Android_Tencent ||
                    Global.Channel == ChannelType.Android_MuZhiWan ||
                    Global.Channel == ChannelType.Android_ZHZW ||
                    Global.Channel == ChannelType.Android_JiFeng ||
                    Global.Channel == ChannelType.Channel_eFun_iOS ||
                    Global.Channel == ChannelType.Android_Efun ||
                    Global.Channel == ChannelType.Channel_VTC_iOS ||
                    Global.Channel == ChannelType.Android_Vtc
                    )
                {
                    GameObject userCenterRes = PGResouceManage.Instance.InstantiateRes("/package_UI/Login/UI_Tencent_User_Center", ".prefab", typeof(GameObject), false) as GameObject;
                    GameObject userCenterGo = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, userCenterRes, null, UIRootManage.UIType.UI_TYPE_DEFAULT);
                    UITencentUserCenter userCenterScript = userCenterGo.GetComponent<UITencentUserCenter>();
                    if (userCenterScript != null)
                    {
                        userCenterScript.Init(LogoutUserCenter);
                    }
                }
                else if (Global.Channel == ChannelType.Channel_ElroTor_iOS ||
                         Global.Channel == ChannelType.Android_ElroTor_Google ||
                         Global.Channel == ChannelType.Android_ElroTor_Asus)
                {
                    string text = Language.Get("是否重新登入账号?");
                    // The user data value 100 makes MessageBoxCallback treat button index 1 as a
                    // request to log out.
                    WSMessageBox.DoModal(MessageBoxCallback, 100, Language.Get("提示"), text, Language.Get("确定"), Language.Get("取消"));
                }
                else
                {
                    WMSDK.EnterUserCenter();
                }
            }
            else
            {
                WSMessageDlg.DoModal(Language.Get("请先登录"), true);
            }
        }
    }

    #endregion



    /// <summary>
    /// Some states advance directly (Begin calls itself with SDKInitPlatform), while others start
    /// an action whose reply or callback calls SetStatus with the next state later.
    /// </summary>
    private void SetStatus(LoginStatus s)
    {
        _status = s;
        Debuger.Log(_status);
        switch (_status)
        {
            case LoginStatus.Begin:
                SetStatus(LoginStatus.SDKInitPlatform);
                break;
            case LoginStatus.SDKInitPlatform:
                InitPlatform();
                break;
            case LoginStatus.SDKLogin:
                SDKLogin();
                break;
            case LoginStatus.ConnectSocket:
                // In a test version a disabled server can still be entered; otherwise the server's
                // own message is shown and login stops here.
                if (Global.TEST_VERSION == true || _curLoginServer._status != (int)UILoginServerInfo.ServerStatus.DISABLE)
                {
                    // The client version must be at least the configured minimum, meaning
                    // CompareVersion returns 0 or more; older clients get a download prompt
                    // instead of a connection.
                    if (WSTools.CompareVersion(Global.ClientVersion, LCClientConfig.Instance._clientConfig._minClientVersion) >= 0)
                    {
                        StartCoroutine(ConnectSocket());
                    }
                    else
                    {
                        WSMessageDlg.DoModal(Language.GetForUGUI("请下载最新客户端!"), true);
                        WSWaiting.Instance.Close();
                    }
                }
                else
                {
                    WSMessageDlg.DoModal(_curLoginServer._message, true);
                    WSWaiting.Instance.Close();
                }
                break;
            case LoginStatus.SendLogin:
                StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchSendLogin);
                SendLogin();
                break;
            case LoginStatus.SendPlayerInfo:
                Game.getGame().SendRequestPlayerInfo(false);
                Game.getGame().SendRequestPlayerMoney(true);
                break;
            case LoginStatus.SendGuide:
                StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchSendGuide);
                Game.getGame().SendGuideInit(false);
                break;
            case LoginStatus.Finish:
                LoginSuccess();
                break;
        }
    }

    /// <summary>
    /// Called after SDK login succeeds. The user data value 30 makes the box's callback open the
    /// channel's download URL.
    /// </summary>
    void CheckVersion()
    {
        if (WSTools.CompareVersion( Global.ClientVersion , LCClientConfig.Instance._clientConfig._minClientVersion) < 0)
        {
            string text = Language.GetForUGUI("当前版本:{0} 最新版本:{1} 请下载最新版本!", Global.ClientVersion, LCClientConfig.Instance._clientConfig._newClientVersion);
            WSMessageBox.DoModal(MessageBoxCallback, 30, Language.GetForUGUI("提示"), text, Language.GetForUGUI("下载"));
        }
    }

    void MessageBoxCallback(int userData,int btIndex)
    {
        if(userData == 30)
        {
            // The download info is looked up by the channel code; if none is found, nothing opens.
            LCClientConfig.ClientDownloadInfo info = LCClientConfig.Instance.GetClientDownLoadInfo(Global.GetSDKInfo( SDKInfoType.ChannelCode));
            if(info != null)
            {
                Application.OpenURL(info._url);
            }
        }

        if (userData == 100 && btIndex == 1)
        {
            LogoutUserCenter();
        }
    }

    /// <summary>
    /// Pairs with OnDisable so server packets reach OnReceiveEvent only while this component is
    /// enabled.
    /// </summary>
    public void OnEnable()
    {
		Game.getGame().AddReceiveDelegate(OnReceiveEvent); 
	}
	
	public void OnDisable()
    {
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent); 
	}
	
	public void SaveLastLoginServer(int id)
    {
        PlayerPrefs.SetInt(KEY_LastLoginServer, id); 
		PlayerPrefs.Save();
	}
    
	/// <summary>
	/// Starts the socket and then polls its status once per frame until it succeeds, which moves
	/// the state to SendLogin, or fails, which just closes the waiting indicator.
	/// </summary>
	IEnumerator ConnectSocket() 
    {
        PGLogReport.Instance.Log("connect socket ip:" + _curLoginServer._ipAddress + " port: " + _curLoginServer._port);
        StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchConnectSocket);
        Game.getGame().CreateSocket(_curLoginServer._ipAddress, _curLoginServer._port);

		while (true)
        {
			if (Game.getGame().SocketConnect == SocketConnectStatus.SOCKET_CONNECT_FAIL)
			{
                PGLogReport.Instance.Log("connect socket fail ");
                WSWaiting.Instance.Close();
				yield break;
			}
			
			if (Game.getGame().SocketConnect == SocketConnectStatus.SOCKET_CONNECT_SUCCESS)
            {
                PGLogReport.Instance.Log("connect socket success ");
                WSWaiting.Instance.Close();
                SetStatus(LoginStatus.SendLogin);
                yield break;
            }
            
			// Any yielded value that is not a yield instruction makes Unity resume the coroutine
			// on the next frame.
			yield return -1;
		}
	}
	
	private void SendLogin()
    {
        Debug.Log("" + Global.Channel);
        // The channel Channel_OurGame sends the ids even when they are empty; other channels send
        // only when both _userId and _token are set.
        if (Global.Channel == ChannelType.Channel_OurGame )
        {
            Game.getGame().sendLogin(_userId, _token);
        }
        else
        {
            if (!string.IsNullOrEmpty(_userId) && !string.IsNullOrEmpty(_token))
            {
				Game.getGame().SendRequestLoginByPlatform(_userId, _token);
            }
            else
            {
                Debug.LogError("userId or token is null!");
            }
		}
		
	}
	
	/// <summary>
	/// Reached from the Finish state. It starts the heartbeat, opens the loading panel and starts
	/// LoadResource, which reads the panel's CurProgress.
	/// </summary>
	private void LoginSuccess() {
        if (_loginType == LoginType.Login_type_reconnection)
        {
            WSWaiting.Instance.Close();
        }
		
        GameDontDestroy.Instance.startHeartBeat();

        Loading.Instance.StartLoading("UGUI/bg_orange_fade2");
        InitAtlas();
        StartCoroutine(LoadResource());
	}
    
    /// <summary>
    /// Each atlas prefab is loaded and its UIAtlas stored on the Game object; the prefab must have
    /// a UIAtlas component.
    /// </summary>
    private void InitAtlas()
    {
        Object go = PGResouceManage.Instance.InstantiateRes("/package_Atas_Equip/Prefab/Equip_Atlas", ".prefab", typeof(Object), false);
        GameObject equipAtlas = (GameObject)go;
        Game.getGame()._equipAtlas = equipAtlas.GetComponent<UIAtlas>();

        go = PGResouceManage.Instance.InstantiateRes("/package_Atas_Icon/Prefab/Icon_Atlas", ".prefab", typeof(Object), false);
        GameObject iconAtlas = (GameObject)go;
        Game.getGame()._iconAtlas = iconAtlas.GetComponent<UIAtlas>();

        go = PGResouceManage.Instance.InstantiateRes("/package_Atlas_Normal/Prefab/Atlas_Normal", ".prefab", typeof(Object), false);
        GameObject normalAtlas = (GameObject)go;
        Game.getGame()._normalAtlas = normalAtlas.GetComponent<UIAtlas>();
    }

    /// <summary>
    /// Picks a progress profile from the login type and whether the first battle is done, then
    /// waits on the static data and player info loaders in turn, and ends by loading the Battle or
    /// RPG scene.
    /// </summary>
    IEnumerator LoadResource()
    {
        StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchStartLoadResource);
        Loading.Instance.UpdateLoadProgress(0);
        if (_loginType == LoginType.Login_type_nomral)
        {
            if (!Game.getGame()._playerInfo._guideManage.IsFirstBattleFinish())
            {
                GameProgress.SetType(GameProgress.GameProgressType.Game_Progress_Frist);
            }
            else
            {
                GameProgress.SetType(GameProgress.GameProgressType.Game_Progress_Default);
            }
        }
        else if (_loginType == LoginType.Login_type_reconnection)
        {
            if (!Game.getGame()._playerInfo._guideManage.IsFirstBattleFinish())
            {
                GameProgress.SetType(GameProgress.GameProgressType.Game_Progress_Frist);
            }
            else if (Application.loadedLevelName.CompareTo("scene_rpg") != 0)
            {
                GameProgress.SetType(GameProgress.GameProgressType.Game_Progress_Reconnection);
            }
            else
            {
                GameProgress.SetType(GameProgress.GameProgressType.Game_Progress_ReconnectionRPG);
            }
        }
        else if (_loginType == LoginType.Login_type_Logout)
        {
            if (!Game.getGame()._playerInfo._guideManage.IsFirstBattleFinish())
            {
                GameProgress.SetType(GameProgress.GameProgressType.Game_Progress_Frist);
            }
            else
            {
                GameProgress.SetType(GameProgress.GameProgressType.Game_Progress_Logout);
            }
        }

        InitAtlas();
        // Each stage maps its own 0–1 progress onto a slice of the bar starting at the current
        // value: if the bar is at 0.1 and the step is 0.4, loader progress 0.5 shows 0.5 × 0.4 +
        // 0.1 = 0.3.
        float curProgress = Loading.Instance.CurProgress;
        float nextProgress = GameProgress.GetStep(GameProgress.GameProgressStep.Step_static_data);
        StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchLoadStaticRes);
        LoadStaticRes.Instance.Init();
        while (true)
        {
            if (LoadStaticRes.Instance.result == LoadStaticRes.Result.success)
            {
                break;
            }

            if (LoadStaticRes.Instance.result == LoadStaticRes.Result.error)
            {
                // On error a box is shown and the coroutine ends, so the loading panel stays open
                // and no scene is loaded.
                WSMessageBox.DoModal(null, -1, Language.GetForUGUI("提示"), LoadStaticRes.Instance.ErrorMessage + " : " + LoadStaticRes.Instance.State, Language.GetForUGUI("关闭"));
                yield break;
            }

            if (LoadStaticRes.Instance.result == LoadStaticRes.Result.run)
            {
                Loading.Instance.UpdateLoadProgress(LoadStaticRes.Instance.Progress * nextProgress + curProgress);
            }

            yield return -1;
        }

        StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchLoadPlayerInfo);
        LoadPlayerInfo.Instance.init();
        // Rebased on the value the static stage reached, so this stage's slice follows on from it.
        curProgress = Loading.Instance.CurProgress;
        nextProgress = GameProgress.GetStep(GameProgress.GameProgressStep.Step_dynamic_data);
        while (true)
        {
            if (LoadPlayerInfo.Instance.result == LoadPlayerInfo.Result.success)
            {
                break;
            }
            else if (LoadPlayerInfo.Instance.result == LoadPlayerInfo.Result.error)
            {
                WSMessageBox.DoModal(null, -1,Language.GetForUGUI("提示"), LoadPlayerInfo.Instance.ErrorMessage + " : " + LoadPlayerInfo.Instance.State, Language.GetForUGUI("关闭"));
                yield break;
            }

            if (LoadPlayerInfo.Instance.result == LoadPlayerInfo.Result.run)
            {
                Loading.Instance.UpdateLoadProgress(LoadPlayerInfo.Instance.Progress * nextProgress + curProgress);
            }

            yield return -1;
        }
        
		StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchLoadPlayerInfoFinish);
        //因为读取动态表时是异步 所以有可能读取的顺序不定 就会出现问题 所以读完静态表动态表后 刷新一遍；
        Game.getGame()._playerInfo._guideManage.RefreshGuide();

        // Reconnection only sets the first-battle, Reconnection or ReconnectionRPG profiles; both
        // reconnection profiles load RPG.
        if (_loginType == LoginType.Login_type_reconnection)
        {
            if (GameProgress.GetType() == GameProgress.GameProgressType.Game_Progress_Frist)
            {
                Game.LoadLevel("Battle");
            }
            else if(GameProgress.GetType() == GameProgress.GameProgressType.Game_Progress_Reconnection)
            {
                Game.LoadLevel("RPG");
            }
            else if (GameProgress.GetType() == GameProgress.GameProgressType.Game_Progress_ReconnectionRPG)
            {
                Game.LoadLevel("RPG");
            }
        }
        else
        { 
            if (GameProgress.GetType() == GameProgress.GameProgressType.Game_Progress_Frist)
            {
                Game.LoadLevel("Battle");
            }
            else
            {
                //引导 剧情什么的
                 Game.LoadLevel("RPG");
            }
        }
    }

    /// <summary>
    /// Handles the login replies in order. CMD_LOGIN moves on to player info, CMD_GET_PLAYER_INFO
    /// to the guide, and GUIDE_INIT to Finish, after which packets are ignored.
    /// </summary>
    private void OnReceiveEvent(int cmd, byte[] data)
    {
        if (_status == LoginStatus.Finish)
        {
            return;
        }

		switch ((CMD)cmd) {
		case CMD.CMD_LOGIN:
			LoginResponse lginRes = ProtoBuf.Serializer.Deserialize<LoginResponse>(Game.BytesToStream(data));
            PGLogReport.Instance.Log("CMD_LOGIN receive : " + Game.ObjectToXml(lginRes));
			if (lginRes.messageResponse.state == 0) {
				// A role id of 0 or less with state 0 means the player is queued; the queue panel
				// is created once here, and CMD_QUEUE_INFO updates its text afterwards.
				if (lginRes.roleId > 0) {
                    // On this channel an SDK query runs here instead of moving to SendPlayerInfo.
                    if (Global.Channel == ChannelType.Android_Tencent)
                    {
                        WMSDK.TencentGetDiamond();
                    }
                    else
                    {
                        SetStatus(LoginStatus.SendPlayerInfo);
                    }
					SaveLastLoginServer(_curLoginServer._id);
                    //创建一个只有本角色目录 层级比较浅 比较容易打开 方便测试
                    CreateUserFolder( lginRes.roleId.ToString());
                    // The chat manager is recreated so a new login does not keep the previous
                    // session's chat state.
                    ChatManage.Deleate();
                    ChatManage.Instance.Init();

                    StepAnalytics.Instance.LoginUser();
                    _centerServerIp = lginRes.centerServerIp;
                    _centerServerPort = lginRes.centerServerPort;
				}
				else {
                    string text = Language.Get("当前服务器繁忙,排队人数:{0}", lginRes.queueCount);
                    if (_queueInfoScript == null)
                    {
                        GameObject quereRes = PGResouceManage.Instance.InstantiateRes("/package_UI/Login/UIQueueInfoPanel", ".prefab", typeof(GameObject), false) as GameObject;
                        GameObject quereGo = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, quereRes, null, UIRootManage.UIType.UI_TYPE_DEFAULT);
                        _queueInfoScript = (UIQueueInfoPanel)quereGo.GetComponent<UIQueueInfoPanel>();
                        _queueInfoScript.UpdateQueueInfo(text);
                    }
				}
			} else {
				
				WSMessageDlg.DoModal(lginRes.messageResponse.msg, true);
                PGLogReport.Instance.Log("LoginController OnReceiveEvent CMD.CMD_LOGIN DisconnectSocket");
                // A failed login drops the socket and marks the disconnect as self-initiated.
                Game.getGame().DisconnectSocket();
                Game.getGame().SetDisconectType(Game.DisConnectType.Self);
			}
			break;
        case CMD.CMD_QUEUE_INFO:
            SendQueueInfoResponse queueRes = ProtoBuf.Serializer.Deserialize<SendQueueInfoResponse>(Game.BytesToStream(data));
            Game.DebugPort(CMD.CMD_QUEUE_INFO, queueRes, 1);
            string textQueue = Language.Get("当前服务器繁忙,排队人数:{0}", queueRes.queueCount);
            if (_queueInfoScript != null)
            {
                _queueInfoScript.UpdateQueueInfo(textQueue);
            }
            break;
		case CMD.CMD_CREATE_ROLE:
			CreateRoleResponse createRoleRes = ProtoBuf.Serializer.Deserialize<CreateRoleResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.CMD_CREATE_ROLE, createRoleRes, 1);
			if (createRoleRes.messageResponse.state == 0) {
			} else {
				WSMessageDlg.DoModal(createRoleRes.messageResponse.msg, true);
			}
			break;
		case CMD.CMD_GET_PLAYER_INFO:

			PlayInfoResponse playInfoRes = ProtoBuf.Serializer.Deserialize<PlayInfoResponse>(Game.BytesToStream(data));
            PGLogReport.Instance.Log("CMD_GET_PLAYER_INFO Receive : " + Game.ObjectToXml(playInfoRes));
            if (playInfoRes.messageResponse.state == 0)
            {
                // The next state is set before the record update below, so the guide request is
                // already sent even if the record code fails.
                SetStatus(LoginStatus.SendGuide);
                PlayerInfo playerInfo = Game.getGame()._playerInfo;
                GATransit.SetUserInfo(playerInfo._roleId.ToString(), playerInfo._nickName, playerInfo._level, _curLoginServer._name);
                UserLoginInfo loginInfo = new UserLoginInfo();
                loginInfo._roleId = playerInfo._roleId;
                loginInfo._name = playerInfo._nickName;
                loginInfo._iconName = playerInfo._icon;
                loginInfo._lv = playerInfo._level;
                loginInfo._serverId = _curLoginServer._id;
                loginInfo._userId = _userId;
                UserLoginRecord.Instance.UpdateRecord(loginInfo);

                //登录成功后 做点小事
                SDKManage.getInstance().AfterLogin();
			}
			else {
				WSMessageDlg.DoModal(playInfoRes.messageResponse.msg, true);
			}
			break;
        case CMD.GUIDE_INIT:   
            GuideResponse guideRes = ProtoBuf.Serializer.Deserialize<GuideResponse>(Game.BytesToStream(data));
            PGLogReport.Instance.Log("GUIDE_INIT receive : " + Game.ObjectToXml(guideRes));
            Game.DebugPort(CMD.GUIDE_INIT, guideRes, 1);
			if (guideRes.messageResponse.state == 0)
            {
                // With guides disabled, ids 1 through 26 (26 entries) are passed in as done.
                if (Global.GUIDE)
                {
                    Game.getGame()._playerInfo._guideManage.InitGuide(guideRes.doneList);
                }
                else
                {
                    List<int> list = new List<int>();
                    for (int i = 1; i <= 26; ++i)
                    {
                        list.Add(i);
                    }
                    Game.getGame()._playerInfo._guideManage.InitGuide(list);
                }

                SetStatus(LoginStatus.Finish);
			}
			else {
				WSMessageDlg.DoModal(guideRes.messageResponse.msg, true);
			}
			break;
		default:
			break;
		}
	}

    /// <summary>
    /// The delegate and sex are stored in fields, so RandomName uses the latest request.
    /// </summary>
    public void GetOneRandomName(OnDelegateWithStr del, SexType sex = SexType.Male)
    {
        _stringDelegate = del;
        _sexType = sex;

        RandomName();
    }

    /// <summary>
    /// Both the chosen name list and the family list must be non-empty, because int Random.Range(0,
    /// n) returns a value from 0 to n-1 and that value is used as an index.
    /// </summary>
    private void RandomName()
    {
        List<WSNameInfo> nameInfoList;
        if (_sexType == SexType.Male)
        {
            nameInfoList = Game.getGame()._wsNameInfoContainer._prototypeListM;
        }
        else
        {
            nameInfoList = Game.getGame()._wsNameInfoContainer._prototypeListF;
        }

        int familyCount = Game.getGame()._wsFamilyInfocontainer._prototypeList.Count;
        int nameCount = nameInfoList.Count;

        int familyIndex = UnityEngine.Random.Range(0, familyCount);
        int nameIndex = UnityEngine.Random.Range(0, nameCount);

        string name = Game.getGame()._wsFamilyInfocontainer._prototypeList[familyIndex]._family
                + nameInfoList[nameIndex]._name;

        if (_stringDelegate != null)
        {
            _stringDelegate(name);
        }
    }

    public string GetOneTips()
    {
		int count = Game.getGame()._wsTipsInfoContainer._prototypeList.Count;
		int index = UnityEngine.Random.Range(0, count);
		// Stored tips contain a literal backslash followed by n, which is replaced with a real
		// line break.
		return Game.getGame()._wsTipsInfoContainer._prototypeList[index]._tips.Replace("\\n", System.Environment.NewLine);
    }

    /// <summary>
    /// On mobile, channel SDKs reply by message to this GameObject's "PlatformCallback"; elsewhere
    /// the default SDK calls PlatformCallback directly. In both cases "configSuccess" moves the
    /// state to SDKLogin.
    /// </summary>
    private void InitPlatform()
    {
        StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchInitPaltform);
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Global.Channel == ChannelType.Channel_OurGame)
            {
                PalmLoginSDK.Instance.ConfigPlatform(PlatformCallback);
            }
            else
            {
                SDKManage.getInstance().InitPlatform(gameObject.name, "PlatformCallback");
            }

        }
        else
        {
            PalmLoginSDK.Instance.ConfigPlatform(PlatformCallback);
        }
    }

    void PlatformCallback(string msg)
    {
        Debuger.Log("msg " + msg);
        // Messages are '&'-separated with the key first; for example "loginSuccess&u1&t9" gives
        // _userId "u1" and _token "t9". Each branch reads as many fields as its key needs.
        string[] arr = msg.Split('&');
        string k = arr[0];
        if (k == "configSuccess")
        {
            SetStatus(LoginStatus.SDKLogin);
        }
        else if (k == "loginSuccess")
        {
            WSWaiting.Instance.Close();

            // A second login success while already logged in is treated as an account switch and
            // logs out instead.
            if (_isSDKLoginSuccess)
            {
                SDKLogout();
            }
            else
            {
                _isSDKLoginSuccess = true;
                _userId = arr[1];
                _token = arr[2];

                WSMessageDlg.DoModal(Language.Get("登录成功"), true);
                StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchSDKLoginFinsh);
                if (_onEventCallback != null)
                {
                    _onEventCallback("loginSuccess");
                }

                CheckVersion();
            }
        }
        else if (k == "loginFail")
        {
            WSWaiting.Instance.Close();

            WSMessageDlg.DoModal(Language.Get("登录失败"), true);
        }

        else if (k == "logoutSuccess")
        {
            SDKLogout();
        }
        else if (k == "QuitGame")
        {
            SDKQuitGame();
        }
        else if (k == "TencentInit")
        {
            // This branch reads fields 1 through 7 of the message, so it needs at least eight
            // parts.
            Game.getGame().SendTencentQuerySuccess(arr[1], arr[2], arr[3], arr[4], arr[5], arr[6], arr[7]);
        }
        else if (k == "paySuccess")
        {
            if (Global.Channel == ChannelType.Android_Tencent)
            {
                Game.getGame().SendTencentVerifySuccess(arr[1]);
            }
        }
        else if (k == "paySubmitted")
        {
        }
        else if(k == "payFail")
        {
            WSMessageBox.DoModal(null, 0, Language.Get("支付失败"), Language.Get(arr[1]), Language.Get("关闭"));
        }
        else if (k == "getRatingBack")
        {
            VTCSDK._ratingTitle = arr[1];
            VTCSDK._ratingStr = Language.Get("游戏评级为{0}", arr[1]);
        }
        else if (k == "getRemiderBack")
        {
            VTCSDK._gameTimeStr = arr[1];
        }
        else if (k == "shareFacebook")
        {
            string result = arr[1];
            if (result == "success")
            {
                Game.getGame().SendFbShareSuccess();
            }
        }
    }
    
	private void SDKLogin() {
        StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchSDKLogin);
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            SDKManage.getInstance().Login();
        }
        else
        {
            PalmLoginSDK.Instance.Login();
        }
    }

    /// <summary>
    /// Clearing the flag makes the next LoginGame start a fresh SDK login rather than a direct
    /// connect.
    /// </summary>
    void SDKLogout()
    {
        _isSDKLoginSuccess = false;
        if (Global.Channel == ChannelType.Channel_eFun_iOS)
        {
            eFunSDK.ShowPlatform(false, string.Empty);
        }


        Game.getGame().SetDisconectType(Game.DisConnectType.Self);
        Game.getGame().Logout();
    }

    void SDKQuitGame()
    {
        Application.Quit(); 
    }

	/// <summary>
	/// The folder is named after the role id under the persistent data path, and the global user
	/// paths point into it even when it already exists.
	/// </summary>
	private void CreateUserFolder(string folderName)
    {
		string directoy = Application.persistentDataPath + "/" + folderName;
        Global.FOLDER_USER = directoy;
        Global.FILE_USER_PRELUDE = directoy + "/prelude.dat";
		if (!Directory.Exists (directoy)) 
		{
			Directory.CreateDirectory (directoy);
		}
	}

    /// <summary>
    /// MD5加密
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public static string MD5(string s)
    {
        // Encoding.Default depends on the platform, so the same string can hash differently on
        // different systems.
        byte[] value = System.Text.Encoding.Default.GetBytes(s);
        System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        byte[] b2 = md5.ComputeHash(value);
        // BitConverter gives "AB-CD-..." pairs, and removing the dashes leaves 32 uppercase hex
        // characters.
        string ssss = System.BitConverter.ToString(b2).Replace("-", "");
		return ssss;
    }
}
