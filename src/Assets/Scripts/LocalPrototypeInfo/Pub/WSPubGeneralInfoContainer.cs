/*
 * Loads the pub's general price list from an XML list and answers lookups by row _id or, for
 * pricing, by general id. Both lookups are linear scans over rows kept in file order.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class WSPubGeneralContainer
{
    public List<WSPubGeneralInfo> _prototypeList = new List<WSPubGeneralInfo>();

    public WSPubGeneralInfo GetPrototype(int id)
    {
        foreach (WSPubGeneralInfo info1 in _prototypeList)
        {
            if (info1._id == id)
                return info1;
        }
        return null;
    }

    /// <summary>
    /// Matches on _generalId, not on _id, and returns the first matching row's price. An unlisted
    /// general yields 0, which callers cannot tell apart from a listed price of 0.
    /// </summary>
    public int GetPriceById(int generalId)
    {
        foreach (WSPubGeneralInfo info1 in _prototypeList)
        {
            if (info1._generalId == generalId)
                return info1._price;
        }

        return 0;
    }

    public static WSPubGeneralContainer LoadData(TextAsset textAsset)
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


        WSPubGeneralContainer container1 = new WSPubGeneralContainer();

        XmlElement element1 = document1["list"];

        foreach (XmlElement element2 in element1)
        {
            WSPubGeneralInfo info2 = new WSPubGeneralInfo();
            info2._id = WSXmlTools.XmlGetInt(element2, "id");
            // generalId is the value GetPriceById searches on.
            info2._generalId = WSXmlTools.XmlGetInt(element2, "generalId");
            info2._price = WSXmlTools.XmlGetInt(element2, "price");

            container1._prototypeList.Add(info2);
        }

        return container1;
    }

}
