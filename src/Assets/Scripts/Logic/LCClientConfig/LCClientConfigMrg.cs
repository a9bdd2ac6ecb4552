/*
 * Downloads a config XML by trying a list of URLs in order, then parses it into LCClientConfig or
 * LCFacebookConfig. Init stores the file type, starts the Begin coroutine and returns a PGResult
 * that the caller polls. Begin runs Run for each URL until one succeeds, reporting progress and
 * the final outcome through that result. Run checks reachability, fetches with a time limit and
 * passes the bytes to the static LoadData. LoadData parses the XML and dispatches on the type to a
 * loader that fills the matching shared singleton. The component must stay active, because Unity
 * stops its coroutines otherwise.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.IO;
using System.Collections.Generic;

public class LCClientConfigMrg : MonoBehaviour
{
    /// <summary>
    /// Selects which loader LoadData calls, and so which singleton receives the data.
    /// </summary>
    public enum EConfigFileType
    {
        EConfigType_Client,
        EConfigType_Facebook,
    }

    /// <summary>
    /// Seconds one URL may take, in real time, before Run abandons it; the field is public static,
    /// so a change affects every instance.
    /// </summary>
    public static float TIMEOUT = 6;

    /// <summary>
    /// The caller-facing result, created fresh on each Init.
    /// </summary>
    PGResult _result;

    /// <summary>
    /// Run reads this while parsing, so a second Init before completion changes the type used by
    /// downloads still in flight.
    /// </summary>
    EConfigFileType _eType;


    /// <summary>
    /// Returns at once; the outcome is set on the returned result later by the coroutine.
    /// </summary>
    public PGResult Init(List<string> urls, EConfigFileType type)
    {
        _eType = type;

        _result = new PGResult();

        StartCoroutine(Begin(urls));

        return _result;
    }

    IEnumerator Begin(List<string> urls)
    {
        // Iterating a copy means changes to the caller's list during the yields cannot break the
        // loop.
        List<string> lUrls = new List<string>();
        foreach (string url in urls)
        {
            lUrls.Add(url);
        }

        // One inner result is reused for all attempts and reset before each one.
        PGResult lcResult = new PGResult();

        // The 1-based attempt number, used in the progress text, the analytics step and the final
        // error message.
        int i = 0;
        foreach (string url in lUrls)
        {
            i++;

            lcResult.Reset();

            _result.Runing(Language.GetForUGUI("正在尝试请求第{0}个地址的配置文件", i));

            // Only the first four attempts record an analytics step; later attempts record none.
            if (i == 1)
            {
                StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchDownLoadConfig1);
            }
            else if (i == 2)
            {
                StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchDownLoadConfig2);
            }
            else if (i == 3)
            {
                StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchDownLoadConfig3);
            }
            else if (i == 4)
            {
                StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchDownLoadConfig4);
            }

            // Waits for the attempt to finish and stops at the first success; with URLs a, b and
            // c, if b succeeds then c is never tried.
            yield return StartCoroutine(Run(lcResult, url));
            if (lcResult.Status == PGResult.EStatus.ESuccess)
            {
                break;
            }

        }

        // lcResult holds the last attempt's outcome. Only success and failure are reported; any
        // other status leaves _result as last set.
        if (lcResult.Status == PGResult.EStatus.ESuccess)
        {
            _result.Success(Language.GetForUGUI("请求配置文件成功"));
        }
        else if (lcResult.Status == PGResult.EStatus.EFail)
        {
            // The error names the index of the last attempt and that attempt's message.
            _result.Error(Language.GetForUGUI("请求第{0}个地址的文件错误:{1}",i, lcResult.Message));
        }
    }

    /// <summary>
    /// Every exit path sets either Error or Success on result before ending.
    /// </summary>
    IEnumerator Run(PGResult result, string url)
    {
        if (!CheckNetwork())
        {
            result.Error(Language.GetForUGUI("没有网络"));
            yield break;
        }

        Debug.Log(url);
    
        // A random query value makes each request URL differ, so a cache is less likely to return
        // an earlier copy. The int overload of Random.Range excludes the upper bound, giving 1 to
        // 99999.
        string cacheStr = "?t=" + Random.Range(1, 100000);

        WWW www = new WWW(url + cacheStr);
        // Real time is unaffected by Time.timeScale, so the limit still applies when the game is
        // paused.
        float timeout = Time.realtimeSinceStartup;
        // Polls once per frame; with TIMEOUT 6, a request still running more than 6 seconds after
        // the start is abandoned with a timeout error.
        while (!www.isDone)
        {
            if (Time.realtimeSinceStartup - timeout > TIMEOUT)
            {
                result.Error(Language.GetForUGUI("请求超时"));
                yield break;
            }
            yield return null; 
        }

        // A transport or HTTP error ends the attempt before any parsing.
        if (www.error != null)
        {
            Debug.LogError(url + " " + www.error);
            result.Error(Language.GetForUGUI("请求失败"));
            yield break;
        }

        // LoadData fills a separate result, whose message is wrapped into this attempt's error.
        PGResult res = new PGResult();
        if ( !LoadData(www.bytes, res, _eType) )
        {
            result.Error(Language.GetForUGUI("读取数据:{0}", res.Message));
            yield break;
        }

        result.Success(string.Empty);
    }


    /// <summary>
    /// Only NotReachable counts as offline; both carrier and local-network reachability pass.
    /// </summary>
    private bool CheckNetwork()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Parses the bytes as XML and fills the singleton chosen by type. It returns false and sets an
    /// error on empty bytes, on a stream creation failure or on malformed XML.
    /// </summary>
    public static bool LoadData(byte[] bytes, PGResult result, EConfigFileType type)
    {
        if (bytes.Length <= 0)
        {
            Debug.LogError("bytes  length is 0");
            result.Error(Language.GetForUGUI("bytes数组为空"));
            return false;
        }

        MemoryStream stream = null;

        try
        {
            stream = new MemoryStream(bytes);
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.Message);
            result.Error(Language.GetForUGUI("创建流:{0}", ex.Message));
            return false;
        }




        XmlDocument doc = new XmlDocument();
        // With a null resolver, Load fetches no external DTDs or entities.
        doc.XmlResolver = null;
        try
        {
            doc.Load(stream);
        }
        catch (System.Exception ex)
        {
            Debug.Log("Load Xml error :" + ex.ToString());
            result.Error(Language.GetForUGUI("XML解析:{0}", ex.Message));
            return false;
        }


        // The root element must be named "list"; the loaders look for the named sections among its
        // children.
        XmlElement root = doc["list"];

        if (type == EConfigFileType.EConfigType_Client)
        {
            LoadClientConfig(root);
        }
        else if (type == EConfigFileType.EConfigType_Facebook)
        {
            LoadFackbookConfig(root);
        }

        

        // Success is reported once parsing succeeds, because the loaders report no errors.
        result.Success(string.Empty);

        return true;
    }

    /// <summary>
    /// Clears the list first, so each load replaces the earlier entries. Every child of each
    /// "facebook" section becomes one FacebookInfo holding four string values.
    /// </summary>
    static void LoadFackbookConfig(XmlElement iRoot)
    {
        LCFacebookConfig m_iInstance = LCFacebookConfig.Instance;
        m_iInstance.Init();

        foreach (XmlElement key in iRoot)
        {


            if (key.LocalName.CompareTo("facebook") == 0)
            {
                foreach (XmlElement xmlNode in key)
                {
                    LCFacebookConfig.FacebookInfo m_info = new LCFacebookConfig.FacebookInfo();
                    m_info._strVaule1 = WSXmlTools.XmlGetStr(xmlNode, "strVaule1");
                    m_info._strVaule2 = WSXmlTools.XmlGetStr(xmlNode, "strVaule2");
                    m_info._strVaule3 = WSXmlTools.XmlGetStr(xmlNode, "strVaule3");
                    m_info._strVaule4 = WSXmlTools.XmlGetStr(xmlNode, "strVaule4");
                    m_iInstance._list.Add(m_info);
                }
            }
        }
    }

    /// <summary>
    /// Appends without clearing, so LCClientConfig.Init must run first for a reload not to
    /// duplicate entries. Each root child is matched by case-sensitive name against five sections,
    /// and other sections are skipped.
    /// </summary>
    static void LoadClientConfig(XmlElement iRoot)
    {
        

        LCClientConfig m_iInstance = LCClientConfig.Instance;

        foreach (XmlElement key in iRoot)
        {

            if (key.LocalName.CompareTo("serverInfo") == 0)
            {
                foreach (XmlElement xmlNode in key)
                {
                    LCClientConfig.ServerInfo m_ServerInfo = new LCClientConfig.ServerInfo();
                    m_ServerInfo._id = WSXmlTools.XmlGetInt(xmlNode, @"id");
                    m_ServerInfo._showID = WSXmlTools.XmlGetInt(xmlNode, @"showID");
                    m_ServerInfo._name = WSXmlTools.XmlGetStr(xmlNode, @"name");
                    m_ServerInfo._ipAddress = WSXmlTools.XmlGetStr(xmlNode, @"ipAddress");
                    m_ServerInfo._port = WSXmlTools.XmlGetInt(xmlNode, @"prot");
                    m_ServerInfo._status = WSXmlTools.XmlGetInt(xmlNode, @"status");
                    m_ServerInfo._message = WSXmlTools.XmlGetStr(xmlNode, @"message");

                    m_iInstance._serverList.Add(m_ServerInfo);
                }


            }

            if (key.LocalName.CompareTo("clientDownloadInfo") == 0)
            {
                foreach (XmlElement xmlNode in key)
                {
                    LCClientConfig.ClientDownloadInfo m_child = new LCClientConfig.ClientDownloadInfo();
                    m_child._channel = WSXmlTools.XmlGetStr(xmlNode, @"channel");
                    m_child._url = WSXmlTools.XmlGetStr(xmlNode, @"url");
                    m_iInstance._clientDownloadList.Add(m_child);
                }
            }

            if (key.LocalName.CompareTo("ResDownLoadUrl") == 0)
            {
                foreach (XmlElement xmlNode in key)
                {
                    LCClientConfig.ResDownloadUrl urlInfo = new LCClientConfig.ResDownloadUrl();
                    urlInfo._priority = WSXmlTools.XmlGetInt(xmlNode, @"priority");
                    urlInfo._url = WSXmlTools.XmlGetStr(xmlNode, @"url");
                    m_iInstance._resDownloadUrlList.Add(urlInfo);
                }
            }

            if (key.LocalName.CompareTo("ResDownloadPath") == 0)
            {
                foreach (XmlElement xmlNode in key)
                {
                    LCClientConfig.ResDownloadPath pathInfo = new LCClientConfig.ResDownloadPath();
                    pathInfo._platform = WSXmlTools.XmlGetStr(xmlNode, @"platform");
                    pathInfo._path = WSXmlTools.XmlGetStr(xmlNode, @"path");
                    m_iInstance._resDownLoadPathList.Add(pathInfo);
                }
            }

            if (key.LocalName.CompareTo("ClientConfig") == 0)
            {
                // Each child is a key/value pair, and the key picks the field. Unknown keys fall
                // through the switch, and a repeated key overwrites the earlier one, so the last
                // one wins.
                foreach (XmlElement xmlNode in key)
                {
                    string strKey = WSXmlTools.XmlGetStr(xmlNode, @"key");
                    switch (strKey)
                    {

                        case "newClientVersion":
                            m_iInstance._clientConfig._newClientVersion = WSXmlTools.XmlGetStr(xmlNode, @"value");
                            break;

                        case "minClientVersion":
                            m_iInstance._clientConfig._minClientVersion = WSXmlTools.XmlGetStr(xmlNode, @"value");
                            break;

                        case "noticePath":
                            m_iInstance._clientConfig._noticePath = WSXmlTools.XmlGetStr(xmlNode, "value");
                            break;
                        case "isAppleCheck":
                            // Only the value 1 enables the flag; 0 or any other number disables
                            // it.
                            m_iInstance._clientConfig._isAppleCheck = WSXmlTools.XmlGetInt(xmlNode, "value") == 1 ? true : false;
                            break;
                        case "showPing":
                            m_iInstance._clientConfig._showPing = WSXmlTools.XmlGetInt(xmlNode, @"value") == 1 ? true : false;
                            break;
                        case "crashReportUrl":
                            m_iInstance._clientConfig._crashReportUrl = WSXmlTools.XmlGetStr(xmlNode, @"value");
                            break;
                        case "logReportUrl":
                            m_iInstance._clientConfig._logReportUrl = WSXmlTools.XmlGetStr(xmlNode, @"value");
                            break;
                        case "peopleLow":
                            m_iInstance._clientConfig._peopleLimite[0] = WSXmlTools.XmlGetInt(xmlNode, "value");
                            break;
                        case "peopelMiddle":
                            m_iInstance._clientConfig._peopleLimite[1] = WSXmlTools.XmlGetInt(xmlNode, "value");
                            break;
                        case "peopelHigh":
                            m_iInstance._clientConfig._peopleLimite[2] = WSXmlTools.XmlGetInt(xmlNode, "value");
                            break;
                        case "facebookPath":
                            m_iInstance._clientConfig._facebookPath = WSXmlTools.XmlGetStr(xmlNode, "value");
                            break;
                    }

                }
            }
        }
    }
}
