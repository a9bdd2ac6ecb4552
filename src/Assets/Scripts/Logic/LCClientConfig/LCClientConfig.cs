/*
 * Holds the client settings parsed from the downloaded XML config in one shared, lazily created
 * instance: servers, per-channel client download links, resource mirror URLs with priorities,
 * per-platform resource paths and assorted flags. LCClientConfigMrg's loader only appends to these
 * public lists, so calling Init before a reload keeps entries from accumulating. Lookups scan a
 * list in order and return the first match or null. GetResDownLoadList joins every mirror URL,
 * highest priority first, with the platform's resource path.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class LCClientConfig
{
    public List<ServerInfo> _serverList = new List<ServerInfo>();
    public ClientConfig _clientConfig = new ClientConfig();
    public List<ClientDownloadInfo> _clientDownloadList = new List<ClientDownloadInfo>();
    public List<ResDownloadUrl> _resDownloadUrlList = new List<ResDownloadUrl>();
    public List<ResDownloadPath> _resDownLoadPathList = new List<ResDownloadPath>();

    private static LCClientConfig m_iInstance = null;
    /// <summary>
    /// Created on first access; every caller, including the XML loader, shares this one object.
    /// </summary>
    public static LCClientConfig Instance
    {
        get
        {
            if (m_iInstance == null)
            {
                m_iInstance = new LCClientConfig();
            }

            return m_iInstance;
        }
    }

    /// <summary>
    /// Clears the four lists only; _clientConfig keeps the values from earlier loads.
    /// </summary>
    public void Init()
    {
        _serverList.Clear();
        _clientDownloadList.Clear();
        _resDownloadUrlList.Clear();
        _resDownLoadPathList.Clear();
    }

    /// <summary>
    /// Sorts the mirrors by descending priority, then combines each URL with the platform's path,
    /// adding "/All" when the build is not a full package. Example: mirror "a" with priority 1,
    /// mirror "b" with priority 5 and path "res" on a partial package give "b" combined with
    /// "res/All" first, then "a" combined with "res/All".
    /// </summary>
    public List<string> GetResDownLoadList(string platform)
    {
        List<string> resDownLoadList = new List<string>();

        // Sorts the shared list in place, so later readers see the new order; List.Sort is not
        // stable, so equal priorities may come out in any order.
        _resDownloadUrlList.Sort(SortByPriority);

        string path = GetResDownLoadPath(platform)._path;

        if (!Global.IsFullPackage)
        {
            path = path + "/All";
        }

        foreach (ResDownloadUrl url in _resDownloadUrlList)
        {
            resDownLoadList.Add( System.IO.Path.Combine(url._url, path));
        }

        return resDownLoadList;
    }

    /// <summary>
    /// Returns the first server whose _id matches, or null.
    /// </summary>
    public ServerInfo GetServerInfo(int id)
    {
        foreach (ServerInfo s in _serverList)
        {
            if (id == s._id)
            {
                return s;
            }
        }

        return null;
    }

    /// <summary>
    /// The default is the last server in load order, meaning the last serverInfo entry read from
    /// the XML; returns null when the list is empty.
    /// </summary>
    public ServerInfo GetDefServerInfo()
    {
        if (_serverList.Count > 0)
        {
            return _serverList[_serverList.Count - 1];
        }

        return null;
    }

    public string GetFacebookPath()
    {
        return _clientConfig._facebookPath;
    }

    /// <summary>
    /// Uses a culture-sensitive, case-sensitive comparison; channel must not be null, since
    /// CompareTo is called on it.
    /// </summary>
    public ClientDownloadInfo GetClientDownLoadInfo(string channel)
    {
        foreach( ClientDownloadInfo info in _clientDownloadList)
        {
            if (channel.CompareTo(info._channel) == 0)
            {
                return info;
            }
        }

        return null;
    }
    /// <summary>
    /// Compares b against a, so higher priorities sort first.
    /// </summary>
    private int SortByPriority(ResDownloadUrl a, ResDownloadUrl b)
    {
        return b._priority.CompareTo(a._priority);
    }

    /// <summary>
    /// Returns null when no entry's platform matches.
    /// </summary>
    private ResDownloadPath GetResDownLoadPath(string platform)
    {
        for (int i = 0; i < _resDownLoadPathList.Count; i++)
        {
            ResDownloadPath path = _resDownLoadPathList[i];
            if (path._platform.CompareTo(platform) == 0)
            {
                return path;
            }

        }

        return null;
    }

    /// <summary>
    /// With isSimple, the greedy ".*" makes group 1 end at the name's last digit, so "S12 East"
    /// becomes "S12". A name with no digit does not match, so group 1 is empty and the full name is
    /// used. An unknown id returns an empty string.
    /// </summary>
    public string GetServerName(int serverId, bool isSimple = true)
    {
        string returnStr = string.Empty;
        foreach (ServerInfo info in _serverList)
        {
            if (info._id == serverId)
            {
                if (isSimple)
                {
                    System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(info._name, @"(.*\d+)(.*)");
                    returnStr = match.Groups[1].Value;
                    if (string.IsNullOrEmpty(returnStr))
                    {
                        returnStr = info._name;
                    }
                }
                else
                {
                    returnStr = info._name;
                }

                break;
            }
        }

        return returnStr;
    }

    /// <summary>
    /// One serverInfo child entry; _port is read from the entry named "prot".
    /// </summary>
    public class ServerInfo
    {
        public int _showID;
        public int _id;
        public string _name;
        public int _status;
        public string _ipAddress;
        public int _port;
        public string _message;
    }

    public class ClientDownloadInfo
    {
        public string _channel;
        public string _url;
    }

    public class ResDownloadUrl
    {
        public int _priority;
        public string _url;
    }

    public class ResDownloadPath
    {
        public string _platform;
        public string _path;
    }

    /// <summary>
    /// Defaults hold until a ClientConfig key/value entry overrides them.
    /// </summary>
    public class ClientConfig
    {
        /// <summary>
        /// Stays true unless a loaded isAppleCheck value is something other than 1.
        /// </summary>
        public bool _isAppleCheck = true;
        public string _newClientVersion;
        public string _minClientVersion;
        public string _noticePath;
        public string _crashReportUrl = string.Empty;
        public string _logReportUrl = "http://127.0.0.1:8081/client/dc/bi.do?log="; 
        public bool _showPing;
        /// <summary>
        /// The loader fills slot 0 from peopleLow, slot 1 from peopelMiddle and slot 2 from
        /// peopelHigh.
        /// </summary>
        public int[] _peopleLimite = new int[3];
        public string _facebookPath = Global.GetConfigPathList("facebook.xml")[0];    // the share texts, beside the client config
    }
}
