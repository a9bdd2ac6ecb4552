/*
 * Shows one activity's reward list with its title and time range. Init stores the activity info,
 * fills the labels, and then either shows the table or hides it behind an empty-state message. The
 * table asks ConfigCellAtTable for each row. That method builds an item cell from a prefab and
 * wires the cell's claim action to ClickGet. ClickGet sends the request using this activity's id.
 * RefreshTable re-applies the empty check after the list changes.
 */
using UnityEngine;
using System;

/// <summary>
/// 开服活动
/// </summary>
public class UIActivityRightServer : MonoBehaviour, OWTableViewDelegate
{
    //==========================UI控件==========================
    public OWTableView _table;  //活动项数据集
    public UILabel _labeltTitle;    //活动标题
    public UILabel _labelTime; //活动整个时间
    public UILabel _labelEmpty; //空提示
    //==========================成员数据==========================
    PGActivityServerControlInfo _serverInfo;

    public void Init(PGActivityServerControlInfo serverInfo)
    {
        // Registering this object as the table's delegate must happen before UpdateTable, because
        // UpdateTable calls back into ConfigCellAtTable for every row.
        _table.Init(this);

        _serverInfo = serverInfo;

        //刷新时间
        UpdateTime();

        // Reads _serverInfo without a null check, so Init must not be given null.
        if (_serverInfo._cellList.Count > 0)
        {
            _labelEmpty.text = string.Empty;
            _table.gameObject.SetActive(true);
            //刷新列表
            _table.UpdateTable();
        }
        else
        {
            _table.gameObject.SetActive(false);
            _labelEmpty.text = Language.Get("奖励已经全部领取");
        }
    }

    public void RefreshTable()
    {
        // A null _serverInfo falls through to UpdateTable, and ConfigCellAtTable then returns null
        // for every index.
        if (_serverInfo != null && _serverInfo._cellList.Count == 0)
        {
            _table.gameObject.SetActive(false);
            _labelEmpty.text = Language.Get("奖励已经全部领取");
        }
        else
        {
            _table.UpdateTable();
        }
    }

    void UpdateTime()
    {
        if (_serverInfo != null)
        {
            _labeltTitle.text = _serverInfo._baseInfo._name;
            _labelTime.text = Language.Get("活动时间：{0} 至 {1}", _serverInfo._startTime, _serverInfo._endTime);
        }
    }

    //cell数据更新
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if (_serverInfo != null)
        {
            // An index past the end of the cell list yields null instead of throwing.
            if (index < _serverInfo._cellList.Count)
            {
                GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Item_Cell", ".prefab", typeof(GameObject), false);
                // The new cell is parented under the table's inner UI table object so that it is
                // laid out as a row.
                GameObject panel = UIRootManage.AddChild(table._uiTable.gameObject, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);

                UIActivityItemCell itemCell = panel.GetComponent<UIActivityItemCell>();
                // The cell gets the whole activity info plus its own entry, and reports claims
                // back through ClickGet.
                itemCell.Init(_serverInfo, _serverInfo._cellList[index], ClickGet);

                return itemCell;
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// selectItemId is 0 unless the cell passes a chosen item; both values go to the server
    /// together with the activity id.
    /// </summary>
    void ClickGet(int conditionId, int selectItemId = 0)
    {
        Game.getGame().SendActivityNormalGet(_serverInfo._id, conditionId, selectItemId);
    }
}
