/*
 * Lists the society invitations the player has received. Init takes the list by reference and
 * rebuilds the table. Cells report yes or no by society id, and those clicks only send the answer
 * to the server. The UpdateView methods remove an answered entry and rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UISocietySearchInvite : MonoBehaviour, OWTableViewDelegate {
    public OWTableView _table;
    private List<ixteTro.SociatyChooseCellInfo> _cellList = new List<ixteTro.SociatyChooseCellInfo>();

	void Awake() {
        _table.Init(this);
	}

    public void Init(List<ixteTro.SociatyChooseCellInfo> cellList) {
        _cellList = cellList;
        _table.UpdateTable();
    }

    /// <summary>
    /// Finds the first entry with the id and removes it. If no id matches, the list and table stay
    /// unchanged.
    /// </summary>
    public void UpdateViewYes(long societyId) {
        ixteTro.SociatyChooseCellInfo info = null;
        foreach (ixteTro.SociatyChooseCellInfo cell in _cellList) {
            if (cell.id == societyId) {
                info = cell;
                break;
            }
        }

        if (info != null) {
            _cellList.Remove(info);
            _table.UpdateTable();
        }
    }

    /// <summary>
    /// Same removal as UpdateViewYes; the table does not show which answer was given.
    /// </summary>
    public void UpdateViewNo(long societyId) {
        ixteTro.SociatyChooseCellInfo info = null;
        foreach (ixteTro.SociatyChooseCellInfo cell in _cellList) {
            if (cell.id == societyId) {
                info = cell;
                break;
            }
        }
        if (info != null) {
            _cellList.Remove(info);
            _table.UpdateTable();
        }
    }

    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index) {
        if (index < _cellList.Count) {
            GameObject cellObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Search_Invite_Cell", ".prefab", typeof(GameObject));
            GameObject cell = UIRootManage.AddChild(table._uiTable.gameObject, cellObj, null,
                UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            UISocietySearchInviteCell cellCont = cell.GetComponent<UISocietySearchInviteCell>();

            // The cell gets the yes and no handlers, which report the society id rather than the
            // row index.
            cellCont.Init(_cellList[index], ClickYes, ClickNo);
            return cellCont;
        }
        return null;
    }

    void ClickYes(long societyId) {
        Game.getGame().SendSocietyInviteAnswer(societyId, true);
    }

    void ClickNo(long societyId) {
        Game.getGame().SendSocietyInviteAnswer(societyId, false);
    }
}
