// Stand-in for PalmLoginSDK, the game's own account sign-in (login, register, user centre, password change).
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Signs in the account the person running the game gives (SDKAccount: GAME_ACCOUNT / GAME_PASSWORD, or the
/// account remembered on this device after a sign-in or a registration). Accounts are held in a small file
/// under Application.persistentDataPath; register and password change act on it. Answers go back on the next frame
/// through the callback given to ConfigPlatform ("configSuccess", "loginSuccess&userId&token", "loginFail", "logoutSuccess").
/// </summary>
public class PalmLoginSDK
{
    private const string ACCOUNT_FILE = "palm_accounts.txt";
    private const string KEY_ACCOUNT = "palm_login_account";
    private const string KEY_PASSWORD = "palm_login_password";

    private const string PATH_USER_CENTER = "/package_UI/Login/UIUserCenterPanel";
    private const string PATH_REGISTER = "/package_UI/Login/UIRegistrationPanel";
    private const string PATH_MODIFY_PWD = "/package_UI/Login/UIModifyPwdPanel";

    private class AccountRecord
    {
        public string _account;
        public string _password;   // MD5, as the panels send it
        public string _deviceId;   // the device the account was registered on
    }

    private static PalmLoginSDK _instance;
    public static PalmLoginSDK Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PalmLoginSDK();
            }
            return _instance;
        }
    }

    private OnEventCallback _callback;
    private bool _isLogin = false;
    private string _account = string.Empty;
    private GameObject _registerPanel;
    private GameObject _modifyPanel;

    public string ONLY_UUID
    {
        get { return SystemInfo.deviceUniqueIdentifier; }
    }

    public bool IsLoginSuccess
    {
        get { return _isLogin; }
    }

    public bool IsRegisterUser
    {
        get { return _isLogin && FindAccount(_account) != null; }
    }

    public bool IsLoaclAccount()
    {
        AccountRecord record = FindAccount(_account);
        return _isLogin && record != null && record._deviceId == ONLY_UUID;
    }

    public string GetUserAccount()
    {
        return _account;
    }

    public static string MD5(string s)
    {
        byte[] value = Encoding.UTF8.GetBytes(s ?? string.Empty);
        using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
        {
            return System.BitConverter.ToString(md5.ComputeHash(value)).Replace("-", "");
        }
    }

    #region 登录
    public void ConfigPlatform(OnEventCallback callback)
    {
        _callback = callback;
        Answer("configSuccess");
    }

    public void Login()
    {
        string account = SDKAccount.GivenAccount();
        string password = null;
        bool given = !string.IsNullOrEmpty(account);
        if (given)
        {
            string plain = SDKAccount.GivenPassword();
            password = string.IsNullOrEmpty(plain) ? null : MD5(plain);
        }
        else
        {
            account = PlayerPrefs.GetString(KEY_ACCOUNT, string.Empty);
            password = PlayerPrefs.GetString(KEY_PASSWORD, string.Empty);
        }

        if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password))
        {
            Debug.Log("PalmLoginSDK: no account given (set GAME_ACCOUNT and GAME_PASSWORD)");
            Answer("loginFail");
            return;
        }

        AccountRecord record = FindAccount(account);
        if (record == null && given)
        {
            // the account the person gives is taken as theirs: it is held from now on
            record = AddAccount(account, password);
        }
        if (record == null || record._password != password)
        {
            Debug.Log("PalmLoginSDK: sign-in refused for " + account);
            Answer("loginFail");
            return;
        }

        SignIn(record);
    }

    private void SignIn(AccountRecord record)
    {
        _isLogin = true;
        _account = record._account;
        Remember(record);
        Answer("loginSuccess&" + record._account + "&" + SDKAccount.MakeToken(record._account));
    }

    // The account the next sign-in on this device uses
    private static void Remember(AccountRecord record)
    {
        PlayerPrefs.SetString(KEY_ACCOUNT, record._account);
        PlayerPrefs.SetString(KEY_PASSWORD, record._password);
        PlayerPrefs.Save();
    }

    public void Logout()
    {
        if (!_isLogin)
        {
            return;
        }
        _isLogin = false;
        _account = string.Empty;
        Answer("logoutSuccess");
    }

    // Forgets the account remembered on this device
    public void Clean()
    {
        PlayerPrefs.DeleteKey(KEY_ACCOUNT);
        PlayerPrefs.DeleteKey(KEY_PASSWORD);
        PlayerPrefs.Save();
        Logout();
    }
    #endregion

    #region 用户中心
    public void EnterUserCenter()
    {
        GameObject go = OpenPanel(PATH_USER_CENTER);
        if (go != null)
        {
            go.GetComponent<UIUserCenterPanel>().Init();
        }
    }

    public void OpenAccountCheck()
    {
        if (_isLogin)
        {
            WSMessageDlg.DoModal(_account, true);
        }
        else
        {
            Login();
        }
    }

    public void OpenRegisterPanel()
    {
        _registerPanel = OpenPanel(PATH_REGISTER);
        if (_registerPanel != null)
        {
            _registerPanel.GetComponent<UIRegistrationPanel>().init();
        }
    }

    public void OpenPwdModify()
    {
        _modifyPanel = OpenPanel(PATH_MODIFY_PWD);
        if (_modifyPanel != null)
        {
            _modifyPanel.GetComponent<UIModifyPwdPanel>().init();
        }
    }

    public void Register(string account, string password)
    {
        if (FindAccount(account) != null)
        {
            WSMessageDlg.DoModal(Language.Get("账号已存在"), true);
            return;
        }
        AccountRecord record = AddAccount(account, password);
        WSMessageDlg.DoModal(Language.Get("注册成功"), true);
        if (_registerPanel != null)
        {
            _registerPanel.SendMessage("Close");
            _registerPanel = null;
        }

        if (_isLogin)
        {
            // the next sign-in on this device uses the new account
            Remember(record);
        }
        else
        {
            SignIn(record);
        }
    }

    // Answers the password panel through its ModifyCallback(int): 0 changed, 1 refused
    public void ModifyPwd(string oldPassword, string newPassword)
    {
        AccountRecord record = _isLogin ? FindAccount(_account) : null;
        int result = 1;
        if (record == null)
        {
            WSMessageDlg.DoModal(Language.Get("请先登录"), true);
        }
        else if (record._password != oldPassword)
        {
            WSMessageDlg.DoModal(Language.Get("原密码错误"), true);
        }
        else
        {
            record._password = newPassword;
            SaveAccounts();
            result = 0;
        }

        if (_modifyPanel != null)
        {
            _modifyPanel.SendMessage("ModifyCallback", result);
        }
    }

    public void SaveUserPassword(string password)
    {
        PlayerPrefs.SetString(KEY_PASSWORD, password);
        PlayerPrefs.Save();
    }

    private GameObject OpenPanel(string path)
    {
        GameObject res = PGResouceManage.Instance.InstantiateRes(path, ".prefab", typeof(GameObject), false) as GameObject;
        if (res == null)
        {
            Debug.LogError("PalmLoginSDK: prefab not found " + path);
            return null;
        }
        return UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, res, null, UIRootManage.UIType.UI_TYPE_DIALOG);
    }
    #endregion

    #region 账号文件
    private List<AccountRecord> _accounts;

    private string AccountFile
    {
        get { return Path.Combine(Application.persistentDataPath, ACCOUNT_FILE); }
    }

    private List<AccountRecord> Accounts
    {
        get
        {
            if (_accounts == null)
            {
                _accounts = new List<AccountRecord>();
                if (File.Exists(AccountFile))
                {
                    foreach (string line in File.ReadAllLines(AccountFile))
                    {
                        string[] parts = line.Split('\t');
                        if (parts.Length >= 3)
                        {
                            AccountRecord record = new AccountRecord();
                            record._account = parts[0];
                            record._password = parts[1];
                            record._deviceId = parts[2];
                            _accounts.Add(record);
                        }
                    }
                }
            }
            return _accounts;
        }
    }

    private AccountRecord FindAccount(string account)
    {
        if (string.IsNullOrEmpty(account))
        {
            return null;
        }
        foreach (AccountRecord record in Accounts)
        {
            if (record._account == account)
            {
                return record;
            }
        }
        return null;
    }

    private AccountRecord AddAccount(string account, string password)
    {
        AccountRecord record = new AccountRecord();
        record._account = account;
        record._password = password;
        record._deviceId = ONLY_UUID;
        Accounts.Add(record);
        SaveAccounts();
        return record;
    }

    private void SaveAccounts()
    {
        List<string> lines = new List<string>();
        foreach (AccountRecord record in Accounts)
        {
            lines.Add(record._account + "\t" + record._password + "\t" + record._deviceId);
        }
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllLines(AccountFile, lines.ToArray());
    }
    #endregion

    // an answer of another channel SDK that was never configured (pay on the game's own channel) comes back the same way
    public void AnswerForChannel(string msg)
    {
        Answer(msg);
    }

    private void Answer(string msg)
    {
        Debug.Log("PalmLoginSDK answers: " + msg);
        OnEventCallback callback = _callback;
        if (callback != null)
        {
            SDKAnswerQueue.Post(() => callback(msg));
        }
    }
}
