/*
 * Loads animation event definitions from XML and keeps them in memory for lookup. The first read
 * of Instance creates the object and calls Start, which either parses at once or first loads the
 * package asynchronously and parses in its callback. Parsing reads config_ani for a list of file
 * names. It then turns each listed file into a PGAni holding clips and their timed events.
 * GetPGAni searches the parsed results by general path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using UnityEngine;


/// <summary>
/// 动画事件工具
/// </summary>
public class PGAniTool
{
    private static PGAniTool _instance = null;

    public static PGAniTool Instance
    {
        get
        {
            if (_instance == null)
            {
                // Start runs right after construction, so the first Instance access is what
                // triggers loading.
                _instance = new PGAniTool();
				_instance.Start ();
            }
            return PGAniTool._instance;
        }
    }
	
	/// <summary>
	/// Holds one PGAni per listed file that loaded. InitFinish clears and refills it, so callers
	/// see an empty list until parsing has run.
	/// </summary>
	public List<PGAni> _list = new List<PGAni>();
    /// <summary>
    /// File names from config_ani. LoadAniComfig fills this before InitFinish uses it.
    /// </summary>
    private List<string> _fileNameList = new List<string>(); 
	
	public void Init()
	{
	
	}

    /// <summary>
    /// Runs when the package load finishes. On failure it shows a modal message and returns, so
    /// _list stays empty and GetPGAni keeps returning null.
    /// </summary>
    private void HandleResReady (object sender, PackageLoader.InitPackageArgs args)
    {
        // 是否读取包
        if (!args.Success)
        {
            WSMessageBox.DoModal(null, 0, Language.Get("提示"), Language.Get("读取包") + args.Message + Language.Get("出错!"), Language.Get("关闭"), null); // 读取包的时候，万万不能出错
            return;
        }

		InitFinish();

        // The package is only passed to DelInitPackage after InitFinish has read every file from
        // it.
        PackageLoader.Instance.DelInitPackage("package_General_Ani");
    }
	
	private void Start()
	{
        // With dynamic loading, parsing waits for HandleResReady, so lookups made right after the
        // first Instance access can return null.
        if (Global.IsDynamicLoad("package_General_Ani"))
        {
            List<string> list = new List<string>();
            list.Add("package_General_Ani");
            PackageLoader.Instance.LoadInitPackage(list.ToArray(), new EventHandler<PackageLoader.InitPackageArgs>(this.HandleResReady));
        }
        else
        {
			InitFinish();
        }
	}
	
	private void InitFinish()
	{
        // The config must load first because it fills _fileNameList. Files whose resource is
        // missing return null and are skipped.
        LoadAniComfig();

        _list.Clear();
        foreach (string fileName in _fileNameList)
        {
            // For a fileName of "a" this gives "/package_General_Ani/a". The ".xml" extension is
            // passed separately to InstantiateRes.
            string path = "/package_General_Ani/" + fileName;
            PGAni p = LoadAniEvent(path);
            if (p != null)
            {
                _list.Add(p);
            }
        }
	}

    /// <summary>
    /// Does a linear search and returns the first PGAni whose path compares equal, or null if none
    /// matches.
    /// </summary>
    public PGAni GetPGAni(string generalPath)
    {
        foreach (PGAni pgAni in _list)
        {
            if (pgAni._generalPath.CompareTo(generalPath) == 0)
            {
                return pgAni;
            }
        }

        return null;
    }

    /// <summary>
    /// 加载动画文件表
    /// </summary>
    private void LoadAniComfig()
    {
        _fileNameList.Clear();

        string path = "/package_General_Ani/config_ani";
        TextAsset resobj = (TextAsset)PGResouceManage.Instance.InstantiateRes(path, ".xml", typeof(TextAsset), true);

        if (resobj == null)
        {
            return;
        }
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver set, no external DTDs or entities are fetched while parsing.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(resobj.text);

        XmlElement xmlElement = (XmlElement)xmlDoc["list"];

        foreach (XmlElement each2 in xmlElement)
        {
            string fileName = WSXmlTools.XmlGetStr(each2, "fileName");
            _fileNameList.Add(fileName);
        }
    }

    /// <summary>
    /// 加载单个文件
    /// </summary>
    /// <param name="filePath"></param>
    private PGAni LoadAniEvent(string filePath)
    {
        TextAsset resobj = (TextAsset)PGResouceManage.Instance.InstantiateRes(filePath, ".xml", typeof(TextAsset), true);

        if (resobj == null)
        {
            return null;
        }
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(resobj.text);

        XmlElement xmlElement = (XmlElement)xmlDoc["object"];

        PGAni pgAni = new PGAni();
        // Only a root whose key is "clips" sets the general path and type. A missing or
        // non-numeric type parses to 0.
        if (xmlElement.GetAttribute("key") == "clips")
        {
            pgAni._generalPath = xmlElement.GetAttribute("value");

            int pgAniType = 0;
            Int32.TryParse(xmlElement.GetAttribute("type"), out pgAniType);
            pgAni._type = (WiAniEventProxy.T_ANI_EVT_TYPE)pgAniType;
        }

        foreach (XmlElement each2 in xmlElement)
        {
            if (each2.GetAttribute("key") == "clip")
            {
                // Clip elements with no children are skipped, and each kept clip takes on the
                // animation's type.
                if (each2.ChildNodes != null && each2.ChildNodes.Count > 0)
                {
                    PGAni.PGAniClip p = new PGAni.PGAniClip();

                    string clipName = each2.GetAttribute("value");
                    p._clipName = clipName;
                    p._type = pgAni._type;

                    foreach (XmlElement single in each2)
                    {
                        PGAni.PGAniEvent pGAniEvent = new PGAni.PGAniEvent();
                        foreach (XmlElement eventSingle in single)
                        {
                            if (eventSingle.GetAttribute("key") == "index")
                            {
                                // TryParse writes 0 on failure, so a bad or missing value gives 0,
                                // not -1. For example, "abc" becomes 0.
                                int index = -1;
                                Int32.TryParse(eventSingle.GetAttribute("value"), out index);
                                pGAniEvent._index = index;
                            }
                            else if (eventSingle.GetAttribute("key") == "time")
                            {
                                // Uses the invariant culture so "0.5" parses the same in every
                                // locale. Unlike the integer fields, a malformed value here
                                // throws.
                                pGAniEvent._time = float.Parse(eventSingle.GetAttribute("value"), System.Globalization.CultureInfo.InvariantCulture);
                            }
                            else if (eventSingle.GetAttribute("key") == "func")
                            {
                                pGAniEvent._fun = eventSingle.GetAttribute("value");
                            }
                            else if (eventSingle.GetAttribute("key") == "enum_type")
                            {
                                int enumType = -1;
                                Int32.TryParse(eventSingle.GetAttribute("value"), out enumType);
                                pGAniEvent._enumType = enumType;
                            }
                            else if (eventSingle.GetAttribute("key") == "effect_path")
                            {
                                string effectPath = eventSingle.GetAttribute("value");
                                pGAniEvent._effectPath = effectPath;
                            }
                            else if (eventSingle.GetAttribute("key") == "type")
                            {
                                int pathType = -1;
                                Int32.TryParse(eventSingle.GetAttribute("value"), out pathType);
                                pGAniEvent._type = (WiEffectType)pathType;
                            }
                        }
                        p._list.Add(pGAniEvent);
                    }
                    pgAni._list.Add(p);
                }
            }
        }

        // The TextAsset is released once all its values have been read into pgAni.
        PGResouceManage.Instance.DestroyRes(resobj, 0);

        return pgAni;
    }
}
