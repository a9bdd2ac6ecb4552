/*
 * Shows the table of society permissions. Awake hooks the background to Close and registers itself
 * as the table's delegate. Init rebuilds the table. Each row comes from the game-wide permission
 * prototype list, one cell prefab per entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UISocietyPermission : MonoBehaviour, OWTableViewDelegate {
    public GameObject _btnBg;
    public OWTableView _table;

    void Awake() {
        WSUITools.GetOrAddUIEventTrigger(_btnBg, this, "Close");
        _table.Init(this);
    }

    public void Init() {
        _table.UpdateTable();
    }

    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index) {
        List<WSSocietyPermission> infoList = Game.getGame()._wsSocietyPermissionContainer._prototypeList;
        // Returns null for any index at or past the end of the prototype list; otherwise it builds
        // a cell under the table and fills it from that entry.
        if (index < infoList.Count) {
            GameObject cellObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Permission_Cell", ".prefab", typeof(GameObject));
            GameObject cell = UIRootManage.AddChild(table._uiTable.gameObject, cellObj, null,
                UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            UISocietyPermissionCell cellCont = cell.GetComponent<UISocietyPermissionCell>();
            cellCont.Init(infoList[index]);
            return cellCont;
        }
        return null;
    }

    public void Close() {
        PGResouceManage.Instance.DestroyRes(this.gameObject, 0.0f);
    }

}
