/*
 * Shows an exchange activity as a table of cells. Init stores the info, fills the title and time
 * labels, and then either shows the table or hides it behind the empty label. The table calls
 * ConfigCellAtTable per index to build each cell from a prefab. Each cell reports clicks through
 * ClickGet, which sends this activity's id and the cell's condition id to the server. RefreshTable
 * repeats the empty-or-update choice after the cell list changes.
 */
using UnityEngine;

public class UIActivityRightExchange : MonoBehaviour ,OWTableViewDelegate
{
    public OWTableView _table;
    public UILabel _labeltTitle;
    public UILabel _labelTime;
    public UILabel _labelEmpty;

    private PGActivityExchangeInfo _exchangeInfo;

    public void Init(PGActivityExchangeInfo exchangeResp)
    {
        _table.Init(this);
        _exchangeInfo = exchangeResp;
        UpdateTime();

        if (_exchangeInfo._cellList.Count > 0)
        {
            // Clears any empty-list text left from an earlier Init before the table is shown
            // again.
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
        // When no info has been stored yet, this falls to the else branch and still calls
        // UpdateTable.
        if (_exchangeInfo != null
            && _exchangeInfo._cellList.Count == 0)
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
        if (_exchangeInfo != null)
        {
            _labeltTitle.text = _exchangeInfo._baseInfo._name;
            _labelTime.text =  Language.Get("活动时间：{0} 至 {1}", _exchangeInfo._startTime, _exchangeInfo._endTime);
        }
    }

    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
		if (_exchangeInfo != null)
		{
	        // An index at or past the end of the list, or a call before Init, gets null instead of
	        // a cell.
	        if (index < _exchangeInfo._cellList.Count)
	        {
	            UnityEngine.GameObject pObject = (UnityEngine.GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Exchange_Cell", ".prefab", typeof(UnityEngine.GameObject));
	            UnityEngine.GameObject item = UIRootManage.AddChild(table._uiTable.gameObject,
	                pObject, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
	            UIActivityExchangeCell cell = item.GetComponent<UIActivityExchangeCell>();
	            cell.Init(_exchangeInfo._cellList[index], ClickGet);
	            return cell;
	        }
	
	        return null;
		}
		else
		{
			return null;
		}
    }

    private void ClickGet(int conditionId)
    {
        Game.getGame().SendActivityExchangeGet(_exchangeInfo._id, conditionId);
    }
}
