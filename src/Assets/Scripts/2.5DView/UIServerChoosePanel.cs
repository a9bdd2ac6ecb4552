/*
 * Lets the player pick a server from two tables: an index of groups on one side and the servers or
 * records of the chosen group on the other. The index is built when the opening scale tween ends.
 * It holds a recommended entry at the top and then groups of ten servers, with the highest group
 * first, and the highest group is then selected automatically. Picking the recommended entry lists
 * the current user's recent login records instead of servers. Tapping a server or record passes
 * its server id to the delegate given to init and closes the panel; both tables get their cells
 * from ConfigCellAtTable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIServerChoosePanel : MonoBehaviour, OWTableViewDelegate
{
    /// <summary>
    /// One index entry: a caption plus the positions of its servers in the sorted server list.
    /// </summary>
    public class IndexInfo
    {
        public List<int> indexs = new List<int>();
        public string des = string.Empty;
        public IndexInfo(string ss = "")
        {
            des = ss;
        }
    }

    public GameObject _mask;
    public GameObject _lastServerCell;
    public OWTableView _indexTableView;
    public OWTableView _serverTableView;
    public UILabel _labelTitle;

    private List<IndexInfo> _indexInfoList = new List<IndexInfo>();
    /// <summary>
    /// Servers of the selected group; empty while the recommended entry is selected.
    /// </summary>
    private List<LCClientConfig.ServerInfo> _infoList = new List<LCClientConfig.ServerInfo>();
    /// <summary>
    /// Login records for the recommended entry; empty while a server group is selected.
    /// </summary>
    private List<UserLoginInfo> _recordList = new List<UserLoginInfo>();
    private OnDelegateWithInt _delegate;
    public TweenScale _tweenScale;
    /// <summary>
    /// Last selected index entry, starting at -1 so the first selection always fills the list.
    /// </summary>
    private int _lastIndex = -1;

    private void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }
    private IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        PGResouceManage.Instance.DestroyRes(this.gameObject);
    }

    public void OnScaleAniFinished(Transform target)
    {
        if (target == null)
        {
            return;
        }
        // Only a scale above 0.8, as at the end of opening, rebuilds the index.
        if (target.localScale.x > 0.8f)
        {
            _indexInfoList.Clear();
            List<int> tmp = new List<int>();
            // The shared server list is sorted in place by _showID, and the stored positions are
            // valid only for this order.
            LCClientConfig.Instance._serverList.Sort(SortByServerinfo);
            int count = LCClientConfig.Instance._serverList.Count;
            for (int i = 0; i < count; i++)
            {
                tmp.Add(i);
                // Every tenth server closes a group. With 23 servers, groups 0–9 and 10–19 are
                // made here, and each is inserted at the front so later groups come first.
                if (i % 10 == 9)
                {
                    LCClientConfig.ServerInfo first = LCClientConfig.Instance._serverList[i - 9];
                    LCClientConfig.ServerInfo last = LCClientConfig.Instance._serverList[i];
                    string name = Language.Get("{0}区",first._showID + "--" + last._showID);     
                    IndexInfo info = new IndexInfo(string.Empty);
                    info.des = name;
                    info.indexs.AddRange(tmp.GetRange(0, tmp.Count)); 
                    _indexInfoList.Insert(0, info);
                    tmp.Clear();
                }
            }
            // Leftover servers form a final partial group. With 23 servers, baseIndex is 2, so the
            // group spans positions 20–22, which tmp still holds.
            if (count % 10 > 0)
            {
                int baseIndex = (int)(count / 10);
                LCClientConfig.ServerInfo first = LCClientConfig.Instance._serverList[(int)(baseIndex) * 10];
                LCClientConfig.ServerInfo last = LCClientConfig.Instance._serverList[count- 1];
                string name = Language.Get("{0}区", first._showID + "--" + last._showID);
                IndexInfo info = new IndexInfo(string.Empty);
                info.des = name;
                info.indexs.AddRange(tmp.GetRange(0, tmp.Count));
                _indexInfoList.Insert(0, info);               
            }
            // Inserted last so the recommended entry sits at index 0, which ClickIndexCallback
            // treats as the recent-records entry.
            _indexInfoList.Insert(0, new IndexInfo(Language.Get("推荐")));

            _indexTableView.Init(this);
            _indexTableView.UpdateTable();

            _serverTableView.Init(this);


            // More than one cell means at least one server group exists; index 1 is the highest
            // group.
            if (_indexTableView._cellList.Count > 1)
            {
                UIServerChooseCell cell = (UIServerChooseCell)_indexTableView._cellList[1];
                cell.Click();
            }
            return;
        }
    }

    private int SortByServerinfo(LCClientConfig.ServerInfo a,LCClientConfig.ServerInfo b)
    {
        return a._showID.CompareTo(b._showID);
    }

    public void init(OnDelegateWithInt del)
    {
        _delegate = del;
        WSUITools.GetOrAddUIButtonMessage(_mask, this.gameObject, "Close");
        WSUITools.GetOrAddUIButtonMessage(_lastServerCell, this.gameObject, "ChooseLastServer");

        UIServerChooseCell cell = _lastServerCell.GetComponent<UIServerChooseCell>();
        cell.UpdateInfo(LoginController.Instance._curLoginServer);

    }


    #region OWTableViewDelegate 实现
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        // Index rows beyond _indexInfoList fall through and return null.
        if (table == _indexTableView && index < _indexInfoList.Count)
        {
            GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Login/UIServerChooseCell1", ".prefab");
            GameObject itemObj = UIRootManage.AddChild(((Component)(table._uiTable)).gameObject, obj);
            UIServerChooseCell cell = itemObj.GetComponent<UIServerChooseCell>();
            cell.init(_indexInfoList[index],index,ClickIndexCallback);
            return cell;
        } 
        else if (table == _serverTableView)
        {
            // Only one of the two lists is filled at a time, so the server table shows either
            // servers or records.
            if (index < _infoList.Count)
            {
                GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Login/UIServerChooseCell2", ".prefab");
                GameObject itemObj = UIRootManage.AddChild(((Component)(table._uiTable)).gameObject, obj);
                UIServerChooseCell cell = itemObj.GetComponent<UIServerChooseCell>();
                cell.init(_infoList[index], ClickServerCallback);
                return cell;
            } else if(index < _recordList.Count)
            {
                GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Login/UIServerChooseCell3", ".prefab");
                GameObject itemObj = UIRootManage.AddChild(((Component)(table._uiTable)).gameObject, obj);
                UIServerChooseCell3 cell = itemObj.GetComponent<UIServerChooseCell3>();
                cell.UpdateInfo(_recordList[index], ClickServerCallback);
                return cell;
            }
        }

        return null;
    }

    private void ClickIndexCallback(int n)
    {
        // Selecting the current entry again does nothing, which avoids rebuilding the table.
        if (n == _lastIndex)
        {
            return;
        }
        _lastIndex = n;
        IndexInfo indexInfo = _indexInfoList[n];
        _labelTitle.text = indexInfo.des;

        _infoList.Clear();
        _recordList.Clear();
        if (n > 0)
        {
            for(int i = 0;i < indexInfo.indexs.Count;i ++)
            {
                LCClientConfig.ServerInfo info = LCClientConfig.Instance._serverList[indexInfo.indexs[i]];
                _infoList.Add(info);
            }
        }
        else
        {
            //最近登录
            List<UserLoginInfo> tmp = UserLoginRecord.Instance.GetInfoListForCurUser(); 
            // The records are copied into this panel's list, so clearing _recordList later leaves
            // the record store's list untouched.
            _recordList.AddRange(tmp.GetRange(0, tmp.Count));  
        }

        _serverTableView.UpdateTable();
    }

    /// <summary>
    /// Server cells and record cells both report here with a server id.
    /// </summary>
    private void ClickServerCallback(int id)
    {
        if (_delegate != null)
        {
            _delegate(id);
        }
        Close();
    }
    #endregion


    /// <summary>
    /// The last-server cell only closes the panel; the delegate is not called.
    /// </summary>
    private void ChooseLastServer()
    {
        Close();
    }
}
