/*
 * Loads scene rows (display name, scene name and map icon) from an XML list and looks one up by
 * _id, logging a Unity warning when the id is missing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class WSSceneInfo
{
    public int _id;
    public string _name;
    public string _sceneName;
    public string _icon;
    /// <summary>
    /// LoadData never sets this field, so every loaded scene keeps this default path.
    /// </summary>
    public string _sound = "/package_Sound_bg/bg_baijiangtan.ogg";

}

public class WSSceneInfoContainer
{
    public List<WSSceneInfo> _prototypeList = new List<WSSceneInfo>();

    /// <summary>
    /// Linear scan that returns the first matching row. On a miss it warns through Debug.LogWarning
    /// and returns null, so callers must handle null.
    /// </summary>
    public WSSceneInfo GetPrototype(int id)
    {
        foreach (WSSceneInfo info1 in _prototypeList)
        {
            if (id == info1._id)
                return info1;
        }
        Debug.LogWarning("cannot find prototype : id = " + id);
        return null;
    }

    public static WSSceneInfoContainer LoadData(TextAsset textAsset)
    {
        WSSceneInfoContainer container1 = new WSSceneInfoContainer();

        XmlDocument document1 = new XmlDocument();
        document1.XmlResolver = null;
        try
        {
            if (null != textAsset)
            {
                document1.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (System.Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }

        XmlElement element1 = document1["list"];

        foreach (XmlElement element2 in element1)
        {
            WSSceneInfo info2 = new WSSceneInfo();
            info2._id = WSXmlTools.XmlGetInt(element2, "id");
            info2._name = WSXmlTools.XmlGetStr(element2, "name");
            // scene_name goes to _sceneName, which is separate from the display _name.
            info2._sceneName = WSXmlTools.XmlGetStr(element2, "scene_name");
            // The icon comes from the map_icon element.
            info2._icon = WSXmlTools.XmlGetStr(element2, "map_icon");

            container1._prototypeList.Add(info2);
        }

        return container1;
    }
}
