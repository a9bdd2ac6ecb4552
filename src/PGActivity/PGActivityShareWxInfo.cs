/*
 * Holds the share activity's id, config and finished entries; its HasAward always reports false.
 */
using UnityEngine;
using ixteTro;
using System.Collections.Generic;

public class PGActivityShareWxInfo {
    public int _id;
    public WSActivityInfo _baseInfo;
    public List<int> _doneList = new List<int>();

    public PGActivityShareWxInfo()
    {

    }

    public bool HasAward()
    {
        return false;
    }

}
