/*
 * A dropdown list. UIPopMenuList shows or hides a background panel. Each time it opens, it
 * destroys the old cells and builds one UIPopMenuCell per string in _items, from the prefab path
 * given to init. A cell click first closes the list through OnClick, then OnSelected stores the
 * index, updates the button label and forwards the index to the callback.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One row: shows the localized text, shows its flag only when its index equals the current
/// selection, and reports its index when clicked.
/// </summary>
public class UIPopMenuCell : MonoBehaviour
{
	public UISprite _background;
	public UILabel _label;
	public GameObject _flag;

	int _cellIndex;
	OnDelegateWithInt _delegate;

	void Start ()
	{

	}

	public void UpdateInfo (string info, int cellIndex, OnDelegateWithInt del, int cur)
	{
		_cellIndex = cellIndex;
		_delegate = del;
		WSUITools.GetOrAddUIButtonMessage (gameObject, gameObject, "Click");
		_label.text = Language.Get (info);
		NGUITools.SetActive (_flag, cellIndex == cur);
	}

	void Click ()
	{
		if (_delegate != null) {
			_delegate (_cellIndex);
		}
	}
}

public class UIPopMenuList : MonoBehaviour
{
	public UILabel _btnLabel;
	public GameObject _flag;
	public UISprite _background;
	public int _yPadding;
	public int _cellHeight;
	public List<string> _items = new List<string> ();

	string _cellPrefabPath;
	bool _isOpen;
	List<UIPopMenuCell> _cells = new List<UIPopMenuCell> ();
	OnDelegateWithInt _delegate;
	int _curSelect;

	public void init (OnDelegateWithInt del, string cellPrefabPath)
	{
		_delegate = del;
		_cellPrefabPath = cellPrefabPath;
		// Applies the current open state, false at first, so the list starts hidden.
		SetOpen (_isOpen);
	}

	public void OnClick ()
	{
		_isOpen = !_isOpen;
		SetOpen (_isOpen);
		if (_isOpen) {
			// For example, 4 items, a cell height of 30 and padding of 10 give a height of 140;
			// cell i sits at y = -(i*30+10), so at -10, -40, -70 and -100.
			_background.height = _items.Count * _cellHeight + _yPadding * 2;
			foreach (var c in _cells) {
				NGUITools.Destroy (c.gameObject);
			}
			_cells.Clear ();
			for (int i = 0; i < _items.Count; i++) {
				var go = (UnityEngine.GameObject)PGResouceManage.Instance.InstantiateRes (_cellPrefabPath, ".prefab", typeof(UnityEngine.GameObject), false);
				var child = UIRootManage.AddChild (_background.gameObject, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
				var comp = child.GetComponent<UIPopMenuCell> ();
				comp.UpdateInfo (_items [i], i, OnItemClick, _curSelect);
				child.transform.localPosition = new UnityEngine.Vector3 (0, -(i * _cellHeight + _yPadding), 0);
				_cells.Add (comp);
			}
		}
	}

	void SetOpen (bool b)
	{
		NGUITools.SetActive (_background.gameObject, b);
		if (b) {
			_flag.transform.localRotation = UnityEngine.Quaternion.Euler (new UnityEngine.Vector3 (0, 0, 180));
		} else {
			_flag.transform.localRotation = UnityEngine.Quaternion.Euler (UnityEngine.Vector3.zero);
		}
	}

	void OnItemClick (int n)
	{
		// OnClick toggles the list, so from an open list it closes; the selection is applied after
		// that.
		OnClick ();
		OnSelected (n);
	}

	public void OnSelected (int n)
	{
		_curSelect = n;
		// n indexes _items directly, so it must be within the list's range.
		_btnLabel.text = Language.Get (_items [n]);
		if (_delegate != null) {
			_delegate (n);
		}
	}
}
