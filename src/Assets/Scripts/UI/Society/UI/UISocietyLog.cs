/*
 * Shows a society log as a table. init turns the raw list into display rows, adding date header
 * rows. After the opening scale animation ends, the table is started and asks ConfigCellAtTable
 * for each row. Closing plays the scale tween backwards and destroys the object after 0.3 seconds.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ixteTro;

public class UISocietyLog : MonoBehaviour, OWTableViewDelegate
{
    public OWTableView _tableView;
    private List<LogBody> _infoList = new List<LogBody>();
    public TweenScale _tweenScale;

    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }

    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        Destroy(gameObject);
    }

    public void OnScaleAniFinished(Transform target)
    {
        if (target == null)
        {
            return;
        }

        // Only a finish above 0.8 scale, as at the end of opening, starts and fills the table; a
        // tween ending smaller does nothing.
        if (target.transform.localScale.x > 0.8)
        {
            _tableView.Init(this);
            _tableView.UpdateTable();
        }
    }

    public void init(List<LogBody> list)
    {
        int preDay = -1;
        _infoList.Clear();
        // Entries are taken in reverse input order, and a header row (sendType 3) is inserted
        // whenever the day of month changes. For example, entries on the 3rd, 3rd and 2nd give
        // header, entry, entry, header, entry. Each header takes the logTime of the first entry
        // after it. Only the day number is compared, so entries from the same day of different
        // months get no header between them.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            LogBody info = list[i];
            DateTime dateTime = WSTools.DateTimeSince1970AddMilliseconds(info.logTime);
            if (preDay != dateTime.Day)
            {
                preDay = dateTime.Day;
                LogBody timeInfo = new LogBody();
                timeInfo.sendType = 3;
                timeInfo.logTime = info.logTime;
                _infoList.Add(timeInfo);
            }
            _infoList.Add(info);
        }
    }

    /// <summary>
    /// Header rows use the second cell prefab and all other rows the regular one; both are read
    /// through UISocietyLogCell. An index beyond the list returns null.
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if (index < _infoList.Count)
        {
            LogBody info = _infoList[index];

            GameObject preb;
            if (info.sendType == 3)
            {
                preb = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Mine/UISocietyLogCell2", ".prefab", typeof(GameObject), false);
            }
            else
            {
                preb = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Mine/UISocietyLogCell", ".prefab", typeof(GameObject), false);
            }
            GameObject bar = UIRootManage.AddChild(table._uiTable.gameObject, preb);
            UISocietyLogCell cell = bar.GetComponent<UISocietyLogCell>();

            cell.UpdateInfo(info);
            return cell;
        }
        return null;
    }
}
