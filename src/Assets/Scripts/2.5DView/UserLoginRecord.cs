/*
 * Keeps up to ten recently used roles, newest first, stored as a JSON array under one PlayerPrefs
 * key. The singleton is created lazily and reads the stored list once. UpdateRecord moves a new or
 * changed role to the front, trims the list and writes it back. GetInfoListForCurUser filters it
 * to the logged-in user's roles plus roles that have no user id.
 */
using UnityEngine;
using System.Collections.Generic;

public class UserLoginInfo
{
    public long _roleId;
    public string _name = string.Empty;
    public string _iconName = "zhao_yun";
    public int _lv;
    public int _serverId;
    /// <summary>
    /// Empty means the record has no owner, and such records are shown to every user.
    /// </summary>
    public string _userId = string.Empty;
}

public class UserLoginRecord
{
    public const string KEY_USER_SERVER_RECORD = "user_server_record";
    private static UserLoginRecord m_iInstance = null;
    public static UserLoginRecord Instance
    {
        get
        {
            // The first access creates the instance and loads the stored records.
            if (m_iInstance == null)
            {
                m_iInstance = new UserLoginRecord();
                m_iInstance.Init();
            }
            return m_iInstance;
        }
    }
    private List<UserLoginInfo> _infoList = new List<UserLoginInfo>();
    private void Init()
    {
        Read();
    }
    /// <summary>
    /// 记录中筛选出属于当前登录账号的角色信息
    /// </summary>
    public List<UserLoginInfo> GetInfoListForCurUser()
    {
        // With no user logged in, the internal list itself is returned, so callers should not
        // modify it.
        if (!string.IsNullOrEmpty(LoginController.Instance._userId))
        {
            List<UserLoginInfo> tmp = new List<UserLoginInfo>();
            for (int i = 0; i < _infoList.Count; i ++)
            {
                UserLoginInfo info = _infoList[i];
                // Records without a user id are included for any user.
                if (!string.IsNullOrEmpty(info._userId))
                {
                    if(string.Compare(info._userId, LoginController.Instance._userId) == 0)
                    {
                        tmp.Add(info);
                    }
                }
                else
                {
                    tmp.Add(info);
                }
            }

            return tmp;
        }
        

        return _infoList;
    }
    public void UpdateRecord(UserLoginInfo u)
    {
        if (u == null)
        {
            return;
        }
        UserLoginInfo cur = null;
        // IsChange also returns any existing record with the same role id, which is removed before
        // the new one goes to the front.
        if (IsChange(u,out cur))
        {
            if (cur != null)
            {
                _infoList.Remove(cur);
            }
            _infoList.Insert(0, u);
            // Limits the list to ten entries: adding an eleventh role drops the last, oldest
            // entry.
            if (_infoList.Count > 10)
            {
                _infoList.RemoveAt(_infoList.Count-1);
            }
            // Unchanged records skip the write, so repeating a login with the same data does not
            // touch PlayerPrefs.
            Write();
        }
    }



    //读取
    private void Read()
    {
        string str = PlayerPrefs.GetString(KEY_USER_SERVER_RECORD, string.Empty);
        // An empty stored value leaves the current list as it is.
        if(str.Length > 0)
        {
            _infoList.Clear();
            JSONObject json = new JSONObject(JSONObject.Type.ARRAY);
            json.ParseJson(str);
            for(int i = 0;i < json.list.Count;i ++)
            {
                JSONObject jf = (JSONObject)json.list[i];
                UserLoginInfo info = new UserLoginInfo();
                info._roleId = jf.GetField("roleId",JSONObject.Type.LONG).ln;
                info._name = jf.GetField("name",JSONObject.Type.STRING).str;
                info._iconName = jf.GetField("iconName",JSONObject.Type.STRING).str;
                info._lv = jf.GetField("lv",JSONObject.Type.INT).n;
                info._serverId = jf.GetField("serverId",JSONObject.Type.INT).n;
                string userId = jf.GetField("userId", JSONObject.Type.STRING).str;
                // A null or empty userId is normalised to string.Empty, the same as the field
                // default.
                if (string.IsNullOrEmpty(userId))
                {
                    info._userId = string.Empty;
                }
                else
                {
                    info._userId = userId;
                }
                
                _infoList.Add(info);
            }
        }
    }
    //保存
    private void Write()
    {
        // An empty list is never written, so this class cannot clear the stored value.
        if (_infoList.Count > 0)
        {
            JSONObject json = new JSONObject(JSONObject.Type.ARRAY);
            for (int i = 0; i < _infoList.Count; i++)
            {
                UserLoginInfo info = _infoList[i];
                JSONObject jf = new JSONObject(JSONObject.Type.OBJECT);
                jf.AddField("roleId", info._roleId);
                jf.AddField("name", info._name);
                jf.AddField("iconName", info._iconName);
                jf.AddField("lv", info._lv);
                jf.AddField("serverId", info._serverId);
                jf.AddField("userId", info._userId);
                json.Add(jf);
            }
            PlayerPrefs.SetString(KEY_USER_SERVER_RECORD, json.print());
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// A record counts as changed if no record shares its role id, or if its icon, name or level
    /// differs; a change only in server or user id does not trigger an update.
    /// </summary>
    private bool IsChange(UserLoginInfo u,out UserLoginInfo info)
    {
        //查找以前存在的记录
        UserLoginInfo cur = null;
        foreach (UserLoginInfo o in _infoList)
        {
            if (o._roleId == u._roleId)
            {
                cur = o;
                break;
            }
        }
        info = cur;

        if (cur == null)//没有同roleid的记录
        {
            return true;
        }
        if (cur._iconName.CompareTo(u._iconName) != 0)
        {
            return true;
        }
        if (cur._name.CompareTo(u._name) != 0)
        {
            return true;
        }

        if (cur._lv != u._lv)
        {
            return true;
        }
        return false;
    }
}
