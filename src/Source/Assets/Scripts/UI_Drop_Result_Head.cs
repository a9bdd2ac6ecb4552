using UnityEngine;

/// <summary>
/// UI head.
/// </summary>
public class UI_Drop_Result_Head : MonoBehaviour {

	/// <summary>
	/// The icon.
	/// </summary>
	public UISprite _icon;
	
	/// <summary>
	/// The frame.
	/// </summary>
	public UISprite _frame;

	public	UISprite _iconBackground;

	/// <summary>
	/// The count.
	/// </summary>
	public UILabel _labelCount;
	
	/// <summary>
	/// The icon atlas.
	/// </summary>
	public UIAtlas _iconAtlas;
	
	/// <summary>
	/// The item atlas.
	/// </summary>
	public UIAtlas _itemAtlas;
	
	DropItem _dropItem;
	
	/// <summary>
	/// Init the specified drop item.
	/// </summary>
	/// <param name="dropItem">Drop item.</param>
	public void Init(DropItem dropItem){
		_dropItem = dropItem;
		// Icon and frame switch to the item's atlas, while the background keeps its assigned
		// atlas.
		_icon.atlas = _dropItem._atlas;
		_frame.atlas = _dropItem._atlas;
		_icon.spriteName = _dropItem.icon;
		_frame.spriteName = _dropItem.frame;
		_iconBackground.spriteName = _dropItem.background;
		// The count is shown only above 1, so a single item shows no number.
		if (_dropItem.count > 1) {
			_labelCount.text = _dropItem.count.ToString();
		}else{
			_labelCount.text = string.Empty;
		}
		
		//	long-press effect
		UIButtonLongPress ulp = _icon.gameObject.GetComponent<UIButtonLongPress>();
		// The long-press tip is optional. Callbacks are sent by method name to this object, so
		// renaming OnPressBegin or OnPressEnd breaks them.
		if (ulp != null)
		{
			ulp.target        = gameObject;
			ulp.pressCallback = "OnPressBegin";
			ulp.releaseCallback = "OnPressEnd";
		}
	}
	
	void OnPressBegin(){
		WSItemShared itemInfo = _dropItem._baseItem;
		if (itemInfo != null){
			UILongPressTip.Show(itemInfo, gameObject, false);
		}
	}
	
	void OnPressEnd()
	{
		UILongPressTip.DestroyInstance();
	}
}
