/*
 * Opens a popup that lists candidate generals for one accompany slot of a master general. Init
 * stores the callback, loads the candidate list from player data and reads the master's designated
 * friend for the chosen stat from the friends table. It then asks the table to build rows, and
 * ConfigCellAtTable creates one UIAccompanyCell per list entry, giving the friend's row its extra
 * bonus and name. Picking a row, or taking off the current general (which reports ID 0), calls the
 * stored callback and then destroys the popup.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIAccompanySelect : MonoBehaviour, OWTableViewDelegate
{
	public OWTableView _table;

	private OnDelegateWithLong _selectFinish;
	private ixteTro.RetainerType _retainerType;
	private GeneralInfo _gMaster;
	private int _friendId;
	private string _friendName = string.Empty;

	private int _friendAdd;

	private List<GeneralInfo> _idleList = new List<GeneralInfo>();

	public void Init(OnDelegateWithLong del, ESortType type, ixteTro.RetainerType retainerType, GeneralInfo gMaster)
	{
		_selectFinish = del;
		_retainerType = retainerType;
		_gMaster = gMaster;

		_table.Init(this);

		_idleList.Clear();
		_idleList = Game.getGame()._playerInfo.GetBestFriendList(_gMaster._baseGeneralID, _retainerType);

		// If the master has no friends entry, the friend fields keep their earlier values, and a
		// row is matched only if its base ID equals _friendId.
		WSGeneralFriendsInfo friendsInfo = Game.getGame()._wsGeneralFriendsInfoContainer.GetPrototype(_gMaster._baseGeneralID);
		if (friendsInfo != null)
		{
			switch (_retainerType)
			{
			case ixteTro.RetainerType.FORCE:
				_friendId = friendsInfo._forceGeneral;
				_friendName = friendsInfo._forceName;
				_friendAdd = friendsInfo._forceAdd;
				break;
			case ixteTro.RetainerType.INTELLIGENCE:
				_friendId = friendsInfo._intellectGeneral;
				_friendName = friendsInfo._intellectName;
				_friendAdd = friendsInfo._intellectAdd;
				break;
			case ixteTro.RetainerType.TROOPS:
				_friendId = friendsInfo._troopsGeneral;
				_friendName = friendsInfo._troopsName;
				_friendAdd = friendsInfo._troopsAdd;
				break;
			case ixteTro.RetainerType.MORALE:
				_friendId = friendsInfo._moraleGeneral;
				_friendName = friendsInfo._moraleName;
				_friendAdd = friendsInfo._moraleAdd;
				break;
			}
		}
		// Rows must be built after the friend fields are set, because ConfigCellAtTable reads them
		// for each row.
		_table.UpdateTable();
	}

	public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
	{
		// Indices past the end of the list return null instead of a cell.
		if (index < _idleList.Count)
		{
			GeneralInfo g = _idleList[index];
			GameObject uiObject = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Accompany_Cell", ".prefab", typeof(GameObject), false);
			GameObject temp = UIRootManage.AddChild(table._uiTable.gameObject, uiObject, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UIAccompanyCell item = (UIAccompanyCell)temp.GetComponent<UIAccompanyCell>();
			// Matching uses the base general ID, so every listed copy of the friend general gets
			// the bonus and the name.
			if (g._baseGeneralID == _friendId)
			{
				item.Init(OnSelectFinish, g, _retainerType, _friendAdd);
				item.InitFriendName(_friendName);
			}
			else
			{
				item.Init(OnSelectFinish, g, _retainerType);
			}
			return item;
		}
		return null;
	}

	public void ClickClose()
	{
		PGResouceManage.Instance.DestroyRes(gameObject, 0);
	}

	public void ClickTakeOff()
	{
		// ID 0 means no general. UIArmyAccompany.OnSelectFinish only seats generals with IDs above
		// zero, so this just empties the slot.
		OnSelectFinish(0);
	}

	public void OnSelectFinish(long id)
	{
		// The callback runs before the popup is destroyed.
		_selectFinish(id);
		PGResouceManage.Instance.DestroyRes(gameObject, 0);
	}
}
