/*
 * A table cell for a square icon, filled in one of three ways. A famous item's click passes the
 * item and the sender to two optional callbacks. A tactics stage or a drop item's click passes
 * back the stored integer index. Only a drop item enables the long-press tip.
 */
using UnityEngine;
using ixteTro;

/// 抽卡方块，兼容其他功能的方块使用
public class UISquareItem : OWTableViewCell {
	
	//图标信息
	public UISprite _background;
	public UISprite _icon;
	public UISprite _frame;
	
	//方块以下的内容
	public UILabel _level;
	public UILabel _name;
	public GameObject _sign;
	
	//方块对应的内容信息
	private PGFamousItem _famousItem;

	//点击方块后的回调
	/*
	 * 将名将高亮状态，让出去，让外面的控件来显示大图和名将的信息吧
	 * */
	private OnDelegateWithPGFamousItem _delegate;

	//点击事件的回调
	private OnDelegateWithGO _goDelegate;

	////////////////////////////////////////

	//关卡的KEY值
	private int _intIndex = 0;

	//点击事件的回调
	private OnDelegateWithInt _intDelegate;

	////////////////////////////////////////
	private DropItem _dropItem;

	//update famous item info
	public void UpdateInfo(PGFamousItem info, OnDelegateWithPGFamousItem del = default(OnDelegateWithPGFamousItem), OnDelegateWithGO goDel = default(OnDelegateWithGO)) {
		_famousItem = info;

		_delegate = del;
		_goDelegate = goDel;

		// Clicks reach ClickSquare by method name; the handler is bound even when info is null,
		// and ClickSquare then ignores the click.
		WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "ClickSquare");
		
		if (info != null) {
			// A famous item is drawn with the NORMAL quality background and frame.
			_background.spriteName = Global.GetIconBackground(OfficerQualityLevel.NORMAL);
			_icon.spriteName = info._general._icon;
			_frame.spriteName = Global.GetIconFrame(OfficerQualityLevel.NORMAL);
		}
	}
	
	private void ClickSquare(GameObject sender) {
		if (_famousItem == null) { return; }
		if (_delegate != null) {
			_delegate(_famousItem);
		}

		if (_goDelegate != null) {
			_goDelegate(sender);
		}
	}

	//update scene item info
	public void UpdateInfo(WSTacticsStage info, int intIndex, OnDelegateWithInt del) {
		// Clicks reach Click by method name and report intIndex to del.
		WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "Click");
		_intIndex = intIndex;
		_intDelegate = del;
		_icon.spriteName = info._icon;
		_name.text = info._name;
		_level.text = info._suggestion;
	}

	//update droped item info
	public void UpdateInfo(DropItem dt, int intIndex, OnDelegateWithInt del) {		
		WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "Click");
		_intIndex = intIndex;
		_intDelegate = del;
		
		_dropItem = dt;
		
		// Atlases are switched before sprite names so each name is looked up in the drop item's
		// atlas.
		_icon.atlas = dt._atlas;
		_background.atlas = dt._atlas;
		_frame.atlas = dt._atlas;
		
		_icon.spriteName = dt.icon;
		_background.spriteName = dt.background;
		_frame.spriteName = dt.frame;
		// The count is shown with an x prefix; for example, 3 becomes "x3".
		_name.text = string.Format("x{0}", dt.count);
	}
	
	private void Click()
	{
		if (_intDelegate != null) {
			_intDelegate(_intIndex);
		}
	}

	private void OnPressedBegin(GameObject sender)
	{
		// Cells filled by the other overloads have no drop item and show no tip.
		if (_dropItem == null) {
			return;
		}
		if (_dropItem._generalInfo != null) {
			UILongPressTip.Show(_dropItem._generalInfo._baseGeneralInfo, sender);
		} else if (_dropItem._baseItem != null) {
			UILongPressTip.Show(_dropItem._baseItem, sender);
		}
	}
	
	private void OnPressedEnd()
	{
		UILongPressTip.DestroyInstance();
	}
}
