/*
 * Loads score bands from an XML list and maps a score to the band that contains it. Each band is
 * inclusive at both ends. Lookups scan _prototypeList in file order, so where bands overlap, the
 * earlier one wins.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSSkyLadderTitleInfo
{
    public int _id;
    public int _min;
    public int _max;
    public string _name;
}

public class WSSkyLadderTitleContainer
{
    public List<WSSkyLadderTitleInfo> _prototypeList = new List<WSSkyLadderTitleInfo>();

    public string GetTitle(int score)
    {
        // Stays empty when no band contains the score, so callers get an empty string rather than
        // null.
        string title = string.Empty;
        foreach (WSSkyLadderTitleInfo prototype in _prototypeList)
        {
            // Both bounds are inclusive: a band with min 100 and max 199 matches 100 and 199
            // alike.
            if (score >= prototype._min && score <= prototype._max)
            {
                title = prototype._name;
                break;
            }
        }
        return title;
    }

    public WSSkyLadderTitleInfo GetPrototype(int score)
    {
        // Same scan as GetTitle, but it returns the whole entry, or null when no band matches.
        foreach (WSSkyLadderTitleInfo prototype in _prototypeList)
        {
            if (score >= prototype._min && score <= prototype._max)
            {
                return prototype;
            }
        }
        return null;
    }

    public static WSSkyLadderTitleContainer LoadData(TextAsset textAsset)
    {
        XmlDocument doc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                doc.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (System.Exception ex)
        {
            Debuger.Log("Load Xml error :" + ex.ToString());
            return null;
        }

        WSSkyLadderTitleContainer container = new WSSkyLadderTitleContainer();
        XmlElement list = doc["list"];
        foreach (XmlElement xmlElement in list)
        {
            WSSkyLadderTitleInfo info = new WSSkyLadderTitleInfo();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._min = WSXmlTools.XmlGetInt(xmlElement, "min");
            info._max = WSXmlTools.XmlGetInt(xmlElement, "max");
            info._name = WSXmlTools.XmlGetStr(xmlElement, "name");
            container._prototypeList.Add(info);
        }

        return container;
    }
}
