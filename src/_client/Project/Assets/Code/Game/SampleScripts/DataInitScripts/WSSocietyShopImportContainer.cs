/*
 * Loads shop entries from an XML list and finds one either by its id or by any item id it lists.
 * Both lookups scan _prototypeList in file order and return the first match, or null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSSocietyShopImport
{
    public int _id;
    public string _name;
    public int _needTechLevel;
    public List<int> _itemList = new List<int>();
    public List<int> _costList = new List<int>();
}

public class WSSocietyShopImportContainer
{
    public List<WSSocietyShopImport> _prototypeList = new List<WSSocietyShopImport>();

    public WSSocietyShopImport GetPrototype(int id)
    {
        foreach (WSSocietyShopImport prototype in _prototypeList)
        {
            if (prototype._id == id)
            {
                return prototype;
            }
        }
        return null;
    }

    public WSSocietyShopImport GetPrototypeByItemId(int itemId)
    {
        foreach (WSSocietyShopImport prototype in _prototypeList)
        {
            // List.Contains checks every item id in the entry, so an item listed under several
            // entries resolves to the earliest of them.
            if (prototype._itemList.Contains(itemId))
            {
                return prototype;
            }
        }
        return null;
    }

    public static WSSocietyShopImportContainer LoadData(TextAsset textAsset)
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

        WSSocietyShopImportContainer container = new WSSocietyShopImportContainer();
        XmlElement list = doc["list"];
        foreach (XmlElement xmlElement in list)
        {
            WSSocietyShopImport info = new WSSocietyShopImport();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._name = WSXmlTools.XmlGetStr(xmlElement, "name");
            info._needTechLevel = WSXmlTools.XmlGetInt(xmlElement, "needTechLevel");
            // itemIds and cost are separate lists. Nothing here pairs them, so whether a cost
            // belongs to the item at the same index is up to the file and the callers.
            info._itemList = WSXmlTools.XmlGetIntList(xmlElement, "itemIds");
            info._costList = WSXmlTools.XmlGetIntList(xmlElement, "cost");

            container._prototypeList.Add(info);
        }
        return container;
    }
}
