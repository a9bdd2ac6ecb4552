/*
 * One combo-skill icon cell. A button click or a direct Click call passes its table index to the
 * owner's delegate. SetMark shows or hides the selection marker, and each UpdateInfo clears it.
 */
using UnityEngine;
using ixteTro;

public class UIManualComboSkillCell : OWTableViewCell {
    public UISprite _icon;
    public GameObject _mark;
    
    private int _cellIndex;
    
    
    private OnDelegateWithInt _delegate;
    
    public void UpdateInfo(WSComboSkillInfo info, int cellIndex, OnDelegateWithInt del) {
    	_cellIndex = cellIndex;
    	_delegate = del;
    	WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "Click");
        _icon.spriteName = info._icon;
        SetMark(false);
    }
	
	public void Click() {
		if (_delegate != null) {
			_delegate(_cellIndex);
		}
	}
	
	public void SetMark(bool b) {
		NGUITools.SetActive(_mark, b);
	}
}
