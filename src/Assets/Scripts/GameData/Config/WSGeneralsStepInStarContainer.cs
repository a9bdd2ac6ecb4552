/*
 * Holds the step records that lie between a general's stars, read from an XML list with one child
 * element per record. LoadData returns null on a missing asset or a parse error, and otherwise
 * keeps the records in file order. GetPrototypeByStarAndStep finds a record by its star and step
 * pair, because neither number alone picks one record.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The steps between two stars of a general (p_upgrade_star_step.xml, one record per star and step):
/// what a step costs and the percent it adds.
/// </summary>
public class WSGeneralsStepInStar
{
    public int _star;
    public int _step;
    public int[] _costItemIds;          // paired with _costItemNums
    public int[] _costItemNums;
    public float[] _attributes;         // percent added to force, intellect, troops
}

public class WSGeneralsStepInStarContainer
{
    public List<WSGeneralsStepInStar> _prototypeList = new List<WSGeneralsStepInStar>();

    /// <summary>
    /// Linear scan that returns the first record matching both values, e.g. star 2 with step 3, or
    /// null when none does. If a pair appears twice in the file, the later record is never
    /// returned.
    /// </summary>
    public WSGeneralsStepInStar GetPrototypeByStarAndStep(int star, int step)
    {
        for (int i = 0; i < _prototypeList.Count; i++)
        {
            WSGeneralsStepInStar info = _prototypeList[i];
            if (info._star == star && info._step == step)
            {
                return info;
            }
        }
        return null;
    }

    public static WSGeneralsStepInStarContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmlDocument = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                xmlDocument.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            // Parse errors are logged and give null, as a missing asset does.
            return null;
        }

        WSGeneralsStepInStarContainer container = new WSGeneralsStepInStarContainer();
        XmlElement root = xmlDocument["list"];
        foreach (XmlElement element in root)
        {
            WSGeneralsStepInStar info = new WSGeneralsStepInStar();
            info._star = WSXmlTools.XmlGetInt(element, "star");
            info._step = WSXmlTools.XmlGetInt(element, "step");
            info._costItemIds = WSXmlTools.XmlGetIntArray(element, "costItemIds");
            info._costItemNums = WSXmlTools.XmlGetIntArray(element, "costItemNums");
            info._attributes = WSXmlTools.XmlGetFloatArray(element, "attributes");
            container._prototypeList.Add(info);
        }

        return container;
    }
}
