/*
 * Arena battle record popup that lists the player's records in an OWTableView and opens a detail
 * panel for a tapped row. Init wires the table and the update callback and hides the detail panel.
 * When a scale tween ends above 0.8, OnScaleAniFinished sends the record request. The reply
 * arrives through OnReceiveEvent, which is registered only while the popup is enabled. It replaces
 * the list, sorts it newest first, refreshes the table, stores the newest time in PlayerPrefs and
 * invokes the update callback.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using ixteTro;
using UnityEngine;

#endregion

public class UI_Normal_Pk_Record : MonoBehaviour, OWTableViewDelegate {

    public OWTableView _table;
    public UI_Normal_Pk_Record_Detail _detailUI;

    public TweenScale _tweenScale;

    private OnDelegateWithNoArgs _updateDel;

    private List<ArenaRecordInfo> _recordList = new List<ArenaRecordInfo>();

    #region OWTableViewDelegate

    /// <summary>
    /// Builds one row per index by instantiating the record cell prefab under the table. An index
    /// past the list yields null.
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index) {
        if (index < _recordList.Count) {
            GameObject itemRes = (GameObject)PGResouceManage.Instance.InstantiateRes(
                                    "/package_UI/PVP/UI_Normal_Pk_Record_Cell",
                                    ".prefab",
                                    typeof(GameObject),
                                    false);
            GameObject cell = UIRootManage.AddChild(
                                    _table._uiTable.gameObject,
                                    itemRes,
                                    null,
                                    UIRootManage.UIType.UI_TYPE_DEFAULT);
            UI_Normal_Pk_Record_Cell ret = cell.GetComponent<UI_Normal_Pk_Record_Cell>();
            ret.Init(_recordList[index], OnItemClick);
            return ret;
        }
        return null;
    }

    /// <summary>
    /// curIndex comes from the cell as its Index minus one, so it is checked as a zero-based list
    /// position.
    /// </summary>
    private void OnItemClick(int curIndex) {
        if (curIndex < _recordList.Count) {
            _detailUI.gameObject.SetActive(true);
            _detailUI.Init(_recordList[curIndex]);
        }
    }

    #endregion

    #region initialize

    public void Init(OnDelegateWithNoArgs del) {
        _updateDel = del;
        _table.Init(this);
        _detailUI.gameObject.SetActive(false);
    }

    public void Close() {
        StartCoroutine(CloseViewDelay(0));
    }

    IEnumerator CloseViewDelay(int btIndex) {
        
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);

        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }

    #endregion

    #region 回调


    /// <summary>
    /// Only a scale above 0.8 sends the request, so a tween that ends small does not send it.
    /// </summary>
    public void OnScaleAniFinished(Transform target) {

        if (target == null) {
            return;
        }

        if (target.localScale.x > 0.8f) {
            Game.getGame().SendArenaRecord();
        }
    }

    #endregion

    #region event

    /// <summary>
    /// Registering here and removing in OnDisable keeps the handler from getting messages while the
    /// popup is inactive.
    /// </summary>
    public void OnEnable() {
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable() {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    public void OnReceiveEvent(int cmd, byte[] data) {
        CMD order = (CMD)cmd;
        switch (order) {
            case CMD.ARENA_RECORD: {
                    ShowArenaRecordResponse res = (ShowArenaRecordResponse)ProtoBuf.Serializer.Deserialize<ShowArenaRecordResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.ARENA_RECORD, res, 1);

                    // State 0 is treated as success. Any other state shows the server message in a
                    // modal and leaves the list unchanged.
                    if (res.messageResponse.state == 0) {

                        // The response list is used as it is and then sorted in place.
                        _recordList = res.recordInfos;
                        _recordList.Sort(SortByTime);
                        _table.UpdateTable();
                        if (_recordList.Count > 0) {
                            // After the descending sort, index 0 holds the largest time, so the
                            // stored value is the newest record's time.
                            long time = _recordList[0].time;
                            PlayerPrefs.SetString("last_arena_record_time", time.ToString());
                        }

                        if (_updateDel != null) {
                            _updateDel();
                        }
                    } else {
                        WSMessageDlg.DoModal(res.messageResponse.msg, true);
                    }
                } break;
            default:
                break;
        }
    }

    /// <summary>
    /// Comparing b to a puts larger times first, so times 5 and 9 sort as 9, 5.
    /// </summary>
    int SortByTime(ArenaRecordInfo a, ArenaRecordInfo b) {
        return b.time.CompareTo(a.time);
    }

    #endregion
}
