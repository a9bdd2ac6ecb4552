/*
 * A popup that lists either the common or the elite star ranking. One of the two Init overloads
 * stores the server response, records which kind it is, sets the empty-data notice, and fills the
 * player's own rank cell. InitUI then binds the table view to this panel and builds the rows
 * through ConfigCellAtTable, so Init must come first. Close plays the scale tween backwards and
 * destroys the panel shortly after.
 */
using UnityEngine;
using System.Collections;
using ixteTro;
using System.Collections.Generic;

public class UITaskRankPanel : MonoBehaviour, OWTableViewDelegate
{// 0,普通;1,精英
    public enum RankType { Common = 0, Elite = 1 }

    public UITaskRankCell _myRank;
    public OWTableView _tableView;
    public TweenScale _tweenScale;
    public UILabel _nothingData;

    private CommonStarResponse _commonInfo;

    private EliteStarResponse _eliteInfo;

    /// <summary>
    /// Decides which stored response ConfigCellAtTable reads, so it must match the Init overload
    /// that was called.
    /// </summary>
    private RankType _type;

    public void Init(CommonStarResponse info)
    {
        // The list is read without a null check on info, so a response must be supplied.
        if (info.comStarList.Count == 0)
        {
            this._nothingData.text = Language.Get("暂无数据");
        }
        else
        {
            this._nothingData.text = string.Empty;
        }
        this._type = RankType.Common;
        this._commonInfo = info;
        this._myRank.Init(info.myRank);
    }

    public void Init(EliteStarResponse info)
    {
        if (info.eliteStarList.Count == 0)
        {
            this._nothingData.text = Language.Get("暂无数据");
        }
        else
        {
            this._nothingData.text = string.Empty;
        }
        this._type = RankType.Elite;
        this._eliteInfo = info;
        this._myRank.Init(info.myRank);
    }

    public void InitUI()
    {
        this._tableView.Init(this);
        this._tableView.UpdateTable();
    }

    #region OWTableViewDelegate
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if (this._type == RankType.Common)
        {
            // Any index past the end of the list returns null.
            if (index < this._commonInfo.comStarList.Count)
            {
                // Each call creates a new cell from the prefab. No cell is reused in this code.
                GameObject _parent = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Task/UI_Task_Map_Rank_Cell", ".prefab", typeof(GameObject));
                GameObject item = UIRootManage.AddChild(table._uiTable.gameObject, _parent, null);
                UITaskRankCell itemScript = item.GetComponent<UITaskRankCell>();
                itemScript.Init(_commonInfo.comStarList[index]);
                return itemScript;
            }
        }
        else if(this._type == RankType.Elite)
        {
            if (index < this._eliteInfo.eliteStarList.Count)
            {
                GameObject _parent = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Task/UI_Task_Map_Rank_Cell", ".prefab", typeof(GameObject));
                GameObject item = UIRootManage.AddChild(table._uiTable.gameObject, _parent, null);
                UITaskRankCell itemScript = item.GetComponent<UITaskRankCell>();
                itemScript.Init(_eliteInfo.eliteStarList[index]);
                return itemScript;
            }
        }
        return null;
    }
    #endregion

    public void Close()
    {
        StartCoroutine(CloseViewDelay());
    }

    IEnumerator CloseViewDelay()
    {
        this._tweenScale.Play(false);
        // WaitForSeconds uses scaled time. The 0.3-second wait lets the reverse scale tween play
        // before the panel is destroyed.
        yield return new WaitForSeconds(0.3f);
        Destroy(this.gameObject);
    }
}
