/*
 * Search tab of the society browser. A numeric id typed by the player is sent as a search request,
 * and the single result the parent window passes back is shown in a table. Clicking the result
 * sends an apply or a revoke request, and the parent routes the server's answer back through
 * UpdateViewApply or UpdateViewRevoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UISocietySearchSearch : MonoBehaviour, OWTableViewDelegate
{
    public UIInput _inputSearch;
    public OWTableView _table;

    /// <summary>
    /// Holds at most one society, because UpdateView replaces any earlier result with the one cell
    /// from the search answer.
    /// </summary>
    private List<ixteTro.SociatyChooseCellInfo> _cellList = new List<ixteTro.SociatyChooseCellInfo>();

    private void Awake()
    {
        _table.Init(this);
    }

    public void Init()
    {
        _inputSearch.defaultText = Language.Get("点击输入");
    }

    public void UpdateView(ixteTro.SociatyChooseCellInfo info)
    {
        _cellList.Clear();
        _cellList.Add(info);
        _table.UpdateTable();
    }

    /// <summary>
    /// Sets the applied flag on the first cell whose id matches, then redraws. With no match, only
    /// the redraw happens.
    /// </summary>
    public void UpdateViewApply(long societyId)
    {
        foreach (ixteTro.SociatyChooseCellInfo info in _cellList)
        {
            if (info.id == societyId)
            {
                info.hasApply = true;
                break;
            }
        }
        _table.UpdateTable();
    }

    public void UpdateViewRevoke(long societyId)
    {
        foreach (ixteTro.SociatyChooseCellInfo info in _cellList)
        {
            if (info.id == societyId)
            {
                info.hasApply = false;
                break;
            }
        }
        _table.UpdateTable();
    }

    /// <summary>
    /// Returns null once the index reaches the count. For example, with one result, index 0 builds
    /// a cell and index 1 returns null.
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if (index < _cellList.Count)
        {
            GameObject res = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UISocietySearchCell");
            GameObject child = UIRootManage.AddChild(table._uiTable.gameObject, res, null, UIRootManage.UIType.UI_TYPE_DEFAULT);
            UISocietySearchCell cell = child.GetComponent<UISocietySearchCell>();
            cell.UpdateINfo(_cellList[index], index, ClickCellCallback);
            return cell;
        }
        return null;
    }

    /// <summary>
    /// The click toggles the request: an applied society gets a revoke request and any other gets
    /// an apply request. The cell's flag changes only when the server's answer comes back through
    /// the parent window.
    /// </summary>
    private void ClickCellCallback(int n)
    {
        ixteTro.SociatyChooseCellInfo info = _cellList[n];
        if (info.hasApply)
        {
            Game.getGame().SendRequestSocietyRevoke(info.id);
        }
        else
        {
            Game.getGame().SendRequestSocietyApply(info.id);
        }
    }

    /// <summary>
    /// The checks run in order: empty input, then non-digits, then parsing as long. Digit-only
    /// input too large for a long fails TryParse and sends nothing, with no message shown.
    /// </summary>
    public void LookForSociety()
    {
        if (_inputSearch.value.Length < 1)
        {
            WSMessageDlg.DoModal(Language.Get("军团ID不能为空"));
            return;
        }
        else if (!Global.VerifyNumber(_inputSearch.value))
        {
            WSMessageDlg.DoModal(Language.Get("军团ID只能为数字"));
            return;
        }
        long id = 0;
        if (long.TryParse(_inputSearch.value, out id))
        {
            Game.getGame().SendRequestSocietySearch(id);
        }
    }
}
