using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// A pay product (p_iap_item.xml; p_iap_item2.xml for the store review build): what the shop shows
/// and what the channel SDK is asked to sell.
/// </summary>
public class WSIAPItem
{
    public int _id;
    public IAPItemType _type;
    public string _identifier;      // the product id the store / SDK knows
    public string _name;
    public string _icon;
    public int _price;              // in cents
    public string _localPrice;      // the price in the local currency, as shown
    public int _itemCount;          // diamonds bought
    public int _handsel;            // diamonds given on top (month card: given each day)
}

public class WSIAPItemContainer
{
    public List<WSIAPItem> _prototypeList = new List<WSIAPItem>();

    /// <summary>
    /// The product with the store product id identifier, or null.
    /// </summary>
    public WSIAPItem GetPrototypeByIdentifier(string identifier)
    {
        foreach (WSIAPItem item in _prototypeList)
        {
            if (item._identifier == identifier)
            {
                return item;
            }
        }
        return null;
    }

    public static WSIAPItemContainer LoadData(TextAsset textAsset)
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
            return null;
        }

        WSIAPItemContainer container = new WSIAPItemContainer();
        XmlElement root = xmlDocument["list"];
        foreach (XmlElement element in root)
        {
            WSIAPItem item = new WSIAPItem();
            item._id = WSXmlTools.XmlGetInt(element, "id");
            item._type = (IAPItemType)WSXmlTools.XmlGetInt(element, "type");
            item._identifier = WSXmlTools.XmlGetStr(element, "identifier");
            item._name = WSXmlTools.XmlGetStr(element, "name");
            item._icon = WSXmlTools.XmlGetStr(element, "icon");
            item._price = WSXmlTools.XmlGetInt(element, "price");
            item._localPrice = WSXmlTools.XmlGetStr(element, "localPrice");
            item._itemCount = WSXmlTools.XmlGetInt(element, "itemCount");
            item._handsel = WSXmlTools.XmlGetInt(element, "handsel");
            container._prototypeList.Add(item);
        }

        return container;
    }
}
