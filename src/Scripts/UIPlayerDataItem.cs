/*
 * One entry of the currency bar: a value label, an optional plus button that runs the delegate
 * given to init, and an optional strength script that init starts and HideIfNeed tells to end its
 * long press.
 */
using UnityEngine;

public class UIPlayerDataItem : MonoBehaviour {
	
	public UILabel _label;
	public UIButton _plusButton;
	public UILabelChange _labelChange;
	
	private UI_Player_Data_Strength _strengthScript;
	
	private OnDelegateWithNoArgs _delegate;
	
	// Use this for initialization
	public void init (OnDelegateWithNoArgs del = null) {
		
		_delegate = del;
		if(_plusButton != null)
		{
			// The button reaches Plus by message name, so renaming Plus breaks the button.
			WSUITools.GetOrAddUIButtonMessage(_plusButton.gameObject, this.gameObject, "Plus");	
		}
		
		_strengthScript = this.gameObject.GetComponent<UI_Player_Data_Strength>();
		if(_strengthScript != null)
		{
			_strengthScript.StartTime();
		}
	}
	
	public void UpdateInfo (string info) {
        _label.text = info;
    }
	
	/// <summary>
	/// Sets the value.
	/// </summary>
	/// <param name="value">Value.</param>
	/// <param name="animated">If set to <c>true</c> animated.</param>
	/// <param name="suffix">Suffix.</param>
	public void SetValue(int value, bool animated = true, string suffix = "")
	{
		// With a UILabelChange, the value is handed over for animation; otherwise it is formatted
		// and the suffix appended, e.g. 45 with "/60".
		if(_labelChange != null)
		{
			_labelChange.SetLabelValue(value, animated, suffix, true);
		}
		else
		{
			_label.text = Global.GetFormatNum(value) + suffix;
		}
	}
	
	private void Plus()
	{
		if(_delegate != null)
		{
			_delegate();
		}
	}
	
	public void HideIfNeed()
	{
		if(_strengthScript != null)
		{
			_strengthScript.OnLongPressEnd();
		}
	}
}
