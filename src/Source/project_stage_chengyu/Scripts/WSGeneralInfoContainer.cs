using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The players' generals (p_general.xml), one WSGeneralInfo per record.
/// </summary>
public class WSGeneralInfoContainer
{
    public List<WSGeneralInfo> _prototypeList = new List<WSGeneralInfo>();

    public WSGeneralInfo GetPrototype(int id)
    {
        for (int i = 0; i < _prototypeList.Count; i++)
        {
            if (_prototypeList[i]._id == id)
            {
                return _prototypeList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The general that the item itemId stands for (a general card in the bag).
    /// </summary>
    public WSGeneralInfo GetPrototypeByItemId(int itemId)
    {
        for (int i = 0; i < _prototypeList.Count; i++)
        {
            if (_prototypeList[i]._itemId == itemId)
            {
                return _prototypeList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// After every table is loaded: marks the generals that have a general chip to compose them from.
    /// </summary>
    public void LoadFinished()
    {
        WSGeneralChipInfoContainer chipContainer = Game.getGame()._wsGeneralChipInfoContainer;
        foreach (WSGeneralInfo info in _prototypeList)
        {
            info._isHasVaildChip = chipContainer != null && chipContainer.GetPrototypeByGeneralId(info._id) != null;
        }
    }

    public static WSGeneralInfoContainer LoadData(TextAsset textAsset)
    {
        WSGeneralInfoContainer wsContainer = new WSGeneralInfoContainer();
        XmlDocument xmldoc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                xmldoc.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }
        XmlElement root = xmldoc["list"];

        foreach (XmlElement iObj in root)
        {
            WSGeneralInfo info = new WSGeneralInfo();
            info.LoadData(iObj);
            wsContainer._prototypeList.Add(info);
        }

        return wsContainer;
    }
}
