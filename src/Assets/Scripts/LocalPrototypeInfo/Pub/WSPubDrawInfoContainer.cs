/*
 * Loads pub draw options from an XML list and finds one either by _id or by its draw type together
 * with its count. Each lookup is a linear scan that returns the first match or null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class WSPubDrawContainer
{
    public List<WSPubDrawInfo> _prototypeList = new List<WSPubDrawInfo>();

    public WSPubDrawInfo GetPrototype(int id)
    {
        foreach (WSPubDrawInfo info1 in _prototypeList)
        {
            if (info1._id == id)
                return info1;
        }
        return null;
    }

    /// <summary>
    /// Both fields must match, so a request for type dt with count 10 skips a row of the same type
    /// with count 1. Only the first row for a given type and count pair is ever returned.
    /// </summary>
    public WSPubDrawInfo GetPrototypeByDrawType(DrawType dt, int count)
    {
        foreach (WSPubDrawInfo info1 in _prototypeList)
        {
            if (info1._drawType == dt && info1._drawCount == count)
                return info1;
        }
        return null;
    }

    public static WSPubDrawContainer LoadData(TextAsset textAsset)
    {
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


        WSPubDrawContainer container1 = new WSPubDrawContainer();

        XmlElement element1 = document1["list"];

        foreach (XmlElement element2 in element1)
        {
            WSPubDrawInfo info2 = new WSPubDrawInfo();
            info2._id = WSXmlTools.XmlGetInt(element2, "id");
            info2._name = WSXmlTools.XmlGetStr(element2, "name");
            // The int is cast straight to DrawType with no range check, so an undefined number is
            // kept as is. The same holds for costType below.
            info2._drawType = (DrawType)WSXmlTools.XmlGetInt(element2, "type");
            info2._drawCount = WSXmlTools.XmlGetInt(element2, "buyCount");

            info2._costType = (DrawCostType)WSXmlTools.XmlGetInt(element2, "costType");
            info2._costNum = WSXmlTools.XmlGetInt(element2, "costNum");

            container1._prototypeList.Add(info2);
        }

        return container1;
    }
}
