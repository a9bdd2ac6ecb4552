/*
 * Loads name entries from an XML list, splits them into two pools by type, and hands out random,
 * non-repeating picks from either pool. LoadData builds the container once. It puts SELECT-type
 * entries in _selectList and every other type in _otherList. GetSelectList and GetOtherList only
 * read those lists, and each returns a new list holding the same entry objects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSSkyLadderNameInfo
{
    public int _id;
    public SkyLadderNameType _type;
    public string _name;
}

public class WSSkyLadderNameContainer
{
    public List<WSSkyLadderNameInfo> _selectList = new List<WSSkyLadderNameInfo>();
    public List<WSSkyLadderNameInfo> _otherList = new List<WSSkyLadderNameInfo>();

    //选出不重复的数据
    public List<WSSkyLadderNameInfo> GetSelectList(int count)
    {
        // Works on indices rather than entries, so each entry is picked at most once. First,
        // random removal leaves count indices, then the survivors are reordered. Example: with 5
        // entries and count 3, two random indices are dropped (say leaving 0, 2, 4). The swap pass
        // then runs once and swaps slot 0 with slot 1 or 2, giving for example 2, 0, 4.
        List<WSSkyLadderNameInfo> selectList = new List<WSSkyLadderNameInfo>();
        List<int> idList = new List<int>();
        for (int i = 0; i < _selectList.Count; i++)
        {
            idList.Add(i);
        }
        // If count is at least the pool size, this is zero or less, the loop below does nothing,
        // and every entry is returned.
        int removeCount = _selectList.Count - count;
        for (int i = 0; i < removeCount; i++)
        {
            int index = UnityEngine.Random.Range(0, idList.Count);
            idList.RemoveAt(index);
        }

        // Each slot in the first half is swapped with a random later slot. Random.Range with ints
        // excludes its upper bound, so index stays inside the list and is never i itself.
        for (int i = 0; i < idList.Count / 2; i++)
        {
            int index = UnityEngine.Random.Range(i + 1, idList.Count);
            int value = idList[i];
            idList[i] = idList[index];
            idList[index] = value;
        }

        for (int i = 0; i < idList.Count; i++)
        {
            int index = idList[i];
            selectList.Add(_selectList[index]);
        }
        return selectList;
    }

    public List<WSSkyLadderNameInfo> GetOtherList(int count)
    {
        // Uses the same index-removal and swap steps as GetSelectList, applied to _otherList.
        List<WSSkyLadderNameInfo> otherList = new List<WSSkyLadderNameInfo>();
        List<int> idList = new List<int>();
        for (int i = 0; i < _otherList.Count; i++)
        {
            idList.Add(i);
        }
        int removeCount = _otherList.Count - count;
        for (int i = 0; i < removeCount; i++)
        {
            int index = UnityEngine.Random.Range(0, idList.Count);
            idList.RemoveAt(index);
        }

        for (int i = 0; i < idList.Count / 2; i++)
        {
            int index = UnityEngine.Random.Range(i + 1, idList.Count);
            int value = idList[i];
            idList[i] = idList[index];
            idList[index] = value;
        }

        for (int i = 0; i < idList.Count; i++)
        {
            int index = idList[i];
            otherList.Add(_otherList[index]);
        }
        return otherList;
    }

    public static WSSkyLadderNameContainer LoadData(TextAsset textAsset)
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

        WSSkyLadderNameContainer container = new WSSkyLadderNameContainer();
        XmlElement list = doc["list"];
        foreach (XmlElement xmlElement in list)
        {
            WSSkyLadderNameInfo info = new WSSkyLadderNameInfo();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            // The enum cast accepts any integer, so a type value with no named member still lands
            // in _otherList.
            info._type = (SkyLadderNameType)WSXmlTools.XmlGetInt(xmlElement, "type");
            info._name = WSXmlTools.XmlGetStr(xmlElement, "content");
            if (info._type == SkyLadderNameType.SELECT)
            {
                container._selectList.Add(info);
            }
            else
            {
                container._otherList.Add(info);
            }
        }

        return container;
    }
}
