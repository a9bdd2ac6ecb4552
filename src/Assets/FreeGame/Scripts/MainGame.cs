/*
 * Drives game startup as a state machine: SetStatus runs each state's work on entry, and that work
 * moves to the next state when it is done. The work is a network check, a config download, package
 * downloads, loading the initial packages and reading config files. A state advances directly,
 * from a coroutine, from a loader callback or from LateUpdate polling the ResourceLoader. A
 * startup UGUI canvas with a loading panel shows each step and is destroyed once the config files
 * are read. Message boxes report problems and send the user's choice to MessageBoxEnvent, and the
 * sequence ends by starting the login flow.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MainGame : MonoBehaviour
{
    /// <summary>
    /// States in the order they are entered. Error has no entry action in SetStatus, so reaching it
    /// halts the sequence until a message box handler sets another state.
    /// </summary>
    enum StartStatus
    {
        Begin = 1,
        Check_Internet = 2,//检测网络 2
        Download_Config = 3,//下载config 3
        Dynamic_Res_Int = 4,//准备下载资源文件 4
        Dynamic_ResFinish = 5,//资源下载完成 5
        Init_Resource = 6,//读取初始化包资源 6
        Init_ResFile = 7, //读取配置文件资源 7
        Finish = 8, //完成 8
        Error = 9,
    }

    /// <summary>
    /// MessageBoxEnvent casts its userData to this enum. The integers passed to
    /// UGUIMessageBox.Instance.Init below use the same values, e.g. 2 for the no-network retry box
    /// and 3 for boxes that close the app.
    /// </summary>
    enum EMessageBoxEnvent
    {
        Invalid = -1,
        DownLoadResource = 0,
        InitResource = 1,
        CheckInternet = 2,
        CloseApp = 3,
        DownPackage = 4,
    }

    private StartStatus _curStatus = StartStatus.Begin;
    private bool isInitFinish = false;
    bool isDownLoadresource = true;

    /// <summary>
    /// Position in the server's download list for the current platform. It grows by one after each
    /// package or server-config failure, so the next entry is tried.
    /// </summary>
    private int _resDownLoadIndex = 0;

    private ResourceLoader _loader;
    private ResourceLoading _resourceLoading;
    private GameObject _UGUI;
    private GameObject _LoaderUI;

    string _downUrl = string.Empty;

    // Use this for initialization
    void Start()
    {
        Debuger.EnableLog = Global.LOG;
        if (Global.TEST_VERSION)
            HUDFPS.Instance.Init();

        Debuger.Log("Platform:" + Global.Platform + "      Channel:" + Global.Channel + "      channelCode:" + Global.GetSDKInfo(SDKInfoType.ChannelCode));

        //多语言初始化
        TextAsset txtAsset = Resources.Load("UGUI/localizationForGUI") as TextAsset;
        // The UGUI strings are loaded before InitUGUI and SetStatus because every loading-panel
        // text goes through Language.GetForUGUI. If this load fails, the keys themselves are
        // shown.
        if (!Language.LoadDataForUGUI(txtAsset))
        {
            Debug.LogError("UGUI多语言文件加载失败");
        }

        InitUGUI();
        //初始化全局路径
        InitGlobalPath();
        // Relies on InitGlobalPath above having filled PACKAGE_RESOURCE_TARGET_PATH, so packages
        // are read from the writable location.
        PackageLoader.Instance.SourcePath = Global.PACKAGE_RESOURCE_TARGET_PATH;
        PackageLoader.Instance.MaxLoadPackageCount = 100;
        GameDontDestroy.Instance.Init();
        // Needs _resourceLoading from InitUGUI, since entering a state writes the loading text.
        // Begin immediately chains to the network check.
        SetStatus(StartStatus.Begin);
        WiAniEventTest._eTest = false;
        // Saved quality setting, defaulting to 2 when none is stored.
        Global.CurGameQuality = PlayerPrefs.GetInt("IxteTro_QualityType", 2);
        GetDeviceUID();
    }

    private void GetDeviceUID()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            // On a phone the id comes from the native SDK, which is given this object's name and
            // the callback's method name. On other platforms Unity's own device id is passed
            // straight to the callback.
            SDK.GetDeviceUniqueIdentifier(gameObject.name, "GetDeviceUIDCallback");
        }
        else
        {
            GetDeviceUIDCallback(SystemInfo.deviceUniqueIdentifier);
        }
    }

    private void GetDeviceUIDCallback(string s)
    {
        // Stores the id, then records the device login and two launch steps. This runs after
        // SetStatus(Begin) in Start, so startup is already under way when these steps are
        // recorded.
        Global.SetDeviceUID(s);
        StepAnalytics.Instance.LoginDevice();
        StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchStartGame);
        StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchGetDeviceID);
    }

    private void InitUGUI()
    {
        _UGUI = Instantiate(Resources.Load("UGUI/Prefabs/CanvasUGUI")) as GameObject;
        _LoaderUI = Instantiate(Resources.Load("UGUI/Prefabs/UGUIResourceLoading")) as GameObject;
        // Setting transform.parent keeps the world position, so local position and scale are reset
        // to place the panel at the canvas origin at its own size.
        _LoaderUI.transform.parent = _UGUI.transform;
        _LoaderUI.transform.localPosition = Vector3.zero;
        _LoaderUI.transform.localScale = Vector3.one;
        _resourceLoading = _LoaderUI.GetComponent<ResourceLoading>();
    }


    private void InitGlobalPath()
    {
        Global.FILE_USER_LOGIN = Application.persistentDataPath + "/login.dat";
        Global.PATH_CONFIG = Application.persistentDataPath + "/config.xml";

        // Bundled packages are addressed inside the application's assets folder; "!/assets/" is
        // the form of a path into an Android APK. The target under persistentDataPath is the
        // writable copy.
        Global.PACKAGE_RESOURCE_SOURCE_PATH = Application.dataPath + "!/assets/PackageResource/";
        Global.PACKAGE_RESOURCE_TARGET_PATH = Application.persistentDataPath + "/PackageResource/";
    }

    void SetStatus(StartStatus status)
    {
        // Records the state, then does its entry work at once. States that finish synchronously
        // call SetStatus again from inside this call, so with the network up Begin, Check_Internet
        // and Download_Config all happen in one frame.
        _curStatus = status;
        Debuger.Log("MainGame SetStatus:" + _curStatus);
        switch (status)
        {
            case StartStatus.Begin:
                SetStatus(StartStatus.Check_Internet);
                break;
            case StartStatus.Check_Internet:
                _resourceLoading._LoadingType.text = Language.GetForUGUI("正在检测网络……");
                CheckInternet();
                break;
            case StartStatus.Download_Config:
                _resourceLoading._LoadingType.text = Language.GetForUGUI("正在下载配置文件……");
                StartCoroutine(DownLoadConfig());
                break;
            case StartStatus.Dynamic_Res_Int:
                _resourceLoading._LoadingType.text = Language.GetForUGUI("正在准备资源……");
                DypnamicRes();
                break;
            case StartStatus.Dynamic_ResFinish:
                _resourceLoading._LoadingType.text = Language.GetForUGUI("准备资源完成……");
                // Waits for the user. The 1 is EMessageBoxEnvent.InitResource, whose handler moves
                // on to Init_Resource.
                UGUIMessageBox.Instance.Init(MessageBoxEnvent, 1, Language.GetForUGUI("提示"), Language.GetForUGUI("资源下载完成"), string.Empty);
                break;
            case StartStatus.Init_Resource:
                _resourceLoading._LoadingType.text = Language.GetForUGUI("正在初始化资源……");
                InitResource();
                break;
            case StartStatus.Init_ResFile:
                _resourceLoading._LoadingType.text = Language.GetForUGUI("正在初始化文件资源……");
                StartCoroutine(InitRes());
                break;
            case StartStatus.Finish:
                _resourceLoading._LoadingType.text = Language.GetForUGUI("初始化资源完成……");
                InitResFinish();
                break;
        }
    }

    void LateUpdate()
    {
        UpdateStatus();
    }

    void UpdateStatus()
    {
        // Only Dynamic_Res_Int is polled. Each frame it copies the loader's title, info and
        // progress into the panel and reacts to the loader's status.
        switch (_curStatus)
        {
            case StartStatus.Dynamic_Res_Int:
                _resourceLoading.UpdateLoadingInfo(_loader._UITitle, _loader._UIInfo, _loader._UIScale);
                _resourceLoading.SetSlider(_loader._UIScaleValue);

                if (_loader.IsError())
                {
                    // Download and server-config failures retry with the next list entry. With
                    // three entries, failures at index 0 and 1 re-enter Dynamic_Res_Int with index
                    // 1 and then 2; a third failure makes the index 3, which ends in the error
                    // box. Any other loader error fails at once.
                    if (_loader._status == EResourceLoaderStatus.EDownloadPackageError ||
                    _loader._status == EResourceLoaderStatus.ELoadServerConfigError)
                    {
                        _resDownLoadIndex++;
                        List<string> resArr = LCClientConfig.Instance.GetResDownLoadList(Global.GetPlatformStr());

                        if (_resDownLoadIndex >= resArr.Count)
                        {

                            // The code shown is the hash code of the loader status enum, which for
                            // an enum is its underlying integer value.
                            UGUIMessageBox.Instance.Init(MessageBoxEnvent, 0, Language.GetForUGUI("提示"), Language.GetForUGUI("资源加载错误，错误码:{0}", _loader._status.GetHashCode()), string.Empty);
                            SetStatus(StartStatus.Error);
                            StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchDynamicResError);
                        }
                        else
                        {
                            SetStatus(StartStatus.Dynamic_Res_Int);
                        }
                    }
                    else
                    {
                        UGUIMessageBox.Instance.Init(MessageBoxEnvent, 0, Language.GetForUGUI("提示"), Language.GetForUGUI("资源加载错误，错误码:{0}", _loader._status.GetHashCode()), string.Empty);
                        SetStatus(StartStatus.Error);
                        StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchDynamicResError);
                    }
                }

                // ENotDownloadSucess goes straight to loading the initial packages. ESucess first
                // shows the completion box and waits for the user.
                if (_loader._status == EResourceLoaderStatus.ENotDownloadSucess)
                {
                    SetStatus(StartStatus.Init_Resource);
                }
                else if (_loader._status == EResourceLoaderStatus.ESucess)
                {
                    SetStatus(StartStatus.Dynamic_ResFinish);
                }
                break;
        }
    }

    void DypnamicRes()
    {
        // Reuses one ResourceLoader component and clears it before each attempt, then starts
        // downloading the list entry at _resDownLoadIndex. In file-load mode nothing is downloaded
        // and startup goes straight to Init_Resource.
        if (Global.RESLOADTYPE !=  EResLoadType.E_RESLOAD_TYPE_FILE)
        {
            if (_loader == null)
            {
                _loader = gameObject.AddComponent<ResourceLoader>();
            }
            _loader.Clear();

            //获取需要下载的资源包
            List<string> resArr = LCClientConfig.Instance.GetResDownLoadList(Global.GetPlatformStr());

            bool bDownPackage = true;
            // bDownPackage is cleared when the client is older than the server's minimum version,
            // or when running in the macOS editor, and it is then handed to the loader.
            if (WSTools.CompareVersion(Global.ClientVersion, LCClientConfig.Instance._clientConfig._minClientVersion) < 0)
            {
                //版本太老，需要提示重新下载网络安装包
                bDownPackage = false;
                
            }
            if (Application.platform == RuntimePlatform.OSXEditor)
            {
                bDownPackage = false;
            }

            // Only the first four attempts are recorded as launch steps.
            if (_resDownLoadIndex == 0)
                StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchDynamicRes1);
            else if (_resDownLoadIndex == 1)
                StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchDynamicRes2);
            else if (_resDownLoadIndex == 2)
                StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchDynamicRes3);
            else if (_resDownLoadIndex == 3)
                StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchDynamicRes4);

            // An index past the end of the list starts no download.
            if (_resDownLoadIndex < resArr.Count)
            {
                _loader.Begin(Global.PACKAGE_RESOURCE_SOURCE_PATH, Global.PACKAGE_RESOURCE_TARGET_PATH, resArr[_resDownLoadIndex], bDownPackage);
            }
        }
        else
        {
            SetStatus(StartStatus.Init_Resource);
        }
    }

    void InitResource()
    {
        //第一步加载第一个ipa包
        if (Global.RESLOADTYPE == EResLoadType.E_RESLOAD_TYPE_FILE)
        {
            SetStatus(StartStatus.Init_ResFile);
            return;
        }

        if (Global.RESLOADTYPE == EResLoadType.E_RESLOAD_TYPE_DYNAMIC_PART)//动态编辑器加载
        {
            if (!Global.IsDynamicLoad("package_UI"))
            {
                SetStatus(StartStatus.Init_ResFile);
                return;
            }
        }

        StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchInitResourceBegin);
        _resourceLoading.UpdateLoadingInfo(Language.GetForUGUI("正在读取初始化包......"), string.Empty, string.Empty);

        List<string> resArr = new List<string>();
        resArr.Add("package_Share_1");
        resArr.Add("package_Share_2");
        resArr.Add("package_Share_unity");
        resArr.Add("package_Share_Water");
        resArr.Add("package_UI");

        resArr.Add("package_image_tavern");
        resArr.Add("package_image_mapbg");
        resArr.Add("package_image_modelBig");
        resArr.Add("package_image_map1");
        resArr.Add("package_image_map2");
        resArr.Add("package_image_map3");
        resArr.Add("package_image_card");
        PackageLoader.Instance.LoadInitPackage(resArr.ToArray(), HandleResReady);
    }

    void HandleResReady(object sender, PackageLoader.InitPackageArgs args)
    {
        // On success, builds the finger-gestures initializer from package_Share_1, which the batch
        // has just loaded, and then moves on to the config files. On failure the box is given 3
        // (CloseApp), whose handler quits the application.
        if (args.Success)
        {
            //初始化手势操作
            GameObject sampleFingerGesturesInitializer = PGResouceManage.Instance.InstantiateRes("/package_Share_1/FingerGestures/Prefabs/Finger Gestures Initializer", ".prefab", typeof(GameObject), true) as GameObject;

            SetStatus(StartStatus.Init_ResFile);
            StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchInitResourceEnd);
        }
        else
        {
            UGUIMessageBox.Instance.Init(MessageBoxEnvent, 3, Language.GetForUGUI("提示"), Language.GetForUGUI("读取初始化包{0}出错!", args.Message), string.Empty);
            _resourceLoading.UpdateLoadingInfo(Language.GetForUGUI("正在读取初始化包......"), Language.GetForUGUI("读取初始化包{0}出错!", args.Message), string.Empty);
            SetStatus(StartStatus.Error);
            StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchInitResourceError);
        }
    }

    /// <summary>
    /// Reads five text assets one after another: the client config, the game localization, the
    /// tips, the family names and the names. Each is parsed into Game's containers and then
    /// released. If an asset is missing, its path is written into the info text and the coroutine
    /// ends, leaving the state at Init_ResFile with no retry.
    /// </summary>
    IEnumerator InitRes()
    {
        StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchInitResBegin);
        string dataPath = "/package_Config/p_client_config";

        PGResultObject refRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, dataPath, ".xml", typeof(TextAsset), true));
        if (refRes.Obj == null)
        {
            _resourceLoading._LoadingInfo.text = Language.GetForUGUI("读取{0}错误", dataPath);
            yield break;
        }

        TextAsset realPlayer = refRes.Obj as TextAsset;
        Game.getGame()._config.Init(realPlayer);
        PGResouceManage.Instance.DestroyRes(realPlayer, 0.0f);

        //加载多语言
        dataPath = "/package_Txt/localization";
        refRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, dataPath, ".txt", typeof(TextAsset), true));
        if (refRes.Obj == null)
        {
            _resourceLoading._LoadingInfo.text = Language.GetForUGUI("读取{0}错误", dataPath);
            yield break;
        }

        realPlayer = refRes.Obj as TextAsset;
        // Game localization is loaded here, before login, because Language.Get returns raw keys
        // for anything not yet in its table.
        if (!Language.LoadData(realPlayer))
        {
            _resourceLoading._LoadingInfo.text = Language.GetForUGUI("多语言文件加载失败");
            yield break;
        }
        PGResouceManage.Instance.DestroyRes(realPlayer, 0.0f);


        //提示配置文件加载
        dataPath = "/package_Data/p_tips";
        refRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, dataPath, ".xml", typeof(TextAsset), true));
        if (refRes.Obj == null)
        {
            _resourceLoading._LoadingInfo.text = Language.GetForUGUI("读取{0}错误", dataPath);
            yield break;
        }

        realPlayer = refRes.Obj as TextAsset;
        Game.getGame()._wsTipsInfoContainer = WSTipsInfoContainer.LoadData(realPlayer);
        PGResouceManage.Instance.DestroyRes(realPlayer, 0.0f);


        dataPath = "/package_Name/p_family";
        refRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, dataPath, ".xml", typeof(TextAsset), true));
        if (refRes.Obj == null)
        {
            _resourceLoading._LoadingInfo.text = Language.GetForUGUI("读取{0}错误", dataPath);
            yield break;
        }
        TextAsset textAsset = refRes.Obj as TextAsset;
        Game.getGame()._wsFamilyInfocontainer = WSFamilyInfoContainer.LoadData(textAsset);
        PGResouceManage.Instance.DestroyRes(textAsset, 0.0f);

        refRes = new PGResultObject();
        dataPath = "/package_Name/p_name";
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, dataPath, ".xml", typeof(TextAsset), true));
        if (refRes.Obj == null)
        {
            _resourceLoading._LoadingInfo.text = Language.GetForUGUI("读取{0}错误", dataPath);
            yield break;
        }
        textAsset = refRes.Obj as TextAsset;
        Game.getGame()._wsNameInfoContainer = WSNameInfoContainer.LoadData(textAsset);
        PGResouceManage.Instance.DestroyRes(textAsset, 0.0f);

        // Finish starts login and writes to the loading panel, so it comes before the canvas is
        // destroyed. The panel is a child of _UGUI and is removed with it.
        SetStatus(StartStatus.Finish);
        StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchInitResEnd);

        Destroy(_UGUI);
    }

    void InitResFinish()
    {
        Crashes.Instance.UploadCrashReport();
        //加载完成进入登录
        LoginController.Instance.Init(LoginController.LoginType.Login_type_nomral, null);
    }
    void CheckInternet()
    {
        // With no network the box offers a retry. Its 2 maps to CheckInternet, so the check
        // repeats until a connection is found; otherwise startup moves on to the config download.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            UGUIMessageBox.Instance.Init(MessageBoxEnvent, 2, Language.GetForUGUI("提示"), Language.GetForUGUI("未检测到网络连接……"), Language.GetForUGUI("重试"));
            return;
        }
        else
        {
            SetStatus(StartStatus.Download_Config);
        }
    }

    IEnumerator DownLoadConfig()
    {
        // Waits two frames, then starts the config manager with every config URL and polls its
        // PGResult once per frame. ENull shows the progress message and keeps waiting, ESuccess
        // moves on to the resource download, and EFail shows a box with 3 (CloseApp).
        yield return -1;
        yield return -1;
        GameObject downLoadConfigGo = new GameObject();
        downLoadConfigGo.name = "downLoadConfig";
        LCClientConfigMrg configMrg = downLoadConfigGo.AddComponent<LCClientConfigMrg>();
        List<string> arrUrl = new List<string>();
        foreach (var url in Global.GetConfigURLList())
        {
            arrUrl.Add(url);
        }
        PGResult result = configMrg.Init(arrUrl, LCClientConfigMrg.EConfigFileType.EConfigType_Client);

        while (true)
        {
            if (result.Status == PGResult.EStatus.ESuccess)
            {
                _resourceLoading._LoadingInfo.text = result.Message;

                SetStatus(StartStatus.Dynamic_Res_Int);
                yield break;
            }
            else if (result.Status == PGResult.EStatus.EFail)
            {
                UGUIMessageBox.Instance.Init(MessageBoxEnvent, 3, Language.GetForUGUI("提示"), Language.GetForUGUI("下载config文件错误{0}", result.Message), Language.GetForUGUI("关闭"));
                _resourceLoading._LoadingInfo.text = result.Message;
                yield break;
            }
            else if (result.Status == PGResult.EStatus.ENull)
            {
                _resourceLoading._LoadingInfo.text = result.Message;
            }
            yield return -1;
        }
    }

    void CloseApp()
    {
        // Repeats the network check.
        CheckInternet();
    }

    void MessageBoxEnvent(int userData, int index)
    {
        // Picks the next step from userData alone. The button index is not read, so every button
        // of a box leads to the same step.
        EMessageBoxEnvent env = (EMessageBoxEnvent)userData;
        switch (env)
        {
            case EMessageBoxEnvent.Invalid:
                Application.Quit();
                break;
            case EMessageBoxEnvent.DownLoadResource:
                SetStatus(StartStatus.Dynamic_Res_Int);
                //退出游戏
                Application.Quit();
                break;
            case EMessageBoxEnvent.InitResource:
                SetStatus(StartStatus.Init_Resource);
                break;
            case EMessageBoxEnvent.CheckInternet://重试
                CheckInternet();
                break;
            case EMessageBoxEnvent.CloseApp:
                Application.Quit();
                break;
            case EMessageBoxEnvent.DownPackage:
                // Opens the download link only when one has been set.
                if (!string.IsNullOrEmpty(_downUrl))
                {
                    Application.OpenURL(_downUrl);
                }
                break;
            default:
                break;
        }

    }
}
