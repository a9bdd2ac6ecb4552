/*
 * Lists every equipment prototype as a clickable icon and name under the grid, and shows the
 * picked one's name, type and force, intellect and troops values. Start copies and sorts the
 * config list once, then builds one item per entry in that same order. An item's index in _items
 * is therefore also its index in _infoList, and ClickItem relies on that to map a clicked item
 * back to its info.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The equipment manual: every equipment of the config by kind, with the chosen one's values.
/// Each entry is a copy of _itemPrefab (a UISprite icon with a UILabel name) under _grid.
/// Prefab: /package_UI/Manual/UIManualEquipPanel
/// </summary>
public class UIManualEquipPanel : MonoBehaviour
{
	public UIGrid _grid;
	public GameObject _itemPrefab;
	public UILabel _labelName;
	public UILabel _labelInfo;

	private List<WSEquipInfo> _infoList = new List<WSEquipInfo>();
	private List<GameObject> _items = new List<GameObject>();

	void Start ()
	{
		_infoList.Clear ();
		_infoList.AddRange (Game.getGame ()._wsEquipInfoContainer._prototypeList);
		// Sorts by kind, then quality, then id; e.g. two items of one kind with quality 2 and 1
		// come out with quality 1 first.
		_infoList.Sort (SortInfo);
		if (_itemPrefab != null) {
			// The template stays hidden and only its copies show. Without a prefab no items are
			// built, yet ShowDetail(0) below still shows the first entry.
			_itemPrefab.SetActive (false);
			for (int i = 0; i < _infoList.Count; i++) {
				GameObject item = NGUITools.AddChild (_grid.gameObject, _itemPrefab);
				item.name = "Equip_" + i;
				item.SetActive (true);
				WSEquipInfo info = _infoList [i];
				UISprite icon = item.GetComponentInChildren<UISprite> ();
				if (icon != null) {
					icon.spriteName = info._icon;
				}
				UILabel label = item.GetComponentInChildren<UILabel> ();
				if (label != null) {
					label.text = info._name;
				}
				WSUITools.GetOrAddUIButtonMessage (item, gameObject, "ClickItem");
				_items.Add (item);
			}
			_grid.repositionNow = true;
		}
		ShowDetail (0);
	}

	int SortInfo (WSEquipInfo a, WSEquipInfo b)
	{
		if (a._eType != b._eType) {
			return a._eType.CompareTo (b._eType);
		}
		if (a._equipQuality != b._equipQuality) {
			return a._equipQuality.CompareTo (b._equipQuality);
		}
		return a._id.CompareTo (b._id);
	}

	void ClickItem (GameObject go)
	{
		// IndexOf gives -1 for an object not in _items, which ShowDetail turns into empty labels.
		ShowDetail (_items.IndexOf (go));
	}

	void ShowDetail (int n)
	{
		if (n < 0 || n >= _infoList.Count) {
			_labelName.text = string.Empty;
			_labelInfo.text = string.Empty;
			return;
		}
		WSEquipInfo info = _infoList [n];
		_labelName.text = info._name;
		_labelInfo.text = Global.getTypeName (info._eType) + System.Environment.NewLine
			+ Language.Get ("武力") + ":" + info._force + System.Environment.NewLine
			+ Language.Get ("智力") + ":" + info._intellect + System.Environment.NewLine
			+ Language.Get ("统帅") + ":" + info._troops;
	}
}
