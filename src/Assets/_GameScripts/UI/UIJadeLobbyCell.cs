/*
 * Shows one lobby page: Init stores its one-based page number and click callback, and RefreshUI
 * fills table widgets in order from the shared _curTables list, hiding spare widgets.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIJadeLobbyCell : OWTableViewCell
{
    public int _pageNum;
    public List<UIJadeTable> _tableList = new List<UIJadeTable>();

    OnDelegateWithInt _clickDel;
    public void Init(int pageNum, OnDelegateWithInt clickDel)
    {
        _pageNum = pageNum;
        _clickDel = clickDel;
    }

    public void RefreshUI()
    {
        PGJadeInfo jadeInfo = Game.getGame()._playerInfo._jadeInfo;
        int i = 0;
        for (; i < jadeInfo._curTables.Count && i < _tableList.Count; i++)
        {
            _tableList[i].Init(jadeInfo._curTables[i], _clickDel);
        }
        // Continues from the first loop's stop; 3 tables and 5 widgets hide widgets 3 and 4.
        for (; i < _tableList.Count; i++)
        {
            _tableList[i].gameObject.SetActive(false);
        }
    }
}
