/*
 * Shows a normal activity as a table of reward cells built from a shared item-cell prefab, with a
 * title and time label. Init binds the table, stores the info, and chooses between the table and
 * the empty label. RefreshTable repeats that choice after the list changes. Each cell receives the
 * whole info, its own entry and ClickGet, which sends the activity id, condition id and an
 * optional selected item id.
 */
using UnityEngine;
using ixteTro;

public class UIActivityRightNormal : MonoBehaviour, OWTableViewDelegate
{
    public OWTableView _table;
    public UILabel _labeltTitle;
    public UILabel _labelTime;
    public UILabel _labelEmpty;

    private PGActivityNormalInfo _normalInfo;

    public void Init(PGActivityNormalInfo normalResp)
    {
        _table.Init(this);
        _normalInfo = normalResp;
        UpdateTime();

        if (_normalInfo._cellList.Count > 0)
        {
            _labelEmpty.text = string.Empty;
            _table.gameObject.SetActive(true);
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
        // With no info stored, the table is simply updated.
        if (_normalInfo != null
            && _normalInfo._cellList.Count == 0)
        {
            _table.gameObject.SetActive(false);
            _labelEmpty.text = Language.Get("奖励已经全部领取");
        }
        else
        {
            _table.UpdateTable();
        }
    }

    private void UpdateTime()
    {
        if (_normalInfo != null)
        {
            _labeltTitle.text = _normalInfo._baseInfo._name;

            // Normal_Level activities show a fixed deadline counted from account creation instead
            // of start and end times.
            if (_normalInfo._baseInfo._type == WSActivityType.Normal_Level)
            {
                _labelTime.text = Language.Get("活动截止时间：创建账号起第7天晚24:00");
            }
            else
            {
                _labelTime.text = Language.Get("活动时间：{0} 至 {1}", _normalInfo._startTime, _normalInfo._endTime);
            }
        }
    }

    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
		if (_normalInfo != null)
		{
	        if (index < _normalInfo._cellList.Count)
	        {
	            UnityEngine.GameObject pObject = (UnityEngine.GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Item_Cell", ".prefab", typeof(UnityEngine.GameObject));
	            UnityEngine.GameObject item = UIRootManage.AddChild(table._uiTable.gameObject,
	                pObject, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
	            UIActivityItemCell cell = item.GetComponent<UIActivityItemCell>();
	            cell.Init(_normalInfo, _normalInfo._cellList[index], ClickGet);
	            return cell;
	        }
	
	        return null;
		}
		else
		{
			return null;
		}
    }

    /// <summary>
    /// selectItemId defaults to 0, so a callback made without a chosen item still sends a value.
    /// </summary>
    private void ClickGet(int conditionId, int selectItemId = 0 )
    {
        Game.getGame().SendActivityNormalGet(_normalInfo._id, conditionId, selectItemId);
    }
}
