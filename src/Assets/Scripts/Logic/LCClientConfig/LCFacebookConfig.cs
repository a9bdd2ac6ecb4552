/*
 * Shared holder for Facebook share entries loaded from XML; Init clears them before each load, and
 * RandomInfo picks one.
 */
using UnityEngine;
using System.Collections.Generic;

public class LCFacebookConfig  {

    public List<FacebookInfo> _list = new List<FacebookInfo>();

    private static LCFacebookConfig m_iInstance = null;
    public static LCFacebookConfig Instance
    {
        get
        {
            if (m_iInstance == null)
            {
                m_iInstance = new LCFacebookConfig();
            }

            return m_iInstance;
        }
    }

    public void Init()
    {
        _list.Clear();
    }

    /// <summary>
    /// Returns null when the list is empty; the int Random.Range excludes its max, so the index
    /// runs from 0 to Count-1.
    /// </summary>
    public FacebookInfo RandomInfo()
    {
        if (_list.Count <= 0)
        {
            return null;
        }

        int index = Random.Range(0, _list.Count);
        return _list[index];
    }

    public class FacebookInfo
    {
        public string _strVaule1;
        public string _strVaule2;
        public string _strVaule3;
        public string _strVaule4;
    }
}
