/*
 * Shows the player's defense records in a table view. Init binds this object as the table's cell
 * source and requests the records. The FIEF_DEFEND_RECORD reply replaces the list, sorts it newest
 * first, rebuilds the table and shows the empty tip only when there are no records. Close shrinks
 * the view and destroys it after 0.3 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using ixteTro;

public class UI_Fief_Record : MonoBehaviour, OWTableViewDelegate {
	public OWTableView _table;
	public GameObject _emptyTipObj;
	public TweenScale _tweenScale;

	private List<DefenseInfo> _recordList = new List<DefenseInfo> ();

	public void Init()
	{
		_table.Init (this);
		Game.getGame ().SendFiefRecord ();
	}

	public void Close ()
	{
		StartCoroutine(CloseViewDelay(0));
	}
	
	private IEnumerator CloseViewDelay(int btIndex)
	{
		_tweenScale.Play(false);
		yield return new WaitForSeconds(0.3f);
		PGResouceManage.Instance.DestroyRes(gameObject);
	}

	public void OnScaleAniFinished(Transform target)
	{
	}
	
	#region OWTableViewDelegate
	public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
	{
		// Any index beyond the loaded records yields no cell.
		if (index < _recordList.Count) {
			GameObject cellObj = (GameObject)PGResouceManage.Instance.InstantiateRes ("/package_UI/Fief/UI_Fief_Record_Cell", ".prefab", typeof(GameObject), false);
			UI_Fief_Record_Cell cell = UIRootManage.AddChild (_table._uiTable.gameObject, cellObj).GetComponent<UI_Fief_Record_Cell> ();
			cell.Init (_recordList [index]);
			return cell;
		}
		return null;
	}
	#endregion

	#region net event
	/// <summary>
	/// Records are received only while enabled, so the reply must arrive while the view is active.
	/// </summary>
	public void OnEnable()
	{
		Game.getGame().AddReceiveDelegate (OnReceiveEvent);
	}
	
	public void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate (OnReceiveEvent);
	}
	
	public void OnReceiveEvent(int cmd, byte[] data)
	{
		CMD _cmd = (CMD)cmd;
		switch(_cmd)
		{
		case CMD.FIEF_DEFEND_RECORD:
			#region
			{
				DefenseInfoListResponse response = Serializer.Deserialize<DefenseInfoListResponse> (Game.BytesToStream (data));
				Game.DebugPort(CMD.FIEF_DEFEND_RECORD, response, 1);
				if (response.messageResponse.state == 0) {
					// The list is replaced by the server's list rather than merged with it.
					_recordList = response.defenseList;
					_recordList.Sort(SortByTime);
					_table.UpdateTable();
					if (_recordList.Count > 0) {
						_emptyTipObj.SetActive(false);
					} else {
						_emptyTipObj.SetActive(true);
					}
				} else {
					WSMessageDlg.DoModal(response.messageResponse.msg, true);
				}
			}
			#endregion
			break;
		}
	}

	/// <summary>
	/// Sorts in descending order of time. For example, with a.time 100 and b.time 200, the result
	/// is positive, so the later record b comes first.
	/// </summary>
	private int SortByTime(DefenseInfo a, DefenseInfo b)
	{
		return b.time.CompareTo(a.time);
	}
	#endregion
}
