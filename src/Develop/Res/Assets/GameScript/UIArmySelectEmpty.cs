/*
 * A table row that stores a general's id and refresh callback. It builds the full item for that
 * general only while ShowChild reports the row near view, and destroys the item again when it is
 * not.
 */
using UnityEngine;


public class UIArmySelectEmpty : OWTableViewCell
{
	public UIWidget _widget;
	
	private long _gID;
	private OnDelegateWithNoArgs _delegate = null;

	public GameObject _childObj;

	public void Init(long id, OnDelegateWithNoArgs del)
	{
		_gID = id;
		_delegate = del;
	}

	public void ShowChild(bool visible)
	{
		if (visible)
		{
			// Created once; repeated visible calls reuse the existing item.
			if (_childObj == null)
			{
				GameObject childPrefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Army_Select_Item", ".prefab", typeof(GameObject));
				UIArmySelectItem item = UIRootManage.AddChild(this.gameObject, childPrefab).GetComponent<UIArmySelectItem>();
				item.UpdateInfo(_gID, _delegate);
				_childObj = item.gameObject;
			}
		}
		else
		{
			if (_childObj != null)
			{
				PGResouceManage.Instance.DestroyRes(_childObj);
				_childObj = null;
			}
		}
	}
}
