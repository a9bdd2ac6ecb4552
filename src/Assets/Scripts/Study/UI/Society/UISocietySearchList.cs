/*
 * Paged list of societies to join. UpdateView takes one server page and sorts it by power.
 * RefreshUI builds the shown list, optionally keeping only societies the player can join. Cells
 * report a shown-list index and ClickCellCallback turns it into an apply or revoke request. The
 * paging buttons request a neighbouring page and advance the counter at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UISocietySearchList : MonoBehaviour, OWTableViewDelegate {
    public OWTableView _table;
    public UILabel _labelPage;
    public UIToggle _toggle;
    private int _curPage;
    private int _maxPage;

    /// <summary>
    /// Full current page as received; _showList is the filtered view that cell indices refer to.
    /// </summary>
    private List<ixteTro.SociatyChooseCellInfo> _cellList = new List<ixteTro.SociatyChooseCellInfo>();
    private List<ixteTro.SociatyChooseCellInfo> _showList = new List<ixteTro.SociatyChooseCellInfo>();


	void Awake() {
        _table.Init(this);
	}

    public void UpdateView(int curPage, int totalPage, List<ixteTro.SociatyChooseCellInfo> cellList) {
        _curPage = curPage;
        _maxPage = totalPage;
        // The caller's list is kept by reference, so the in-place sort below reorders it too.
        _cellList = cellList;
        _cellList.Sort(SortList);

        RefreshUI();
        UpdatePage();
    }

    private int SortList(ixteTro.SociatyChooseCellInfo a, ixteTro.SociatyChooseCellInfo b) {
        // Compares b to a for descending power: 100, 300, 200 becomes 300, 200, 100.
        return b.totalPower.CompareTo(a.totalPower);
    }

    /// <summary>
    /// True only for a society on this page that is open to everyone and whose limitLevel the
    /// player meets; an unknown id gives false.
    /// </summary>
    public bool IsDirectJoin(long societyId) {
		bool isJoin = false;
        foreach (ixteTro.SociatyChooseCellInfo cell in _cellList) {
            if (cell.id == societyId) {
                int pLevel = Game.getGame()._playerInfo._level;
                if (cell.sociatyJoinLimit == ixteTro.SociatyJoinLimit.Everyone && pLevel >= cell.limitLevel) {
                    isJoin = true;
                }
                break;
            }
        }
        return isJoin;
    }

    /// <summary>
    /// Marks the application locally and redraws, so the button flips to revoke without refetching
    /// the page.
    /// </summary>
    public void UpdateViewApply(long societyId) {
        foreach (ixteTro.SociatyChooseCellInfo cell in _cellList) {
            if (cell.id == societyId) {
                cell.hasApply = true;
                break;
            }
        }

        RefreshUI();
    }


    public void UpdateViewRevoke(long societyId) {
        foreach (ixteTro.SociatyChooseCellInfo cell in _cellList) {
            if (cell.id == societyId) {
                cell.hasApply = false;
                break;
            }
        }

        RefreshUI();
    }

    void RefreshUI() {
        _showList.Clear();
        // With the toggle on, societies closed to everyone are dropped, as are those above the
        // player's level. At level 20, a society with limitLevel 25 is hidden. Other join rules
        // stay visible.
        if (_toggle.value) {
            PlayerInfo pInfo = Game.getGame()._playerInfo;
            foreach(ixteTro.SociatyChooseCellInfo cell in _cellList) {
                if (cell.sociatyJoinLimit == ixteTro.SociatyJoinLimit.Nobody) {
                    continue;
                }
                if (pInfo._level >= cell.limitLevel) {
                    _showList.Add(cell);
                }
            }
        }
        else {
            _showList.AddRange(_cellList);
        }
        _table.UpdateTable();
    }
    
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index) {
        if (index < _showList.Count) {
            GameObject cellObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UISocietySearchCell", ".prefab", typeof(GameObject));
            GameObject cell = UIRootManage.AddChild(table._uiTable.gameObject, cellObj, null,
                UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            UISocietySearchCell cellCont = cell.GetComponent<UISocietySearchCell>();
            cellCont.UpdateINfo(_showList[index], index, ClickCellCallback);
            return cellCont;
        }
        return null;
    }

    void ClickCellCallback(int n) {
        // n indexes _showList, so it must be rebuilt only together with the table, or the index
        // points at a different society.
        ixteTro.SociatyChooseCellInfo cInfo = _showList[n];
        if (cInfo.hasApply) {
            Game.getGame().SendRequestSocietyRevoke(cInfo.id);
        }
        else {
            Game.getGame().SendRequestSocietyApply(cInfo.id);
        }
    }

    public void OnToggleValueChange(UIToggle toggle) {
        RefreshUI();
    }

    public void ClickLeft() {
        // Pages start at 1. On page 1 of 3 the left button does nothing, and the right button
        // moves to 2 and requests page 2.
        if (_curPage - 1 < 1) {
            return;
        }
        // The counter and label change before the reply arrives; UpdateView then overwrites them
        // with the server's values.
        _curPage -= 1;
        Game.getGame().SendRequestSocietyList(_curPage);
        UpdatePage();
    }

    public void ClickRight() {
        if (_curPage + 1 > _maxPage) {
            return;
        }
        _curPage += 1;
        Game.getGame().SendRequestSocietyList(_curPage);
        UpdatePage();
    }

    void UpdatePage() {
        _labelPage.text = _curPage + "/" + _maxPage;
    }
}
