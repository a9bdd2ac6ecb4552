/*
 * Shows the arena ranking table. When the opening scale tween ends near full size, it serializes a
 * request and sends it to the server. The reply arrives through a receive handler that is
 * registered only while the component is enabled. The reply's list becomes the data source, and
 * the table then builds one row per entry. Clicking a row opens a detail panel for the player with
 * that rank. Close plays the tween in reverse and destroys the object after 0.3 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class UI_Normal_Pk_Rank : MonoBehaviour, OWTableViewDelegate
{
    public OWTableView _table;
    public TweenScale _tweenScale;

	private List<ixteTro.ArenaRankPlayerInfo> _rankList = new List<ixteTro.ArenaRankPlayerInfo>();

    #region 外部接口

    public void Init()
    {
        // Registers this object as the table's delegate, so the table calls ConfigCellAtTable for
        // each row.
        _table.Init(this);
    }

    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }

    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        // Lets the reverse scale tween run before the object is destroyed.
        yield return new WaitForSeconds(0.3f);

        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }

    public void OnScaleAniFinished(Transform target)
    {
        if (target == null)
            return;

        // The tween callback also fires on close; the 0.8 threshold means only the grown state
        // requests data.
        if (target.localScale.x > 0.8f)
        {
            SendAllRank();
        }
    }

    #endregion

    #region 发包
    /// <summary>
    /// 刷新排行榜列表
    /// </summary>
    void SendAllRank()
    {
        ixteTro.ShowAllRankRequest update = new ixteTro.ShowAllRankRequest();
        System.IO.Stream msg = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<ixteTro.ShowAllRankRequest>(msg, update);
        // Rewinds the stream so Send reads the serialized bytes from the start.
        msg.Seek(0, System.IO.SeekOrigin.Begin);

        Game.getGame().Send(9004, msg, true);
    }
    #endregion

    #region 刷新界面
    /// <summary>
    /// 创建指定索引的单元格
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        // Indexes past the list return null, for example every index before the first response
        // fills the list.
        if (index < _rankList.Count)
        {
            GameObject form = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/PVP/UI_Normal_Pk_Rank_Cell", ".prefab", typeof(GameObject), false);
            GameObject uiChild = UIRootManage.AddChild(_table._uiTable.gameObject, form);

            UI_Normal_Pk_Rank_Cell rankForm = uiChild.GetComponent<UI_Normal_Pk_Rank_Cell>();
            rankForm.Init(_rankList[index], OnItemClick);
            return rankForm;
        }
        return null;
    }

    private void OnItemClick(int rank)
    {
        // Every entry whose rank matches opens its own detail panel, so duplicate ranks open
        // several.
        foreach (var item in _rankList)
        {
            if (rank == item.playerRankOrder)
            {
                GameObject form = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/PVP/UI_Normal_Pk_Rank_Detail", ".prefab", typeof(GameObject), false);
                GameObject uiChild = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, form);
                UI_Normal_Pk_Rank_Detail rankForm = uiChild.GetComponent<UI_Normal_Pk_Rank_Detail>();
                rankForm.Init(item);
            }
        }
    }

    #endregion

    #region 网络代理
    public void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.ARENA_RANK_LIST:
                ixteTro.ShowAllRankResponse rank_list = ProtoBuf.Serializer.Deserialize<ixteTro.ShowAllRankResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.ARENA_RANK_LIST, rank_list, 1);
                // State 0 means success; any other state shows the server's message in a modal
                // dialog.
                if (rank_list.messageResponse.state == 0)
                {
                    InitUI(rank_list);
                }
                else
                {
                    WSMessageDlg.DoModal(rank_list.messageResponse.msg, true);
                }
                break;
        }
    }

    #endregion

    private void InitUI(ixteTro.ShowAllRankResponse resp)
    {
        // Replaces the list, then rebuilds the table, which asks for cells again.
        _rankList = resp.randPlayerInfos;
        _table.UpdateTable();
    }
}
