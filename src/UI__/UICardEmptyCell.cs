/*
 * A table cell that holds either a general or a chip item and builds its visible square card only
 * when asked. One Init overload stores general data and the other stores item data. _chip decides
 * which one ShowChild passes to UICardSquareCellScript. The child is created the first time it is
 * shown, then only activated or deactivated.
 */
using UnityEngine;

public class UICardEmptyCell : OWTableViewCell
{
    private GeneralInfo _g;
    private int _myIndex;
    private OnDelegateWithInt _delegate;
    private bool _decompose;
    private GameObject _childObj;
    /// <summary>
    /// The checked state reported by the child. It is passed in when the child is built.
    /// </summary>
    private bool _isChecked;

    private CItem _itemInfo;
    private OnDelegateWithItem _itemDelegate;
    private bool _chip;

	public void Init(GeneralInfo info, int tempIndex, OnDelegateWithInt del, bool decompose, bool chip = false)
    {
        _g = info;
        _myIndex = tempIndex;
        _delegate = del;
        _decompose = decompose;
        _chip = chip;
	}

    public void Init(CItem info, int index, OnDelegateWithItem del = null, bool chip = false)
    {
        _itemInfo = info;
        _myIndex = index;
        _itemDelegate = del;
        _chip = chip;
    }

    /// <summary>
    /// Builds the child on the first visible call. Later calls toggle it, and hiding before it
    /// exists does nothing.
    /// </summary>
    public void ShowChild(bool visible)
    {
        if (visible)
    	{
            if (_childObj == null)
            {
                GameObject obj2 = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Card/UICardSquareCell", ".prefab", typeof(GameObject), false);
                UICardSquareCellScript it = UIRootManage.AddChild(this.gameObject, obj2, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None).GetComponent<UICardSquareCellScript>();
                if (_chip)
                {
                    it.UpdateInfo(_itemInfo, _myIndex, _itemDelegate);
                }
                else
                {
                    it.UpdateInfo(_g, _myIndex, _delegate, _decompose, _isChecked, OnChildClickCallback);
                }
                
                _childObj = it.gameObject;
            }
            else
            {
                NGUITools.SetActive(_childObj, true);
            }
    	}
    	else
    	{
            if (_childObj != null)
            {
                NGUITools.SetActive(_childObj, false);
			}
		}
	}

    void OnChildClickCallback(bool isChecked)
    {
        _isChecked = isChecked;
    }
}
