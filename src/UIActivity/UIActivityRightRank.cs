/*
 * Shows a ranking activity with two views sharing one area: a table of reward cells and a rule
 * label listing current ranks. Init resets the panel to the table view. ClickRule toggles between
 * the two views, swaps the button text, and rebuilds the rank text from _rankList each time the
 * rule view opens. Cells built here receive no click callback.
 */
using UnityEngine;
using ixteTro;

public class UIActivityRightRank : MonoBehaviour, OWTableViewDelegate
{
    public OWTableView _table;
    public UILabel _labeltTitle;
    public UILabel _labelIntro;
    public UnityEngine.GameObject _ruleUI;
    public UILabel _labelRule;
    public UnityEngine.GameObject _btnRule;
    public UILabel _labelBtn;

    private PGActivityRankInfo _rankInfo;

    public void Init(PGActivityRankInfo rankResp)
    {
        _table.Init(this);
        _rankInfo = rankResp;

        // Init always starts from the table view, whatever state the panel was left in.
        _ruleUI.SetActive(false);
        _btnRule.SetActive(true);
        _table.gameObject.SetActive(true);
        _labelBtn.text = Language.Get("榜单");

        UpdateTime();
        _table.UpdateTable();
    }

    private void UpdateTime()
    {
        if (_rankInfo != null)
        {
            _labeltTitle.text = _rankInfo._baseInfo._name;
            _labelIntro.text = Language.Get("活动结束时间:{0}", _rankInfo._endTime);
        }
    }

    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
		if (_rankInfo != null)
		{
	        if (index < _rankInfo._cellList.Count)
	        {
	            UnityEngine.GameObject pObject = (UnityEngine.GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Item_Cell", ".prefab", typeof(UnityEngine.GameObject));
	            UnityEngine.GameObject item = UIRootManage.AddChild(table._uiTable.gameObject,
	                pObject, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
	            UIActivityItemCell cell = item.GetComponent<UIActivityItemCell>();
	            cell.Init(_rankInfo, _rankInfo._cellList[index]);
	            return cell;
	        }
	
	        return null;
		}
		else
		{
			return null;
		}
    }

    private void ClickGet(int needCondition)
    {
        Game.getGame().SendActivityNormalGet(_rankInfo._id, needCondition, 0);
    }

    public void ClickRule()
    {
        if (_rankInfo != null)
        {
            // activeInHierarchy also reads false when a parent is inactive, and that case opens
            // the rule view.
            if (_ruleUI.activeInHierarchy)
            {
                _ruleUI.SetActive(false);
                _table.gameObject.SetActive(true);
                _labelBtn.text = Language.Get("榜单");
            }
            else
            {
                _table.gameObject.SetActive(false);
                _ruleUI.SetActive(true);
                _labelBtn.text = Language.Get("奖励");
                _labelRule.text = GetRankStr();
            }
        }
    }

    private string GetRankStr()
    {
        // A missing or empty rank list yields an empty string, leaving the rule label blank.
        string result = string.Empty;
        if (_rankInfo != null)
        {
            foreach (var record in _rankInfo._rankList)
            {
                // One line per record, in _rankList order with no sorting here: the rank prefix,
                // the server name from LCClientConfig, a space, then the player name, each ending
                // in a newline.
                result += Language.Get("第{0}名：", record.rank.ToString()) + LCClientConfig.Instance.GetServerName(record.serverId, true) + " " + record.name + System.Environment.NewLine;
            }
        }

        return result;
    }
}
