/*
 * Picker for the society icon, built from the icon names in the game config. Each name gets a
 * cell, and the current choice has a check mark. A click moves the mark and remembers the new
 * choice. Closing by a background click reports the last choice to the caller's delegate, then
 * destroys the picker.
 */
using UnityEngine;
using System.Collections.Generic;
using ixteTro;

public class UISocietyIcon : MonoBehaviour, OWTableViewDelegate
{
    public OWTableView _table;
    public GameObject _btnBg;
    private OnDelegateWithStr _selectDel;
    private string _iconSelect;
    private List<string> _iconList = new List<string>();

    void Awake()
    {
        // The table is set up in Awake so that Init can call UpdateTable straight away.
        _table.Init(this);
        WSUITools.GetOrAddUIEventTrigger(_btnBg, this, "Close");
    }

    public void Init(string iconSelect, OnDelegateWithStr selectDel)
    {
        _iconSelect = iconSelect;
        _selectDel = selectDel;

        // The config's own list is used here, not a copy.
        _iconList = Game.getGame()._config._societyIconList;
        _table.UpdateTable();
    }

    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if (index < _iconList.Count)
        {
            GameObject cellObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Icon_Cell", ".prefab", typeof(GameObject), false);
            GameObject cell = UIRootManage.AddChild(table._uiTable.gameObject, cellObj, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            UISocietyIconCell udc = cell.GetComponent<UISocietyIconCell>();
            // Calling Equals on _iconSelect means the iconSelect given to Init must not be null.
            if (_iconSelect.Equals(_iconList[index]))
            {
                udc.Init(_iconList[index], SelectIcon, true);
            }
            else
            {
                udc.Init(_iconList[index], SelectIcon, false);
            }
            return udc;
        }
        else
        {
            return null;
        }
    }

    private void SelectIcon(string icon)
    {
        // Every built cell compares its own name with the clicked one, so exactly the matching
        // cells show the mark.
        foreach (OWTableViewCell cell in _table._cellList)
        {
            UISocietyIconCell obj = cell.gameObject.GetComponent<UISocietyIconCell>();
            if (obj != null)
            {
                obj.SetSelect(icon);
            }
        }
        _iconSelect = icon;
    }

    /// <summary>
    /// The choice is reported only here, even when it did not change.
    /// </summary>
    public void Close()
    {
        if (_selectDel != null)
        {
            _selectDel(_iconSelect);
        }
        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }
}
