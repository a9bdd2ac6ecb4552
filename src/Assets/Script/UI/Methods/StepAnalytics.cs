/*
 * Records one-time analytics milestones: device start-up, device loading steps, early-game steps
 * of a role and role registration. Each report is first checked against a comma-joined list kept
 * in PlayerPrefs, so a given value goes out once per key. With Global.SendStepToGA set, the data
 * goes to GATransit as an event and is marked as sent at once. Otherwise a colon-separated
 * "name:key=value" string is escaped, appended to the configured log report URL and fetched in a
 * coroutine, and the callback marks it sent only after an error-free response.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;


public class StepAnalytics : MonoBehaviour {
    /// <summary>
    /// Keys built from this prefix plus a device UID or a role id hold the lost points already
    /// reported for that device or role.
    /// </summary>
    string KeyPrefix = "PGA_";//PlayerPreferences 存储KEY的前缀
    /// <summary>
    /// This key holds the comma-joined device UIDs whose start-up was already reported.
    /// </summary>
    string PGA_StartUP = "PGA_StartUP";//设备启动统计的存储KEY
    /// <summary>
    /// This key holds the comma-joined role ids whose registration was already reported.
    /// </summary>
    string PGA_Login = "PGA_Login";//注册统计的存储KEY

    /// <summary>
    /// The integer value, not the declaration order, is what gets sent and recorded, so two steps
    /// sharing a number would be deduped as one. Several steps are declared out of numeric order,
    /// such as LaunchConnectSocket = 230 after LaunchSDKLoginFinsh = 295.
    /// </summary>
    public enum LaunchStep {
        LaunchStartGame = 1,						//< 开始游戏
        LaunchGetDeviceID = 10,					//< 获取设备ID 用来发送日志
		LaunchDownLoadConfig1 = 20,				//< 下载配置
		LaunchDownLoadConfig2 = 30,
		LaunchDownLoadConfig3 = 40,
		LaunchDownLoadConfig4 = 50,
		LaunchDynamicRes1 = 60,					//< 动态更新资源
		LaunchDynamicRes2 = 70,
		LaunchDynamicRes3 = 80,
		LaunchDynamicRes4 = 90,
		LaunchCreateDirectory = 100,				//< 写文件前 创建文件夹
		LaunchCopyResFile = 110,					//< 写原始资源文件
		LaunchCheckLocalFile = 120,				//< 检查本地文件完整性
		LaunchDynamicResError = 130,				//< 动态更新资源异常
		LaunchInitResourceBegin = 140,			//< 启动：初始化资源开始
		LaunchInitResourceEnd = 150,				//< 启动：初始化资源结束
		LaunchInitResourceError = 160,			//< 启动：初始化资源出错
		LaunchInitResBegin = 170,				//< 启动：开始初始化资源
		LaunchInitResEnd = 180,					//< 启动：初始化资源结束
		LaunchStartLogin = 190,					//< 启动流程登录
        LaunchInitPaltform = 280,               //< 启动：初始化平台设置(global.cs)
        LaunchSDKLogin = 290,                   //< 启动：SDK登录(login_credential.cs)
        LaunchSDKLoginFinsh = 295,              //< 结束：SDK登录(login_credential.cs)
		LaunchConnectSocket = 230,				//< 启动：连接Socket(login_credential.cs)
		LaunchSendLogin = 200,			        //< 启动：发送登录
		LaunchSendPlayerInfo = 210,             //< 启动：向服务器请求角色信息r
		LaunchSendGuide = 220,                  //< 启动：向服务器 请求角色新手引导
		LaunchStartLoadResource = 240,			//< 启动：开始nextscene加载资源
		LaunchLoadStaticRes = 250,				//< 启动：开始nextscene加载资源 加载资源包
		LaunchLoadPlayerInfo = 260,				//< 启动：开始nextscene加载资源 加载游戏数据
		LaunchLoadPlayerInfoFinish = 270		//< 启动：开始nextscene加载资源 加载游戏数据完成
    }

    /// <summary>
    /// These values are sent as the point of UserLostPoint. The same need for distinct integers
    /// applies, and the order here does not follow the numbers.
    /// </summary>
    public enum TiroStep
    {
        FirstBattlePreludeStart = 1,            //< 玩家战斗开始
        FirstBattlePreludeEnd = 2,              //< 玩家战斗开场动画结束
        FirstBattleBegin = 3,                   //< 进入战斗
        FirstBattleFirstReleaseSkill = 4,       //< 第一次释放技能
        FirstBattleFirstReleaseCombo = 5,       //< 第一次释放连击
        FirstCloseCardShow = 6,                 //< 关闭翻牌界面
        FirstEditNickName = 7,                  //< 点击编辑昵称
        FirstRandomNickName = 8,                //< 点击随机昵称
        FirstClickMainMission = 9,              //< 点击主线任务一
        FirstOpenTavern = 10,                   //< 打开酒馆
        FirstDrawCard = 11,                     //< 抽卡
        FirstOpenArmy = 12,                     //< 打开部队界面
        FirstMoveModelInFormation = 13,         //< 上阵
        FirstOpenEquipInArmy = 15,              //< 打开装备界面
        FirstUpgradeGenerals = 26,              //< 武将升级
        FirstReadMail = 14,                     //< 阅读邮件
        FirstOpenNewServerParty = 16,           //< 开新服聚义
        FirstOpenSign = 17,                     //< 打开签到
        FirstGetSignReward = 18,                //< 签到领奖
        FirstOpenActivity = 19,                 //< 打开活动
        FirstOpenMission = 20,                  //< 打开任务
        FirstGetDailyMissionAward = 21,         //< 领取每日任务奖励
        FirstGetTargetMissionAward = 22,        //< 领取指标任务奖励
        FirstGoStageFormMission = 23,           //< 任务关卡跳转
        FirstOpenTech = 24,                     //< 打开科技馆
        FirstStrengthEquip = 25,                //< 装备洗练
        FirstOpenArena = 27                     //< 打开竞技场
    }

    private static StepAnalytics _instance = null;
    /// <summary>
    /// Reuses any StepAnalytics already in the scene; otherwise it creates one on a new GameObject
    /// kept across scene loads, so its coroutines and callbacks are not cut off by a scene change.
    /// </summary>
    public static StepAnalytics Instance {
        get{
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(StepAnalytics)) as StepAnalytics;
                if (_instance == null)
                {
                    GameObject obj = new GameObject("StepAnalytics");
                    DontDestroyOnLoad(obj);
                    _instance = obj.AddComponent<StepAnalytics>();
                }
            }
            return _instance;
        }
        
    }

    /// <summary>
    /// Reports the device start-up once per device UID, with the UIDs kept under PGA_StartUP.
    /// </summary>
    public void LoginDevice()
    {
        // Without a device UID there is no value to dedupe against, so nothing is sent.
        if (string.IsNullOrEmpty(Global.DeviceUID) || Global.DeviceUID.Length < 1) {
            Debuger.Log("设备标示符有误");
            return;
        }
        string key = PGA_StartUP;
        string value = Global.DeviceUID;
        if (CheckValueIsRecorded(key, value)) {
            Debuger.Log("重复上传" + value);
            return;
        }
        if (Global.SendStepToGA == true) {
            Dictionary<string, object> map = new Dictionary<string, object>();
            map.Add("platform", Global.Platform.ToString());
            map.Add("channel", Global.GetSDKInfo(SDKInfoType.ChannelCode ));
            map.Add("devicemodel", SystemInfo.deviceModel);
            map.Add("operatingsystem", SystemInfo.operatingSystem );
            map.Add("processorCount", SystemInfo.processorCount.ToString());
            map.Add("processorType", SystemInfo.processorType );
            map.Add("systemmemory", SystemInfo.systemMemorySize.ToString() );
            map.Add("graphicsdevicename", SystemInfo.graphicsMemorySize.ToString());
            GATransit.Event(GATransit.EventName.GameStart.ToString(),map);
            // In this branch the UID is recorded right after the event call, without waiting for
            // any delivery result.
            RecordValue(key,value);
            return;
        }
        string reqUrl = "deviceinfo";
        reqUrl += ":deviceid=" + Global.DeviceUID;
        // Local time as DateTime ticks, counted in 100-nanosecond units.
        reqUrl += ":timestamp=" + System.DateTime.Now.Ticks;
        reqUrl += ":platform=" + (int)Global.Platform;
        reqUrl += ":channel=" + Global.GetSDKInfo(SDKInfoType.ChannelCode );
        reqUrl += ":devicemodel=" + SystemInfo.deviceModel;
        reqUrl += ":operatingsystem=" + SystemInfo.operatingSystem;
        reqUrl += ":processorCount=" + SystemInfo.processorCount;
        reqUrl += ":processorType=" + SystemInfo.processorType;
        reqUrl += ":systemmemory=" + SystemInfo.systemMemorySize;
        reqUrl += ":graphicsdevicename=" + SystemInfo.graphicsDeviceName;
        reqUrl += ":graphicsmemory=" + SystemInfo.graphicsMemorySize;
        reqUrl = WWW.EscapeURL( reqUrl, Encoding.UTF8 );
        StartCoroutine(GET(reqUrl, LoginDeviceCallback));
    }

    /// <summary>
    /// Records the UID only when the request got no error. A failed request leaves it unrecorded,
    /// so the next LoginDevice call sends again.
    /// </summary>
    void LoginDeviceCallback(WWW www) {
        if (www.error != null) {
            Debuger.Log("http请求失败: " + www.error);
            return;
        }
        if (string.IsNullOrEmpty(Global.DeviceUID) || Global.DeviceUID.Length < 1) {
            Debuger.Log("设备标示符有误");
            return;
        }
        RecordValue(PGA_StartUP, Global.DeviceUID );
    }

    public void DeviceLostPoint(LaunchStep step) {
        int value = (int)step;
        DeviceLostPoint(value);
    }

    /// <summary>
    /// Records one loading step per device: the key is KeyPrefix plus the device UID and the value
    /// is the step number. For UID "abc", steps 10 and 20 end up stored as ",10,20" under
    /// "PGA_abc".
    /// </summary>
    public void DeviceLostPoint(int point) {
        if (string.IsNullOrEmpty(Global.DeviceUID) || Global.DeviceUID.Length < 1) {
            Debuger.Log("设备标示符有误");
            return;
        }
        string key = KeyPrefix + Global.DeviceUID;
        string value = point.ToString();
        if (CheckValueIsRecorded(key, value)) {
            Debuger.Log("重复上传" + value);
            return;
        }
        if (Global.SendStepToGA == true) {
            Dictionary<string, object> map = new Dictionary<string, object>();
            map.Add("platform", Global.Platform.ToString());
            map.Add("channel", Global.GetSDKInfo(SDKInfoType.ChannelCode ));
            map.Add("point", point.ToString());
            // GameLoading events carry only platform, channel and point; the device UID appears
            // only in the local key.
            GATransit.Event(GATransit.EventName.GameLoading.ToString(), map);
            RecordValue(key, value);
            return;
        }
        string reqUrl = "devicelosspoint";
        reqUrl += ":deviceid=" + Global.DeviceUID;
        reqUrl += ":timestamp=" + System.DateTime.Now.Ticks;
        reqUrl += ":platform=" + (int)Global.Platform;
        reqUrl += ":channel=" + Global.GetSDKInfo(SDKInfoType.ChannelCode );
        reqUrl += ":point=" + point;
        reqUrl = WWW.EscapeURL( reqUrl, Encoding.UTF8 );
        StartCoroutine(GET(reqUrl, DeviceLostPointCallback));
    }

    void DeviceLostPointCallback(WWW www) {
        if (www.error != null) {
            Debuger.Log("http请求失败: " + www.error);
            return;
        }
        // The callback gets only the WWW object, so the step number is recovered from the request
        // URL rather than passed along.
        string urlCache = WWW.UnEscapeURL( www.url, System.Text.Encoding.UTF8 );
        string valueCache = ParseUrlWithKey(urlCache, "point");
        if (string.IsNullOrEmpty(valueCache) || valueCache.Length < 1) {
            return;
        }
        // The key uses the device UID as it is when the response arrives.
        string keycatch = KeyPrefix + Global.DeviceUID;
        RecordValue(keycatch, valueCache );
    }




    public void UserLostPoint(TiroStep step) {
        int value = (int)step;
        UserLostPoint(value);
    }
    
    /// <summary>
    /// Tracks only roles that have player info loaded and are at level 20 or below. The key is
    /// KeyPrefix plus the role id, so each role reports each point once.
    /// </summary>
    public void UserLostPoint(int point) {
        long roleId = Game.getGame()._roleID;
        if (roleId < 0) {
            Debuger.Log("玩家role ID有误 " + roleId);
            return;
        }
        PlayerInfo player = Game.getGame()._playerInfo;
        // Because of this cap, points reached after level 20 are never reported, even when not yet
        // recorded.
        if (player == null || player._level > 20)
        {
            return;
        }
        string key = KeyPrefix + roleId;
        string value = point.ToString();
        if (CheckValueIsRecorded(key, value)) {
            Debuger.Log("重复上传" + value);
            return;
        }
        if (Global.SendStepToGA == true) {
            Dictionary<string, object> map = new Dictionary<string, object>();
            map.Add("platform", Global.Platform.ToString());
            map.Add("channel", Global.GetSDKInfo(SDKInfoType.ChannelCode ));
            map.Add("point", point.ToString());
            if (player != null) {
                map.Add("level", player._level.ToString());
            }else{
                map.Add("level", "0");
            }
            GATransit.Event(GATransit.EventName.UserTiroStep.ToString(), map);
            RecordValue(key, value);
            return;
        }
        string reqUrl = "userlosspoint";
        reqUrl += ":deviceid=" + Global.DeviceUID;
        reqUrl += ":timestamp=" + System.DateTime.Now.Ticks;
        reqUrl += ":platform=" + (int)Global.Platform;
        reqUrl += ":channel=" + Global.GetSDKInfo(SDKInfoType.ChannelCode );
        reqUrl += ":point=" + point;
        if (player != null) {
            reqUrl += ":userid=" + LoginController.Instance._userId;
            reqUrl += ":roleid=" + roleId;
            reqUrl += ":level=" + player._level;
        }else{
            reqUrl += ":userid=" + 0;
            reqUrl += ":roleid=" + 0;
            reqUrl += ":level=" + 0;
        }
        reqUrl = WWW.EscapeURL(reqUrl, Encoding.UTF8 );
        StartCoroutine(GET(reqUrl, UserLostPointCallback));
    }

    void UserLostPointCallback(WWW www) {
        if (www.error != null) {
            Debuger.Log("http请求失败: " + www.error);
            return;
        }
        string urlCache = WWW.UnEscapeURL( www.url, System.Text.Encoding.UTF8 );
        string valueCache = ParseUrlWithKey(urlCache, "point");
        if (string.IsNullOrEmpty(valueCache) || valueCache.Length < 1) {
            return;
        }
        // The key is built from the role id current when the response arrives, not the one at send
        // time.
        long roleId = Game.getGame()._roleID;
        if (roleId < 0) {
            Debuger.Log("玩家role ID有误 " + roleId);
            return;
        }
        string keycatch = KeyPrefix + roleId;
        RecordValue(keycatch, valueCache );
    }





    /// <summary>
    /// Reports a role's registration once per role id, storing the ids under PGA_Login. "from"
    /// carries the current login server id when one is set, else 0.
    /// </summary>
    public void LoginUser() {
        long roleId = Game.getGame()._roleID;
        if (roleId < 0) {
            Debuger.Log("玩家role ID有误 " + roleId);
            return;
        }
        string key = PGA_Login;
        string value = roleId.ToString();
        if (CheckValueIsRecorded(key, value)) {
            Debuger.Log("重复上传" + value);
            return;
        }

        PlayerInfo player = Game.getGame()._playerInfo;
        if (Global.SendStepToGA == true) {
            Dictionary<string, object> map = new Dictionary<string, object>();
            map.Add("platform", Global.Platform.ToString());
            map.Add("channel", Global.GetSDKInfo(SDKInfoType.ChannelCode ));
            if (LoginController.Instance._curLoginServer != null) {
                map.Add("from", LoginController.Instance._curLoginServer._id);
            }else{
                map.Add("from", "0");
            }
            GATransit.Event(GATransit.EventName.UserRegister.ToString(), map);
            RecordValue(key, value);
            return;
        }
        string reqUrl = "deviceaccount";
        reqUrl += ":deviceid=" + Global.DeviceUID;
        reqUrl += ":timestamp=" + System.DateTime.Now.Ticks;
        reqUrl += ":platform=" + (int)Global.Platform;
        reqUrl += ":channel=" + Global.GetSDKInfo(SDKInfoType.ChannelCode );
        if (LoginController.Instance._curLoginServer != null) {
            reqUrl += ":from=" + LoginController.Instance._curLoginServer._id;
        }else{
            reqUrl += ":from=" + 0;
        }
        if (player != null) {
            reqUrl += ":userid=" + LoginController.Instance._userId;
            reqUrl += ":roleid=" + roleId;
        }else{
            reqUrl += ":userid=" + 0;
            reqUrl += ":roleid=" + 0;
        }
        reqUrl = WWW.EscapeURL( reqUrl, Encoding.UTF8 );
        StartCoroutine(GET(reqUrl, LoginUserCallback));
    }

    /// <summary>
    /// On success this records the current role id; as in the other callbacks, nothing is stored on
    /// error.
    /// </summary>
    void LoginUserCallback(WWW www) {
        if (www.error != null) {
            Debuger.Log("http请求失败: " + www.error);
            return;
        }
        long roleId = Game.getGame()._roleID;
        if (roleId < 0) {
            Debuger.Log("玩家role ID有误 " + roleId);
            return;
        }
        string key = PGA_Login;
        string value = roleId.ToString();
        RecordValue(key, value );
    }

    /// <summary>
    /// Splits the text on ':' into parameters and each parameter on '=' into name and value, then
    /// returns the first value whose name matches exactly, or an empty string. For
    /// "devicelosspoint:deviceid=abc:point=60" with key "point", it returns "60"; "devicelosspoint"
    /// has no '=' and is skipped.
    /// </summary>
    string ParseUrlWithKey(string url, string key) {
        char[] pSpliter ={ ':' };
        char[] tSpliter ={ '=' };
        string[] keyValueArray = url.Split(pSpliter);
        foreach (string paraString in keyValueArray) {
            string[] keyValue = paraString.Split(tSpliter);
            if (keyValue.Length >= 2 && string.Compare(key, keyValue[0]) == 0) {
                return keyValue[1];
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Compares the value, case-sensitively, against each comma-separated entry stored under the
    /// key; a missing key reads as an empty string. For a stored ",10,20", checking "20" splits
    /// into "", "10" and "20" and matches.
    /// </summary>
    bool CheckValueIsRecorded(string key, string value) {
        bool gotValue = false;
        string temper = PlayerPrefs.GetString(key, string.Empty);
        char[] tSpliter ={ ',' };
        string[] valueArray = temper.Split(tSpliter);
        foreach (string checkValue in valueArray) {
            if (string.Compare(checkValue, value) == 0) {
                gotValue = true;
                break;
            }
        }
        return gotValue;
    }

    /// <summary>
    /// Appends ",value", so the stored string starts with a comma. It then writes PlayerPrefs to
    /// disk immediately rather than leaving it to application quit. Values already present are not
    /// added twice.
    /// </summary>
    void RecordValue(string key, string value) {
        if (CheckValueIsRecorded(key, value) == false) {
            string temper = PlayerPrefs.GetString(key, string.Empty);
            temper += "," + value;
            PlayerPrefs.SetString(key, temper);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Without a configured log report URL, the coroutine ends before sending and never calls del,
    /// so nothing gets recorded. Otherwise it waits for the request to finish and hands the WWW,
    /// including any error, to del.
    /// </summary>
    IEnumerator GET(string log, OnHttpEventCallback del) {
        string url = LCClientConfig.Instance._clientConfig._logReportUrl;
        if (string.IsNullOrEmpty(url)) {
            yield break;
        }
        string URL = url + log;

        WWW www = new WWW(URL);
        Debuger.Log("Send: " + URL );
        yield return www;

        if (del != null) {
            del(www);
        }
    }
}
