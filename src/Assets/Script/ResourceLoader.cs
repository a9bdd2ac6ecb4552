/*
 * Brings the app's resource files in the persistent data folder up to date before play, and
 * exposes its progress through public fields that a UI can poll. Begin starts the Init coroutine,
 * which makes sure the folder exists and compares the XML file list shipped in streaming assets
 * with the local copy. It unpacks the shipped files when the local list is missing or older,
 * recopies local files that lack their data or .info sidecar, then fetches the server list and
 * downloads each changed file. SplitPackageOrWriter splits every shipped or downloaded package
 * into an .info sidecar and a 7-Zip payload. _oldSFileConfig holds the local list and is rewritten
 * to disk after each download; _newSFileConfig holds the server list, whose version is stamped
 * into that file. Callers read IsError and IsFinish, and call Clear before another run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System;

public class ResourceLoader : MonoBehaviour
{
    /// <summary>
    /// Current stage or outcome of Init: EBegin while running, one of the two success values when
    /// finished, and any other value names the step that failed.
    /// </summary>
    public EResourceLoaderStatus _status;
    /// <summary>
    /// The file list recorded on disk. IsNeedDownload compares against it, and after each download
    /// Init updates it and saves it back, so a run that stops part-way keeps what it already
    /// fetched.
    /// </summary>
    private SFileConfig _oldSFileConfig = new SFileConfig();
    /// <summary>
    /// The file list fetched from the server. Its version becomes the Version attribute of every
    /// saved local list and the final Global.ResourceVersion.
    /// </summary>
    private SFileConfig _newSFileConfig = new SFileConfig();
    /// <summary>
    /// The list's file name is appended directly to each root path, so callers pass roots that
    /// already end with a separator.
    /// </summary>
    public string _configFileName = "config.dat";
    public int _packageTotal;
    public int _needUpdatePackageTotal;
    /// <summary>
    /// Counts down from _needUpdatePackageTotal as each download is saved; the difference from the
    /// total drives _UIScale and _UIScaleValue.
    /// </summary>
    public int _remainUpdatePackageCount;
    public string _curUpdatePackageName = string.Empty;
    public string _UITitle = string.Empty;
    public string _UIInfo = string.Empty;
    public string _UIScale = string.Empty;
    /// <summary>
    /// Fraction from 0 to 1 of the current copy or download phase, for a progress bar.
    /// </summary>
    public float _UIScaleValue = 0f;
    /// <summary>
    /// Gate that Init's download phase waits on: CheckDown sets it at once for small downloads,
    /// otherwise MessageBoxEnvent sets it when the user confirms.
    /// </summary>
    private bool _isDown = false;

    /// <summary>
    /// Treats every status except the start value and the two success values as a failure, so each
    /// error code Init assigns makes this true. EBegin counts as neither an error nor finished,
    /// meaning the run is still in progress.
    /// </summary>
    public bool IsError()
    {
        if ( _status != EResourceLoaderStatus.EBegin 
            && _status != EResourceLoaderStatus.ESucess 
            && _status != EResourceLoaderStatus.ENotDownloadSucess)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True for both the full download success and the success reached without downloading
    /// (download disabled, or nothing changed).
    /// </summary>
    public bool IsFinish()
    {
        if ( _status == EResourceLoaderStatus.ESucess 
            || _status == EResourceLoaderStatus.ENotDownloadSucess)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Resets all progress and both file lists so Begin can run again; _isDown is cleared too, so a
    /// large download must be confirmed again.
    /// </summary>
    public void Clear()
    {
        _status = EResourceLoaderStatus.EBegin;
        _packageTotal = 0;
        _needUpdatePackageTotal = 0;
        _remainUpdatePackageCount = 0;
        _curUpdatePackageName = string.Empty;
        _UITitle = string.Empty;
        _UIInfo = string.Empty;
        _UIScale = string.Empty;
        _UIScaleValue = 0f;
        _oldSFileConfig.Clear();
        _newSFileConfig.Clear();
        _isDown = false;
    }
    
    /// <summary>
    /// Returns at once. The work runs as a coroutine on this component, and its outcome appears
    /// only in _status and the UI fields.
    /// </summary>
    public void Begin(string streamingAssetsPath, string persistentDataPath, string urlDataPath, bool isDownload = true)
    {
        Debuger.Log("dypnamic Res path : " + urlDataPath);
        StartCoroutine(Init(streamingAssetsPath, persistentDataPath, urlDataPath, isDownload));
    }

    /// <summary>
    /// Every failure sets _UIInfo and a distinct _status and then stops with yield break, so the
    /// caller must poll IsError rather than expect an exception. Each root path is joined to file
    /// names by plain concatenation.
    /// </summary>
    public IEnumerator Init(string streamingAssetsPath, string persistentDataPath, string urlDataPath, bool isDownload)
    {
        _UITitle = Language.GetForUGUI("开始准备资源(C:1)");
        _status = EResourceLoaderStatus.EBegin;
        
        Debuger.Log(persistentDataPath);
        // Server file names are appended straight to this URL, so a trailing slash is added if
        // absent; for example, a base ending in "res" becomes "res/".
        if (!urlDataPath.EndsWith("/"))
        {
            urlDataPath = urlDataPath + "/";
        }

        //--[ phase 1 ]--
        try
        {
            if (!Directory.Exists(persistentDataPath))
            {
                _UITitle = Language.GetForUGUI("创建资源文件夹(C:2)");
				StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchCreateDirectory);
                Directory.CreateDirectory(persistentDataPath);
                Debuger.Log("create directory : " + persistentDataPath);
            }
        }
        catch (Exception e)
        {
            _UIInfo = Language.GetForUGUI("创建资源文件夹失败:{0}", e);
            _status = EResourceLoaderStatus.ECreateDirectoryError;
            Debug.LogError("create Directory failed:" + e.ToString());
            yield break;
        }
        
        _UITitle = Language.GetForUGUI("检查本地资源配置文件(C:3)");
        
        // No separator is inserted here, so persistentDataPath must already end with one.
        string localPath = persistentDataPath + _configFileName;
        bool fileExist = File.Exists(localPath);
        
        SFileConfig localConfig = new SFileConfig();
        SFileConfig streamConfig = new SFileConfig();
        
        // With a local list present, both the local and the shipped lists are read first, so that
        // their versions can be compared below.
        if ( fileExist )
        {
            _UITitle = Language.GetForUGUI("正在读取本地资源配置文件C:4");
            PGResult lsResult = new PGResult();
            yield return StartCoroutine(LoadFile(Global.LOCAL_FILE_PATH_ROOT + localPath, localConfig, lsResult));
            if ( lsResult.Status == PGResult.EStatus.EFail)
            {
                _UIInfo = lsResult.Message;
                _status = EResourceLoaderStatus.ELoadLocalConfigError_1;
                yield break;
            }
            
            _UITitle = Language.GetForUGUI("正在读取包中资源配置文件C:5");
            lsResult.Reset();
            yield return StartCoroutine(LoadFile(Global.STREAM_FILE_PATH_ROOT + streamingAssetsPath + _configFileName, streamConfig, lsResult));
            if (lsResult.Status == PGResult.EStatus.EFail)
            {
                _UIInfo = lsResult.Message;
                _status = EResourceLoaderStatus.ELoadPackageConfigError_1;
                yield break;
            }
        }
        
        // Unpacks the shipped files when there is no local list yet, or when the shipped list has
        // a higher version than the local one, for example after an app update that ships newer
        // packages.
        if ( !fileExist || streamConfig.GetIntVersion() > localConfig.GetIntVersion() )
        {
            _UITitle = Language.GetForUGUI("正在读取包中资源配置文件C:6");
            PGResult lsResult = new PGResult();
            yield return StartCoroutine(LoadFile(Global.STREAM_FILE_PATH_ROOT + streamingAssetsPath + _configFileName, streamConfig, lsResult));
            if (lsResult.Status == PGResult.EStatus.EFail)
            {
                _UIInfo = lsResult.Message;
                _status = EResourceLoaderStatus.ELoadPackageConfigError_2;
                yield break;
            }
            
            if(streamConfig.GetIntVersion() > localConfig.GetIntVersion())
            {
                // A local list without a version is shown as "0" in the version line.
                if (localConfig._version == null)
                {
                    localConfig._version = "0";
                }
                CanvasUGUI._instance.InitVersionInfo(Language.GetForUGUI("当前资源版本号:{0}", localConfig._version) + "  " + Language.GetForUGUI("最新版本号:{0}",streamConfig._version));
            }
                
            StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchCopyResFile);
				
            _UITitle = Language.GetForUGUI("开始拷贝资源，这个过程不消耗数据流量 C:7");
            PGResultProgress resultProgress = new PGResultProgress();
            // Started without waiting; the loop below polls the shared resultProgress once per
            // frame to mirror its counts and message into the UI fields until it reports success
            // or failure.
            StartCoroutine(CopyFiles(streamingAssetsPath, persistentDataPath, streamConfig._sFileList, resultProgress));
            while (true)
            {
                _UIScale = "" + resultProgress.Progress + " / " + resultProgress.Count;
                // For example, Progress 3 and Count 12 give "3 / 12" and 0.25.
                _UIScaleValue = ((float)resultProgress.Progress / (float)resultProgress.Count);
                if ( resultProgress.Status == PGResult.EStatus.ESuccess)
                {
                    break;
                }
                if (resultProgress.Status == PGResult.EStatus.EFail)
                {
                    _status = EResourceLoaderStatus.ECopyPackageError;
                    _UIInfo = Language.GetForUGUI("拷贝资源:{0}",resultProgress.Message);
                    yield break;
                }
                _UIInfo = Language.GetForUGUI("拷贝资源:{0}",resultProgress.Message);
                yield return -1;
            }
            _UIInfo = Language.GetForUGUI("读取包中配置文件");
            // CopyFiles skips the list file itself. It is written last, so a local list only
            // appears once every shipped package has been unpacked.
            WWW wwwConfig = new WWW(Global.STREAM_FILE_PATH_ROOT + streamingAssetsPath + _configFileName);
            yield return wwwConfig;
            if ( wwwConfig.error != null )
            {
                _UIInfo = Language.GetForUGUI("读取包中配置文件错误:{0}",wwwConfig.error);
                _status = EResourceLoaderStatus.ECopyPackageError_2;
                yield break;
            }
            try
            {
                File.WriteAllBytes(persistentDataPath + _configFileName, wwwConfig.bytes);
            }
            catch (Exception e)
            {
                _UIInfo = Language.GetForUGUI("写入配置文件错误:{0}",e.Message);
                _status = EResourceLoaderStatus.ECopyPackageError_3;
                yield break;
            }
        }
        else
        {
            // The local list is up to date, so only its version is read here, for display.
            _UITitle = Language.GetForUGUI("正在读取本地资源配置文件C:8");
            _UIInfo = string.Empty;
            PGResult lsResult = new PGResult();
            yield return StartCoroutine(LoadFile(Global.LOCAL_FILE_PATH_ROOT + localPath, localConfig, lsResult));
            if ( lsResult.Status == PGResult.EStatus.EFail)
            {
                _UIInfo = lsResult.Message;
                _status = EResourceLoaderStatus.ELoadLocalConfigError_2;
                yield break;
            }
            CanvasUGUI._instance.InitVersionInfo(Language.GetForUGUI("当前资源版本号:{0}",localConfig._version));
        }

        // Checked again because the copy branch may have just created the local list; whatever is
        // on disk now becomes _oldSFileConfig, the baseline for the download phase.
        fileExist = File.Exists(localPath);
        if (fileExist)
        {
            _UITitle = Language.GetForUGUI("正在读取本地资源配置文件C:9");
            _UIInfo = string.Empty;
            PGResult lfResult = new PGResult();
            yield return StartCoroutine(LoadFile(Global.LOCAL_FILE_PATH_ROOT + localPath, _oldSFileConfig, lfResult));
            if (lfResult.Status == PGResult.EStatus.EFail)
            {
                _UIInfo = lfResult.Message;
                _status = EResourceLoaderStatus.ELoadLocalConfigError_3;
                yield break;
            }
        }
        else
        {
            _UITitle = Language.GetForUGUI("没有找到本地资源C:10");
            _UIInfo = string.Empty;
        }

        //CHECK LOCAL FILE
        List<SFile> invalidFiles = CheckLocalFiles(persistentDataPath, _oldSFileConfig._sFileList);
        // Damaged files are restored from the shipped packages only when the shipped list has the
        // same version as the local one, since otherwise the shipped copy may not match the
        // recorded entry.
        if (invalidFiles.Count > 0 && streamConfig.GetIntVersion() == _oldSFileConfig.GetIntVersion())
        {
            _UITitle = Language.GetForUGUI("开始拷贝校验资源，这个过程不消耗数据流量 C:11");
            PGResultProgress resultProgress = new PGResultProgress();
			StepAnalytics.Instance.DeviceLostPoint(StepAnalytics.LaunchStep.LaunchCheckLocalFile);
            StartCoroutine(CopyFiles(streamingAssetsPath, persistentDataPath, invalidFiles, resultProgress));
            while (true)
            {
                _UIScale = "" + resultProgress.Progress + " / " + resultProgress.Count;
                _UIScaleValue = ((float)resultProgress.Progress / (float)resultProgress.Count);
                if (resultProgress.Status == PGResult.EStatus.ESuccess)
                {
                    break;
                }
                if (resultProgress.Status == PGResult.EStatus.EFail)
                {
                    _status = EResourceLoaderStatus.ECheckLocalPackageError;
                    _UIInfo = Language.GetForUGUI("拷贝校验资源:{0}", resultProgress.Message);
                    yield break;
                }
                _UIInfo = Language.GetForUGUI("拷贝校验资源:{0}", resultProgress.Message);
                yield return -1;
            }
        }
        // Offline mode stops here, after the local copy and repair steps, and reports the
        // no-download success.
        if ( !isDownload )
        {
            _UITitle = Language.GetForUGUI("不需要下载 直接完成准备资源过程C:12");
            _UIInfo = string.Empty;
            _status = EResourceLoaderStatus.ENotDownloadSucess;
            yield break;
        }
        
        // A random query value from 1 to 99999 (Range excludes its upper int bound), such as
        // "?t=4821", makes each request URL differ, so a cached copy of the list is less likely to
        // be returned.
        string serverPath = urlDataPath + _configFileName+"?t="+UnityEngine.Random.Range(1,100000);

        _UITitle = Language.GetForUGUI("从服务器下载资源配置文件C:13");
        PGResult sflResult = new PGResult();
        yield return StartCoroutine(LoadFile( serverPath, _newSFileConfig, sflResult));
        if (sflResult.Status == PGResult.EStatus.EFail)
        {
            _UIInfo = sflResult.Message;
            _status = EResourceLoaderStatus.ELoadServerConfigError;
            yield break;
        }
        CanvasUGUI._instance.InitVersionInfo(Language.GetForUGUI("当前资源版本号:{0}",_oldSFileConfig._version) + "  " + Language.GetForUGUI("最新版本号:{0}",_newSFileConfig._version)); 
        // _packageTotal counts every file on the server; only the changed ones are counted in
        // _needUpdatePackageTotal below.
        _packageTotal = _newSFileConfig._sFileList.Count;

        List<SFile> tempSFileList = new List<SFile>();
        foreach ( SFile newSFile in _newSFileConfig._sFileList)
        {
            if ( IsNeedDownload(persistentDataPath,newSFile))
            {
                tempSFileList.Add(newSFile);
            }
        }

        if ( tempSFileList.Count == 0)
        {
            _UITitle = Language.GetForUGUI("没有需要下载的文件，准备过程完成C:13");
            _status = EResourceLoaderStatus.ENotDownloadSucess;
            yield break;
        }
        
        _needUpdatePackageTotal = tempSFileList.Count;
        _remainUpdatePackageCount = _needUpdatePackageTotal;
        
        Debuger.Log("download file count = " + _needUpdatePackageTotal);


        _UITitle = Language.GetForUGUI("检测下载环境C:14");
        // Either sets _isDown right away or opens a confirmation box; the loop that follows waits
        // one frame at a time until the flag turns true.
        CheckDown(tempSFileList);

        while(true)
        {
            if(_isDown)
            {
                break;
            }
            yield return -1;
        }

        _UITitle = Language.GetForUGUI("正在下载资源文件C:15");
        foreach( SFile tempSFile in tempSFileList)
        {
            _curUpdatePackageName = tempSFile._fileName;
            _UIInfo = Language.GetForUGUI("正在下载文件:{0}",ShowFileName(_curUpdatePackageName));
            WWW www = new WWW(urlDataPath + tempSFile._fileName);
            yield return  www;
            if (www.error != null && www.error.Length > 0)
            {                
                _status = EResourceLoaderStatus.EDownloadPackageError;
                _UIInfo = Language.GetForUGUI("下载文件失败:{0}",_curUpdatePackageName + www.error);
                yield break;
            }
            
            _UIInfo = Language.GetForUGUI("正在拆分拷贝:{0}",ShowFileName(_curUpdatePackageName));
            
            // An empty response body skips unpacking, but the entry is still recorded and saved
            // below.
            if ( www.bytes.Length > 0 )
            {
                PGResult spResult = new PGResult();
                if ( false == SplitPackageOrWriter(www.bytes, urlDataPath + tempSFile._fileName, persistentDataPath + tempSFile._fileName,spResult ) )
                {
                    _UIInfo = Language.GetForUGUI("正在拆分拷贝:{0}",_curUpdatePackageName + spResult.Message);
                    _status = EResourceLoaderStatus.EDownloadPackageWriteFileError;
                    www.Dispose();
                    www = null;
                    yield break;
                }
                www.Dispose();
                www = null;
            }

            //update old sfile config info
            UpdateSFileInfo(tempSFile);
            _UIInfo = Language.GetForUGUI("保存新配置文件");
            PGResult saveResult = SaveFile(localPath, _oldSFileConfig._sFileList);
            if ( saveResult.Status == PGResult.EStatus.EFail)
            {
                _status = EResourceLoaderStatus.ESaveConfigError;
                _UIInfo = Language.GetForUGUI("保存新配置文件失败:{0}",saveResult.Message);
                yield break;
            }
            _remainUpdatePackageCount--;
            // For example, with 5 files needed and 3 left this gives "2 / 5" and 0.4.
            _UIScale = "" + (_needUpdatePackageTotal - _remainUpdatePackageCount)  + " / " + _needUpdatePackageTotal;
            _UIScaleValue = ((float)(_needUpdatePackageTotal - _remainUpdatePackageCount) / (float)_needUpdatePackageTotal);
        }

        _UITitle = Language.GetForUGUI("准备资源完成C:16");

        tempSFileList.Clear();
        // Publishes the server list's version only after every changed file has been written and
        // recorded.
        Global.ResourceVersion = _newSFileConfig.GetIntVersion();
        _status = EResourceLoaderStatus.ESucess;
    }

    /// <summary>
    /// Adds up the listed lengths of the files to download. More than 1048576 bytes (1 MiB) asks
    /// the user first; for example, 3145728 bytes is shown as "3.00" MB. The prompt text differs
    /// when the device is on a carrier data network.
    /// </summary>
    private void CheckDown(List<SFile> _serverDownList)
    {
        long _dLen = 0;
        foreach (SFile sFile in _serverDownList)
        {
            _dLen += sFile._length;
        }
        if (_dLen > 1048576)
        {
            string downLoadStr = ((float)_dLen / 1024.0f / 1024.0f).ToString("0.00");


            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                string retipStr = Language.GetForUGUI("当前未开启WIFI环境，需要下载{0}MB的文件,确定继续下载吗？", downLoadStr);
                // userData 0 maps to EMessageBoxEnvent.DownLoadresource in the callback, since
                // that member follows Invalid = -1.
                UGUIMessageBox.Instance.Init2(new UGUIMessageBox.MessageBoxCallback(MessageBoxEnvent),
                                          0, Language.GetForUGUI("提示"), retipStr, string.Empty);
            }
            else
            {
                string retipStr = Language.GetForUGUI("需要下载{0}MB的文件,确定继续下载吗？", downLoadStr);
                UGUIMessageBox.Instance.Init2(new UGUIMessageBox.MessageBoxCallback(MessageBoxEnvent),
                                      0, Language.GetForUGUI("提示"), retipStr, string.Empty);
            }
        }
        else
        {
            _isDown = true;
        }
    }

    private enum EMessageBoxEnvent
    {
        Invalid = -1,
        DownLoadresource,
    }

    /// <summary>
    /// Message box callback. userData chooses the case: -1 quits the app, while 0 lets the download
    /// start when button index 1 is pressed and quits on index 2.
    /// </summary>
    private void MessageBoxEnvent(int userData, int index)
    {
        EMessageBoxEnvent envent = (EMessageBoxEnvent)userData;
        switch (envent)
        {
            case EMessageBoxEnvent.Invalid:
                Application.Quit();
                break;
            case EMessageBoxEnvent.DownLoadresource:       
                if (index == 1)
                {
                    _isDown = true;
                }
                if (index == 2)
                {
                    Application.Quit();
                }
                break;
        }
    }
    private void CloseApp()
    {
        Application.Quit();
    }

    /// <summary>
    /// Sets the same flag that the message box confirmation sets, which releases Init's wait loop.
    /// </summary>
    private void DownLoadresource()
    {
        _isDown = true;
    }
    
    /// <summary>
    /// Writes the entries as an indented XML "list" element holding one "sFile" element per file.
    /// The Version attribute always comes from _newSFileConfig, whatever list is passed. Only the
    /// final write to disk is caught; a failure there returns an error result rather than throwing.
    /// </summary>
    public PGResult SaveFile(string path, List<SFile> sFileList)
    {
        PGResult result = new PGResult();
        using (MemoryStream ms = new MemoryStream())
        {
            XmlTextWriter iXmlWriter = new XmlTextWriter(ms, null);
            iXmlWriter.Formatting = Formatting.Indented;
            iXmlWriter.Indentation = 4;

            iXmlWriter.WriteStartDocument();
            iXmlWriter.WriteStartElement("list");
            iXmlWriter.WriteStartAttribute("Version");
            iXmlWriter.WriteString(_newSFileConfig._version);
            iXmlWriter.WriteEndAttribute();

            foreach (SFile sFile in sFileList)
            {
                iXmlWriter.WriteStartElement("sFile");
                WSXmlTools.AddXmlElement(iXmlWriter, "fileName", sFile._fileName);
                WSXmlTools.AddXmlElement(iXmlWriter, "md5", sFile._md5);
                WSXmlTools.AddXmlElement(iXmlWriter, "length", sFile._length.ToString());
                WSXmlTools.AddXmlElement(iXmlWriter, "version", sFile._version);
                iXmlWriter.WriteEndElement();
            }
            iXmlWriter.WriteEndElement();
            iXmlWriter.WriteEndDocument();
            iXmlWriter.Flush();
            // Closing the writer flushes everything into the memory stream before ToArray copies
            // out the bytes.
            iXmlWriter.Close();

            try
            {
                File.WriteAllBytes(path, ms.ToArray());
            }
            catch ( Exception e )
            {
                result.Error(e.Message);
                return result;
            }
            result.Success(string.Empty);
            return result;
        }
    }
    
    /// <summary>
    /// Fetches the XML from a file path or URL through WWW and fills the given config's list and
    /// version, reporting success or failure through result, which the caller reads after yielding
    /// on this coroutine. The existing list is emptied first, so entries never accumulate across
    /// calls.
    /// </summary>
    public IEnumerator LoadFile(string path, SFileConfig sFileList, PGResult result)
    {
        result.Reset();

        if (sFileList == null )
        {
            sFileList = new SFileConfig();
        }
        else
        {
            sFileList._sFileList.Clear();
        }

        WWW www = new WWW(path);
        yield return www;
        if (www.error != null)
        {
            Debug.LogError(path + " " + www.error);
            result.Error(Language.GetForUGUI("读取或下载错误:{0}", www.error));
            yield break;
        }
     
        MemoryStream ms = null;
        try
        {
            ms = new MemoryStream(www.bytes);
        }
        catch (Exception e)
        {
            result.Error(Language.GetForUGUI("创建内存流错误:{0}",e.Message));
            yield break;
        }        
        
        XmlDocument iDocument = new XmlDocument();
        // A null resolver keeps the parser from fetching any external resources the document may
        // reference.
        iDocument.XmlResolver = null;
        try
        {
            iDocument.Load(ms);
        }
        catch (System.Exception e)
        {
            result.Error(Language.GetForUGUI("解析XML错误:{0}",e.Message));
            yield break;
        }

        // Each child of the root becomes one SFile; length is parsed as a long, matching how
        // SaveFile writes it.
        XmlElement iRoot = iDocument["list"];
        foreach (XmlElement iObj in iRoot)
        {
            SFile sFile = new SFile();
            sFile._fileName = WSXmlTools.XmlGetStr(iObj, "fileName");
            sFile._md5 = WSXmlTools.XmlGetStr(iObj, "md5");
            sFile._length = long.Parse(WSXmlTools.XmlGetStr(iObj, "length"));
            sFile._version = WSXmlTools.XmlGetStr(iObj, "version");
            sFileList._sFileList.Add(sFile);
        }
        // Reads the version under the same name that SaveFile writes as the root attribute.
        sFileList._version = WSXmlTools.XmlGetStr(iRoot, "Version");
        result.Success(string.Empty);
    }

    /// <summary>
    /// A file is up to date only when an old entry has the same name and md5 and both the data file
    /// and its .info sidecar exist under localPath. Any other case, including a name missing from
    /// the old list, means download.
    /// </summary>
    private bool IsNeedDownload(string localPath, SFile newSFile)
    {
        foreach (SFile oldSFile in _oldSFileConfig._sFileList)
        {
            if (newSFile._fileName == oldSFile._fileName && 
                newSFile._md5 == oldSFile._md5)
            {
                bool IsExit = File.Exists(localPath + oldSFile._fileName);
                bool IsInfoExit = File.Exists(localPath + oldSFile._fileName + @".info");

                if (IsExit && IsInfoExit)
                {
                    return false;
                }
            }
        }
        Debuger.Log("NeedDownload file:" + newSFile._fileName);
        return true;
    }

    /// <summary>
    /// Copies md5, length and version into the first old entry with the same name, or appends the
    /// new entry if none exists, so the saved list ends with one entry per downloaded name.
    /// </summary>
    private void UpdateSFileInfo(SFile newSFile)
    {
        bool result = false;
        foreach(SFile sFile in _oldSFileConfig._sFileList)
        {
            if ( newSFile._fileName == sFile._fileName)
            {
                result = true;
                sFile._md5 = newSFile._md5;
                sFile._length = newSFile._length;
                sFile._version = newSFile._version;
                break;
            }
        }
        
        if ( false == result )
        {
            _oldSFileConfig._sFileList.Add(newSFile);
        }
    }


    //--[ split 7ZIP file  ]--
    private bool SplitPackageOrWriter(byte[] bytes, string souFilePath, string tarFilePath, PGResult result)
    {
        DataFile packageData = new DataFile(bytes, souFilePath, "read bytes");
        if (packageData.valid == false)
        {
            result.Error(Language.GetForUGUI("数据无效"));
            packageData.Close();
            return false;
        }

        byte[] _md5Bytes = packageData.ReadFile();
        byte[] _infoBytes = packageData.ReadFile();
        if (_md5Bytes == null || _infoBytes == null)
        {
            result.Error(Language.GetForUGUI("数据无效"));
            packageData.Close();
            return false;
        }

        // The extra 8 bytes hold the two int length prefixes. For example, a 32-byte md5 block and
        // a 10-byte info block give a 4 + 32 + 4 + 10 = 50 byte sidecar.
        MemoryStream mStream = new MemoryStream(_md5Bytes.Length + _infoBytes.Length + 8);
        BinaryWriter writer = new BinaryWriter(mStream);
        writer.Write(_md5Bytes.Length);
        writer.Write(_md5Bytes);
        writer.Write(_infoBytes.Length);
        writer.Write(_infoBytes);
        try
        {
            // The sidecar is written before the payload, and IsNeedDownload and CheckLocalFiles
            // require both files to be present.
            File.WriteAllBytes(tarFilePath + @".info", mStream.ToArray());
        }
        catch(IOException e)
        {
            writer.Close();
            mStream.Close();
            packageData.Close();
            result.Error(Language.GetForUGUI("写info文件错误:{0}", e.Message));
            return false;
        }
        writer.Close();
        mStream.Close();

        // The third ReadFile continues from where the info block ended, so the two earlier reads
        // must happen first.
        byte[] fileBytes = SevenZipHelper.Decompress(packageData.ReadFile());
        if ( fileBytes == null )
        {
            result.Error(Language.GetForUGUI("解压文件失败"));
            packageData.Close();
            return false;
        }
        
        try
        {
            File.WriteAllBytes(tarFilePath, fileBytes);
        }
        catch (IOException e)
        {
            packageData.Close();
            result.Error(Language.GetForUGUI("写文件错误{0}", e.Message));
            return false;
        }
        packageData.Close();
        result.Success(string.Empty);
        return true;
    }

    /// <summary>
    /// Lists the recorded entries whose data file or .info sidecar is missing under localPath; an
    /// empty input gives an empty list.
    /// </summary>
    private List<SFile> CheckLocalFiles(string localPath, List<SFile> localFiles)
    {
        List<SFile> result = new List<SFile>();
        for (int i = 0; i < localFiles.Count; i++)
        {
            SFile sFile = localFiles[i];
            bool IsExit = File.Exists(localPath + sFile._fileName);
            bool IsMD5Exit = File.Exists(localPath + sFile._fileName + @".info");


            if ( false == IsExit || false == IsMD5Exit )
            {
                result.Add(sFile);
            }
        }
        return result;
    }

    /// <summary>
    /// Copies shipped packages out of streaming assets through WWW, which can read from inside the
    /// app package, and unpacks each one into tarPath under only the part of its name after the
    /// last slash. Progress and status go through the shared result object, which the caller polls
    /// each frame. It waits one frame between files, and the first failure stops the loop.
    /// </summary>
    public IEnumerator CopyFiles(string souPath, string tarPath, List<SFile> files, PGResultProgress result)
    {
        result.Reset();
        result.Progress = 0;
        result.Count = files.Count;

        foreach (SFile sFile in files)
        {
            string filePath = Global.STREAM_FILE_PATH_ROOT + souPath + sFile._fileName;
            int index = filePath.LastIndexOf(@"/");
            string fileName = filePath.Substring( index + 1);
            // The list file is skipped here because Init writes it separately after the copy
            // succeeds.
            if (fileName == this._configFileName)
            {
                continue;
            }
            
            // Incremented before the fetch, so Progress counts the file currently in flight.
            result.Progress++;
            result.Runing(Language.GetForUGUI("正在拷贝解压文件:{0}", ShowFileName(fileName)));
            WWW www = new WWW(filePath);
            yield return www;
            if ( www.error != null )
            {
                Debug.LogError(www.error);
                result.Error(Language.GetForUGUI("{0}文件拷贝错误:{1}", fileName, www.error));
                yield break;
            }

            PGResult spResoult = new PGResult();
            if ( false == SplitPackageOrWriter(www.bytes, filePath, tarPath + fileName, spResoult))
            {
                result.Error(Language.GetForUGUI("{0}拆封解压文件错误:{1}", fileName, spResoult.Message));
                www.Dispose();
                www = null;
                yield break;
            }
            www.Dispose();
            www = null;
            yield return -1;
        }
        result.Success(string.Empty);
    }

    /// <summary>
    /// Display form of a file name for the UI; for example, "package3.bytes" becomes "**3...".
    /// </summary>
    private string ShowFileName(string fileName)
    {
        string _fileName = fileName;
        _fileName = fileName.Replace("package", "**");
        _fileName = _fileName.Replace(".bytes", "...");
        return _fileName;
    }

    /// <summary>
    /// Reads length-prefixed blocks from either an in-memory buffer or a file. If either
    /// constructor fails, everything is released and valid reports false.
    /// </summary>
    protected class DataFile
    {
        protected MemoryStream m_iMemStream;
        protected FileStream m_iFileStream;
        protected BinaryReader m_iReader;
        protected string m_strName = string.Empty;
        protected string m_strDebugName = string.Empty;

        public DataFile(byte[] buffer,string name,string strDebugName)
        {
            try
            {
                m_strName = name;
                m_strDebugName = strDebugName;
                m_iMemStream = new MemoryStream(buffer);
                m_iReader = new BinaryReader(m_iMemStream);
            }
            catch (Exception e)
            {
                Debug.LogError("Create dat file fail: " + m_strName + " in coroutine " + strDebugName + " Message: " + e.Message);
                Close();
                return;
            }
        }

        public DataFile(string path, string strDebugName)
        {
            try
            {
                m_strName = path;
                m_strDebugName = strDebugName;
                // FileMode.Open throws when the file does not exist; the catch below turns that
                // into an invalid reader.
                m_iFileStream = new FileStream(path, FileMode.Open);
                m_iReader = new BinaryReader(m_iFileStream);
            }
            catch (Exception e)
            {
                Debug.LogError("Create dat file fail: " + m_strName + " in coroutine " + strDebugName + " Message: " + e.Message);
                Close();
                return;
            }
        }

        public bool valid
        {
            get
            {
                if (m_iReader == null)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Reads a 4-byte int length and then up to that many bytes, returning null with no reader
        /// or on any read error. BinaryReader.ReadBytes returns fewer bytes when the stream ends
        /// early.
        /// </summary>
        public byte[] ReadFile()
        {
            try
            {
                if (m_iReader != null)
                {
                    int length = m_iReader.ReadInt32();
                    return m_iReader.ReadBytes(length);
                }
                return null;
            }
            catch (Exception e)
            {
                Debug.LogError("read dat file error: " + m_strName + " in coroutine " + m_strDebugName + " Message: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Releases the reader and whichever stream was used and nulls them, so valid turns false
        /// and a second call does nothing more.
        /// </summary>
        public void Close()
        {
            if (m_iReader != null)
            {
                m_iReader.Close();
                m_iReader = null;
            }
            
            if (m_iMemStream != null)
            {
                m_iMemStream.Close();
                m_iMemStream = null;
            }

            if (m_iFileStream != null)
            {
                m_iFileStream.Close();
                m_iFileStream = null;
            }
        }
    }
};
