/*
 * Holds one award tier: the threshold to reach and the list of items that tier grants.
 */
using UnityEngine;
using ixteTro;
using System.Collections.Generic;

public class PGActivityAwardInfo {

    public int _condition;
    public List<ActivityItemInfo> _itemList = new List<ActivityItemInfo>();

    public PGActivityAwardInfo()
    {

    }
}
